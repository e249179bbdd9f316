/*
 * Drives the startup scene. Start initializes currency and the rater, counts the session, keeps
 * this object across scenes, and starts the looping loading text and the async load of the menu
 * scene. Load then initializes the bank, global state and upper bar, warms shaders and shows the
 * privacy policy popup. Update runs the pending back action on Escape when the menu allows it.
 */
using System.Collections;
using UnityEngine;
using MIVEFEN;
using MIVEFEN.Other.Info;
using MIVEFEN.Rater.Example;
using MIVEFEN.Rater.Standard;

public class Loader : MonoBehaviour
{
    public static Loader instance;
    public TextMesh Loading;
    public GameObject Button;
    public PrivacyPolicy privacyPolicyPopup;
    private float adLoadTimeout = 9.0f;

    private System.Action oldBackAction;
    
    private void Awake()
    {
    }

    private void Update()
    {
        // Each back action is cleared after it runs, so one press runs it once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!MenuController.BackButtonActive)
            {
                return;
            }
            else
            {
                if (Global.BackAction != null)
                { // InMenu
                    Global.BackAction();
                    Global.BackAction = null;
                }
            }
        }
    }

    /// <summary>
    /// Waits for the feature switches before the rest of startup runs. The wait is bounded by
    /// KillSwitchManager.timeout.
    /// </summary>
    IEnumerator Start()
    {
        instance = this;
        yield return null;
        KillSwitchManager.Init();
        while (!KillSwitchManager.IsReady())
        {

            yield return null;
        }

        // Reached only after the switches are ready or their timeout has passed.
        VirtualCurrencyManager.Init();
        yield return new WaitForSeconds(0.5f);


        StandardRaterBase<StandartAppRaterNew>.Instance.Init();

        // The counter is incremented before it is published to SessionInfo, so the session number
        // is always the updated value.
        Global.SesionCounter++;
        SessionInfo.Session = Global.SesionCounter;

        // Keeps the loader and its running coroutines alive while the menu scene replaces the
        // current one.
        DontDestroyOnLoad(this.gameObject);

        StartCoroutine("TextLoading");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        MenuController.RunFromLoader = true;
        Button.SetActive(false);
        Loading.gameObject.SetActive(true);

        // Creates the persistent overlay instance from the LoadingAdHack prefab.
        LoadingAdHack.Initialize();

        Application.backgroundLoadingPriority = ThreadPriority.Low;

        StartCoroutine("Load");
    }

    IEnumerator Load()
    {        
        // BankItemsController, Global and the upper bar below are touched only after the menu
        // scene has finished loading.
        AsyncOperation asyncOp = Application.LoadLevelAsync("Menu3.0");        
        
        while (!asyncOp.isDone)
        {
            yield return null;
        }
        yield return StartCoroutine(WaitForInterstitialCache());

        BankItemsController.instance.Init();        
        Global.Init();

        UpperBarcontroller.UpdateUpperBarStats();

        Shader.WarmupAllShaders();

        // Keeps the back action the menu has set up at this point.
        oldBackAction = Global.BackAction;

        privacyPolicyPopup.gameObject.SetActive(true);
    }

    IEnumerator WaitForInterstitialCache()
    {
        yield break;
    }

    IEnumerator TextLoading()
    {
        // Resets the label, appends one dot every half second, then restarts itself, so the text
        // cycles from zero to three dots every 2 seconds.
        Loading.text = "加载";
        yield return new WaitForSeconds(0.5f);
        Loading.text += ".";
        yield return new WaitForSeconds(0.5f);
        Loading.text += ".";
        yield return new WaitForSeconds(0.5f);
        Loading.text += ".";
        yield return new WaitForSeconds(0.5f);

        StartCoroutine("TextLoading");
    }

    public void CloseLoader()
    {
    }

    public void CloseLoaderReally()
    {
        StartCoroutine(CloseLoaderReallyC());
    }

    IEnumerator CloseLoaderReallyC()
    {
        yield return new WaitForSeconds(0.3f);
    }

    private void InterstitialDismissedEvent()
    {
        if (this.gameObject != null)
        {
            DestroyObject(this.gameObject);
            gameObject.SetActive(false);
        }
    }
}
