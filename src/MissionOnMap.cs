/*
 * Drives one mission pin on the menu map. Init fills the pin from MissionData: name and
 * description, a freshly drawn game mode, and a difficulty that is drawn and saved only when none
 * is stored. The difficulty then tints the pin's sprites and selects the coin rewards. Clicking
 * shrinks the pin, opens the mission popup through MenuController and records the selection with
 * MissionData.StartMission; the pin regrows one second later. A separate timed loop keeps moving
 * the four arrows in and out.
 */
using UnityEngine;

/// <summary>
/// Pairs a scene name with a map pin; plain serializable data with no logic.
/// </summary>
[System.Serializable()]
public class MissionDesc
{
    public string SceneName;
    public MissionOnMapv2 MissionOnMapv2;
}

public class MissionOnMap : MonoBehaviour, IClickable
{
    /// <summary>
    /// 1-based mission number used for every MissionData lookup and PlayerPrefs key.
    /// </summary>
    public int Nr;

    public string MissionName;
    public string Desc;
    public int RewardsNormalCoinss;
    public int RewardsGoldCoins;
    public GameModeEnum GameMode;
    public GameDifficultyEnum Difficulty;

    public Texture PhotoTexture;

    public MissionController missionontroller;
    public MenuController menucontroller;
    public GameObject[] ObjectsToColor;

    public GameObject Center;
    public GameObject Arrows;

    public GameObject ArrowL;
    public GameObject ArrowR;
    public GameObject ArrowU;
    public GameObject ArrowD;

    private int counter;

    public MissionOnMap(int nr)
    {
        Nr = nr;
    }

    public MissionOnMap(int nr, string name, string desc, int normcoins, int goldcoins, GameModeEnum gamemode, GameDifficultyEnum gamedifficulty, MissionController controller)
    {
        Nr = nr;
        MissionName = name;
        Desc = desc;
        RewardsNormalCoinss = normcoins;
        RewardsGoldCoins = goldcoins;
        GameMode = gamemode;
        Difficulty = gamedifficulty;
        missionontroller = controller;
    }

    public void Init()
    {
        MissionName = MissionData.GetMissionName(Nr);
        Desc = MissionData.GetMissionDesc(Nr);
        Difficulty = MissionData.GetMissionDiff(Nr);
        // The mode is drawn anew on every Init and never saved, unlike the difficulty.
        RandMissionMode();
        // A stored 0 reads as default(GameDifficultyEnum) and is taken as not yet chosen, so a
        // drawn difficulty replaces it and is persisted; later Inits get the same value back.
        if (Difficulty == default(GameDifficultyEnum))
        {
            RandGameDifficulty();
            MissionData.SetMissionDiff(Nr, Difficulty);
        }

        switch (Difficulty)
        {
            case GameDifficultyEnum.Easy:
                // Every entry in ObjectsToColor needs a SpriteRenderer, and each difficulty
                // applies its own fixed tint.
                for (int a = 0; a < ObjectsToColor.Length; a++)
                {
                    ObjectsToColor[a].GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.79f, 0.1f);
                }
                break;
            case GameDifficultyEnum.Medium:
                for (int a = 0; a < ObjectsToColor.Length; a++)
                {
                    ObjectsToColor[a].GetComponent<SpriteRenderer>().color = new Color(0.91f, 0.59f, 0.08f);
                }
                break;
            case GameDifficultyEnum.Hard:
                for (int a = 0; a < ObjectsToColor.Length; a++)
                {
                    ObjectsToColor[a].GetComponent<SpriteRenderer>().color = new Color(0.72f, 0.01f, 0.01f);
                }
                break;
        }

        // Rewards are read only after the difficulty is final, because the reward columns depend
        // on it.
        RewardsNormalCoinss = MissionData.GetNormalCoinsReward(Difficulty, Nr);
        RewardsGoldCoins = MissionData.GetGoldCoinsReward(Difficulty, Nr);
    }

    private void RandMissionMode()
    {
        int chance_killmode = MissionData.GetKillModeChance(Nr);
        int chance_survive = MissionData.GetSurviveChance(Nr);
        int chance_boss = MissionData.GetKillBossChance(Nr);

        // Weighted draw: with weights 50, 30 and 20 the roll is 0 to 99. 0-49 gives KillMode,
        // 50-79 SurviveMode and 80-99 KillBoss.
        int random = UnityEngine.Random.Range(0, chance_killmode + chance_survive + chance_boss);

        if (random < chance_killmode)
        {
            GameMode = GameModeEnum.KillMode;
        }
        else
        {
            random -= chance_killmode;

            if (random < chance_survive)
            {
                GameMode = GameModeEnum.SurviveMode;
            }
            else
            {
                GameMode = GameModeEnum.KillBoss;
            }
        }
    }

    private void RandGameDifficulty()
    {
        int chance_easy = MissionData.GetEasyChance(Nr);
        int chance_med = MissionData.GetMediumChance(Nr);
        int chance_hard = MissionData.GetHardChance(Nr);

        // Same weighted draw, over the easy, medium and hard weights.
        int random = UnityEngine.Random.Range(0, chance_easy + chance_med + chance_hard);

        if (random < chance_easy)
        {
            Difficulty = GameDifficultyEnum.Easy;
        }
        else
        {
            random -= chance_easy;

            if (random < chance_med)
            {
                Difficulty = GameDifficultyEnum.Medium;
            }
            else
            {
                Difficulty = GameDifficultyEnum.Hard;
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public float Clicked()
    {
        // Center takes 0.6 s to vanish and Arrows 0.3 s; ShowPopup regrows both after the 1 s
        // Invoke below.
        iTween.ScaleTo(Center, Vector3.zero, 0.6f);
        iTween.ScaleTo(Arrows, Vector3.zero, 0.3f);
        menucontroller.ShowMissionPopup();
        // The mission number is passed as both the row number and the text number.
        MissionData.StartMission(Nr, Nr, Difficulty, GameMode);

        Invoke("ShowPopup", 1f);

        return 0f;
    }

    private void ShowPopup()
    {
        iTween.ScaleTo(Center, Vector3.one, 0.3f);
        iTween.ScaleTo(Arrows, Vector3.one, 0.3f);
    }


    public void ArrowAnimation()
    {
        // Starts one arrow cycle after a random 3-5 s pause; the loop begins only when this is
        // called.
        float delay = UnityEngine.Random.Range(3f, 5f);
        Invoke("StartArrowAnimation", delay);
    }

    public void StartArrowAnimation()
    {
        // Only ArrowD carries oncomplete, so EndArrowAnimation runs once per cycle; the other
        // arrows use the same 0.2 s timing and finish together.
        iTween.MoveTo(ArrowD, iTween.Hash("position", new Vector3(-1, -15, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "EndArrowAnimation", "oncompletetarget", this.gameObject));
        iTween.MoveTo(ArrowU, iTween.Hash("position", new Vector3(1, 15, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(ArrowR, iTween.Hash("position", new Vector3(15, -1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(ArrowL, iTween.Hash("position", new Vector3(-15, -1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
    }

    public void EndArrowAnimation()
    {
        // Moves the arrows out to 25 units. Through ArrowD's oncomplete it calls ArrowAnimation
        // again, which closes the loop.
        iTween.MoveTo(ArrowD, iTween.Hash("position", new Vector3(-1, -25, 0), "time", 0.2f, "islocal", true, "oncomplete", "ArrowAnimation", "easetype", iTween.EaseType.easeInQuad, "oncompletetarget", this.gameObject));
        iTween.MoveTo(ArrowU, iTween.Hash("position", new Vector3(1, 25, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ArrowR, iTween.Hash("position", new Vector3(25, -1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
        iTween.MoveTo(ArrowL, iTween.Hash("position", new Vector3(-25, -1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
    }
}
