/*
 * Fills a mission briefing popup from the values passed to SetInfo, then reveals the description
 * one character per frame while a typing sound plays. SetInfo stores the mission id, text id and
 * difficulty in static fields, so every instance shares them and they hold the last mission shown.
 * The difficulty lights a cumulative row of skull icons. Play and Close hand control back to the
 * menu controller, which opens the armory or hides the current pane. Hide schedules the object to
 * deactivate after one second but returns half a second.
 */
using UnityEngine;
using System.Collections;

public class MissionPopup : MonoBehaviour, IPane {

	public MenuController controller;
	public GameObject Popup;
	public GameObject fade;
	static int id;
	static int idtxt;
	string descyption = string.Empty;
	static GameDifficultyEnum gameDifficultyEnum;

	public TextMesh Name;
	public TextMesh Desc;
	public TextMesh ConditionToWin;
	public TextMesh NormalCoins;
	public TextMesh GoldCoins;
    public GameObject EasySkull,MediumSkull,HardSkull;
    public MissionArmory Armory;
	public AudioSource TypeWriterAudio;
	public AudioSource ShowHideAudio;

	public void SetInfo(string name, string desc, string condition, int NormalCoinss, int goldcoins,GameDifficultyEnum diff,int ID,int IDTxt)
	{
		Name.text = "关卡: " + name;
		// Slashes become line breaks. The converted text is what the typewriter later replays, so
		// Desc shows it in full only until that coroutine clears it.
		descyption = desc.Replace("/","\n");
		Desc.text = descyption;
		ConditionToWin.text = condition;
		id = ID;
		idtxt = IDTxt;
		gameDifficultyEnum = diff;
		NormalCoins.text ="x" +NormalCoinss.ToString();
		GoldCoins.text = "x" +goldcoins.ToString();
        // All three skulls are cleared first so a reused popup drops icons from an earlier
        // mission. Hard shows three, Medium two, Easy one, and any other value none.
        EasySkull.SetActive(false);
        MediumSkull.SetActive(false);
        HardSkull.SetActive(false);
        if (diff == GameDifficultyEnum.Hard)
        {
            HardSkull.SetActive(true);
            MediumSkull.SetActive(true);
            EasySkull.SetActive(true);
        }
        else if (diff == GameDifficultyEnum.Medium)
        {
            MediumSkull.SetActive(true);
            EasySkull.SetActive(true);
        }
        else if (diff == GameDifficultyEnum.Easy)
        {
            EasySkull.SetActive(true);
        }

         StartCoroutine(Showw());
	}
    public IEnumerator Showw()
    {
        // Stopping every coroutine here cancels a typewriter still running from an earlier
        // SetInfo, so that loop stops appending to the text.
        StopAllCoroutines();
        StartCoroutine(TypeWriter());
        ShowHideAudio.Play();
        yield return null;
    }

    public float Show()
    {
        return 1f;
    }

    public float Hide()
    {
        // Deactivation goes through Invoke with the method name, so OffGameObject must keep its
        // name. The returned 0.5 is the duration callers receive, not the one-second delay.
        Invoke("OffGameObject", 1f);
        ShowHideAudio.Play();
        return .5f;
    }

    void OffGameObject()
    {
        this.gameObject.SetActive(false);
    }

	IEnumerator TypeWriter()
	{
		if (!Global.SoundVolume)
		{
			TypeWriterAudio.volume = 0f;
		}
		else
		{
			TypeWriterAudio.volume = 1f;
		}
		TypeWriterAudio.Play();
		Desc.text = string.Empty;
		// The loop types one character per frame. A 120-character description takes 120 frames,
		// about two seconds at 60 fps, and the sound stops only when the loop ends.
		for (int i = 0; i < descyption.Length; i ++)
		{
			Desc.text += descyption[i];
			yield return null;
		}
		TypeWriterAudio.Stop();
	}

    public void Play()
    {
        controller.ShowMissionArmory();
	}

    public void Close()
    {
		controller.HideCurrent();
    }

}
