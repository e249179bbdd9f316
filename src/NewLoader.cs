/*
 * Runs the first scene's startup as one coroutine. The object survives scene loads, animates a
 * loading label, initializes the data tables and kill-switch settings, settles tutorial
 * preferences and warms font glyphs. It then starts loading the next scene asynchronously with
 * activation held back. If the settings call for it and the smigielko key is still unset, a
 * privacy-policy popup is shown first. After that the scene activates, the bank controllers found
 * there are initialized and the loader destroys itself. While alive, it also runs
 * Global.BackAction on Escape and disables its own AudioListener whenever a scene finishes
 * loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using MIVEFEN.Rater.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MIVEFEN.Rater.Example;
using MIVEFEN.Rater.Controller;
using MIVEFEN.Fonts;

public class NewLoader : MonoBehaviour, IClickable
{

    public bool usesCustomPrefs = false;
    public bool prefsReady = false;
    private bool loaderFinished = false;
    private bool entryShowing = false;
    private ExampleSettings settings;

    /// <summary>
    /// Set only after kill-switch and currency setup, so it stays null during the first part of
    /// Start.
    /// </summary>
    public static NewLoader instance;

    public TextMesh Loading;
    public GameObject Button;
    public GameObject privacyPolicyPopup;
    public GameObject privacyPolicyActive;

    private Action oldBackAction;

    #region Fonts
    public Font CurrentFont;
    public ShaderVariantCollection[] shaderVariants;
    /// <summary>
    /// Start polls these flags frame by frame. Being static, they stay true for a later loader.
    /// </summary>
    static bool fontsLoaded = false;
    static bool shadersLoaded = false;
    #endregion

    private AsyncOperation loadOp;
    private float sceneLoadTime = 9;
    private float adLoadTimeout = 9;

    // Use this for initialization
    void Awake()
    {

    }

    IEnumerator Start()
    {
        //pierwsza scena i do wszystkiego initializacja

        DontDestroyOnLoad(this.gameObject);
        // Started by name so that TextLoading can restart itself by name.
        StartCoroutine("TextLoading");

        Loading.gameObject.SetActive(true);
        KillSwitchManager.Init();
        Init();
        // Waits a frame at a time, because the branches below and the later prompt check read
        // kill-switch values.
        while(!KillSwitchManager.IsReady())
        {
            yield return null;
        }

        // A tutorial already started in an earlier run is marked done either way. When the
        // tutorial flag is on, the grenade hint is set too, relying on the Save further down.
        if(KillSwitchManager.tutorial == false)
        {
            if (PlayerPrefs.GetInt("TutorialStart", 0) == 1)
            {
                PlayerPrefs.SetInt("TutorialDone", 1);
                PlayerPrefs.Save();
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("TutorialStart", 0) == 1)
            {
                PlayerPrefs.SetInt("TutorialDone", 1);
                PlayerPrefs.SetInt("GrenadeHint", 1);
            }
        }
        ShopData.Init();
        VirtualCurrencyManager.Init();

        instance = this;
        yield return new WaitForSeconds(0.5f);

        AppRaterController.GetDebugString();
        MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Init();
        // The counter is bumped before the next scene exists, so SessionInfo holds the count
        // including this run.
        Global.SesionCounter += 1;
        SessionInfo.Session = Global.SesionCounter;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MenuController.RunFromLoader = true;
        Button.SetActive(false);


        LoadingAdHack.Initialize();
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        // Fonts and then shaders are awaited in sequence by polling their static flags rather than
        // yielding the coroutines.
        StartCoroutine(CacheFonts());
        while(!fontsLoaded)
        {
            yield return null;
        }
        StartCoroutine(LoadShaders());
        while (!shadersLoaded)
        {
            yield return null;
        }

        Global.Init();
        UpperBarcontroller.UpdateUpperBarStats();
        // LoadScene only picks the scene and starts it with activation off. The wait for
        // completion happens in ActivateScene.
        yield return StartCoroutine(LoadScene());

        // The popup appears when a session is already recorded or the kill switch asks for it, and
        // only while smigielko is 0. The loop ends when privacyPolicyActive goes inactive, which
        // CloseLoader does.
        if (PlayerPrefs.GetInt("GameSession",0) > 0 || KillSwitchManager.privacyPolicy == 1)
        {
            if(PlayerPrefs.GetInt("smigielko",0) == 0)
            {
                Loading.gameObject.SetActive(false);
                privacyPolicyPopup.SetActive(true);
                privacyPolicyActive.SetActive(true);
                while (privacyPolicyPopup != null && privacyPolicyActive.activeSelf)
                {
                    yield return null;
                }
                PlayerPrefs.SetInt("smigielko", 1);
            }
            else
            {
                Loading.gameObject.SetActive(true);
            }
        }
        else
        {
            Loading.gameObject.SetActive(true);
        }

        // Records that a session happened, so the next launch takes the prompt branch above
        // whenever the key is still unset.
        PlayerPrefs.SetInt("GameSession", 1);
        PlayerPrefs.Save();

        StartCoroutine(ActivateScene());
    }

    public float Clicked()
    {

        return 0f;
    }

    /// <summary>
    /// Cycles the label through up to three dots every half second of real time by starting a new
    /// copy of itself, so it keeps running until the object is disabled or destroyed.
    /// </summary>
    IEnumerator TextLoading()
    {
        Loading.text = "加载" ;
        yield return new WaitForSecondsRealtime(.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(.5f);
        StartCoroutine("TextLoading");
    }

    public IEnumerator CacheFonts()
    {
        // 27 sizes times 67 characters gives 1809 glyph requests. Yielding every 30 spreads them
        // over about 60 frames.
        int[] ListOfAllFontSizes = {55, 35, 70, 45, 65, 85, 60, 40, 47, 30, 50, 94, 75, 100, 69, 95, 25, 80, 32, 110, 225, 130, 90, 240, 76,120,220};
        string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890,./+-";
        int cnt = 0;

        for (int i = 0; i < ListOfAllFontSizes.Length; i++)
        {
            for (int j = 0; j < characters.Length; j++)
            {
                CurrentFont.RequestCharactersInTexture(characters[j].ToString(), ListOfAllFontSizes[i], FontStyle.Normal);
                cnt += 1;

                if (cnt % 30 == 0)
                {
                    yield return null;
                }
            }
        }
        fontsLoaded = true;
    }

    public IEnumerator LoadShaders()
    {
        // Yields one frame per shader variant collection before setting the flag.
        foreach (var item in shaderVariants)
        {
            yield return null;
        }
        shadersLoaded = true;
        yield return null;
    }

    void Update()
    {
        // Escape runs the pending back action once and clears it, unless the menu has back
        // handling switched off.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!MenuController.BackButtonActive)
            {
                return;
            }
            if (Global.BackAction != null)
            {
                Global.BackAction();
                Global.BackAction = null;
            }
        }
    }

    /// <summary>
    /// Runs before the kill-switch wait in Start, ahead of the shop and currency setup.
    /// </summary>
    public void Init()
    {
       MissionData.Initialize();
       WeatherData.Initialize();
       AIData.Initialize();
       EnemysData.Initialize();
       StartValuesData.Initialize();
       SensitivityData.Initialize();
       FreeWeaponData.Initialize();
       PurchaseData.Initialize();
       SpecialPurchaseData.Initialize();
       GunData.Initialize();
       Global.Init();
       SpecialPacksData.Initialize();
    }
		
	public IEnumerator ActivateScene()
	{
        // Lets the held scene switch in; LoadScene must have replaced loadOp before this runs.
        loadOp.allowSceneActivation = true;

        while (!loadOp.isDone)
        {
            yield return null;
        }
        // The banks (gold and silver) exist only in the menu scene.
        foreach (BankItemsController bank in FindObjectsOfType<BankItemsController>())
            bank.Init();
        // Deactivating first triggers OnDisable, which unsubscribes from sceneLoaded, and stops
        // Update before the object is destroyed.
        this.gameObject.SetActive(false);
        Autodestruct();
    }

    IEnumerator LoadScene()
	{
        loadOp = new AsyncOperation();
        // A run without TutorialDone forces tutorial mode. A first tutorial run grants weapon 1,
        // sets it as primary when neither slot holds a weapon, and goes to LoadGame if the
        // kill-switch tutorial flag is on, or to the menu otherwise. Every other case loads the
        // menu.
        if (PlayerPrefs.GetInt("TutorialDone",0) == 0)
        {
            MenuController.IsTutorial = true;
        }
        if(MenuController.IsTutorial)
        {
            if(PlayerPrefs.GetInt("TutorialStart") == 0)
            {
                PlayerPrefs.SetInt("TutorialStart",1);

                PlayerPrefs.Save();

                GunData.GunBuy(1);
                if(GunData.GetPrimaryWeapon() <= 0 && GunData.GetSecondaryWeapon() <= 0)
                {
                    GunData.SetPrimaryWeapon(1);
                }

                if (KillSwitchManager.tutorial)
                {
                    MenuController.TutorialPage = 0;
                    loadOp = SceneManager.LoadSceneAsync("LoadGame");
                }
                else
                {
                    MenuController.TutorialPage = 0;
                    loadOp = SceneManager.LoadSceneAsync("Menu3.0");
                }
            }
            else
            {
                loadOp = SceneManager.LoadSceneAsync("Menu3.0");
            }
        }
        else
        {
            loadOp = SceneManager.LoadSceneAsync("Menu3.0");
        }
        // Activation is held until ActivateScene, so the prompt in Start runs while this scene is
        // still showing.
        loadOp.allowSceneActivation = false;

        float sceneLoadStartTime = Time.realtimeSinceStartup;
        yield return null;
    }

    IEnumerator MarkPrefsAsReadyWhenReady()
	{
		while(!prefsReady)
		{
			yield return null;
		}
    }

    private void EntryClosed()
	{
		StartCoroutine(ActivateScene());
		entryShowing = false;
	}

	private void Autodestruct()
	{
		Destroy(this.gameObject);
	}

	private void CustomSave(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}
    public void CloseLoader()
    {
        privacyPolicyActive.SetActive(false);
    }
	private string CustomLoad(string key)
	{
		return PlayerPrefs.GetString(key);
	}

    void OnEnable()
    {
        //Tell our 'OnLevelFinishedLoading' function to start listening for a scene change as soon as this script is enabled.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        //Tell our 'OnLevelFinishedLoading' function to stop listening for a scene change as soon as this script is disabled. Remember to always have an unsubscription for every delegate you subscribe to!
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    /// <summary>
    /// This object persists across scenes, so disabling its listener on each load leaves the new
    /// scene's AudioListener as the active one.
    /// </summary>
    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
       AudioListener listener = GetComponent<AudioListener>();
        if(listener)
        {
            listener.enabled = false;
        }
      }
}
