/*
 * Drives a mission pin on the newer menu map. Init draws a game mode only when none is preset. It
 * then fills name, description and rewards from MissionData, with a difficulty drawn and saved
 * once, or from BossMissionsData. The label prefix follows the mode, and non-boss pins light one
 * difficulty star. A click records the choice through MissionData.StartMission and opens the
 * mission popup, or opens the armory if it follows the previous click within half a second. Static
 * overloads offer the same weighted draws without a pin.
 */
using UnityEngine;

public class MissionOnMapv2 : MonoBehaviour, IClickable
{

    /// <summary>
    /// Nr indexes the tables and PlayerPrefs; NrTxt is shown in the label and passed to
    /// StartMission as its second number.
    /// </summary>
    public int Nr;
    public int NrTxt;

    public string MissionName;
    public string Desc;
    public int RewardsNormalCoinss;
    public int RewardsGoldCoins;
    public GameModeEnum GameMode;
    public GameDifficultyEnum Difficulty;
    
    public MissionController missionontroller;
    public MenuController menucontroller;

    public GameObject[] DifficultyStars;
    public TextMesh MissionNo;

    public GameObject PinLight;
    /// <summary>
    /// Time of the last click. Because it starts at 0, a click in the first half second of play
    /// also counts as a double click.
    /// </summary>
    private float timeClicked = 0;

    public MissionOnMapv2(int nr)
    {
        Nr = nr;
    }

    public MissionOnMapv2(int nr, string name, string desc, int normcoins, int goldcoins, GameModeEnum gamemode, GameDifficultyEnum gamedifficulty, MissionController controller)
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

        // A mode set beforehand, meaning any non-default value, is kept; only the default value
        // triggers a draw.
        if (GameMode == default(GameModeEnum))
        {
            RandMissionMode();
        }

        // A pin that is already Hard on entry takes its name and description from BossMissionsData
        // and skips the stored difficulty.
        if(Difficulty != GameDifficultyEnum.Hard)
        {
            MissionName = MissionData.GetMissionName(Nr);
            Desc = MissionData.GetMissionDesc(Nr);
            Difficulty = MissionData.GetMissionDiff(Nr);

            // A stored 0 reads as default(GameDifficultyEnum) and means none was saved yet, so one
            // is drawn and persisted for later calls.
            if (Difficulty == default(GameDifficultyEnum))
            {
                RandGameDifficulty();
                MissionData.SetMissionDiff(Nr, Difficulty);
            }
        }
        else
        {
            MissionName = BossMissionsData.GetMissionName(Nr);
            Desc = BossMissionsData.GetMissionDesc(Nr);
        }

        // The boss branch depends only on GameMode, so a KillBoss pin reads boss rewards even when
        // its name came from MissionData.
        if(GameMode != GameModeEnum.KillBoss)
        {
            MissionNo.text = "关卡 " + NrTxt.ToString();
            // Stars 0, 1 and 2 stand for Easy, Medium and Hard; any other value leaves the stars
            // as they were.
            switch (Difficulty)
            {
                case GameDifficultyEnum.Easy:
                    StarActivate(0);
                    break;
                case GameDifficultyEnum.Medium:
                    StarActivate(1);
                    break;
                case GameDifficultyEnum.Hard:
                    StarActivate(2);
                    break;
            }

            RewardsNormalCoinss = MissionData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGoldCoins = MissionData.GetGoldCoinsReward(Difficulty, Nr);

        }
        else
        {
             MissionNo.text = "首领 " + NrTxt.ToString();

            RewardsNormalCoinss = BossMissionsData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGoldCoins = BossMissionsData.GetGoldCoinsReward(Difficulty, Nr);
        }
        
    }

    /// <summary>
    /// Activates only the star at index id and hides all others; an id beyond the array leaves
    /// every star hidden.
    /// </summary>
    private void StarActivate(int id)
    {
        int arraycount = 0;

        foreach(GameObject star in DifficultyStars)
        {
            if (arraycount == id)
                star.SetActive(true);
            else
                star.SetActive(false);

            arraycount++;
        }
    }

    private void RandMissionMode()
    {
        int chance_killmode = MissionData.GetKillModeChance(Nr);
        int chance_survive = MissionData.GetSurviveChance(Nr);
        int chance_boss = MissionData.GetKillBossChance(Nr);

        int random = UnityEngine.Random.Range(0, chance_killmode + chance_survive + chance_boss);

        if(random < chance_killmode)
        {
            GameMode = GameModeEnum.KillMode;
        }
        else
        {
            random -= chance_killmode;

            if(random < chance_survive)
            {
                GameMode = GameModeEnum.SurviveMode;
            }
            else
            {
                GameMode = GameModeEnum.KillBoss;
            }
        }        
    }

    /// <summary>
    /// Same weighted draw as the instance method, but it returns the mode instead of setting
    /// GameMode, so it works for a mission number with no pin.
    /// </summary>
    public static GameModeEnum RandMissionMode(int Nr)
    {
        int chance_killmode = MissionData.GetKillModeChance(Nr);
        int chance_survive = MissionData.GetSurviveChance(Nr);
        int chance_boss = MissionData.GetKillBossChance(Nr);

        int random = UnityEngine.Random.Range(0, chance_killmode + chance_survive + chance_boss);

        if (random < chance_killmode)
        {
            return GameModeEnum.KillMode;
        }
        else
        {
            random -= chance_killmode;

            if (random < chance_survive)
            {
                return GameModeEnum.SurviveMode;
            }
            else
            {
                return GameModeEnum.KillBoss;
            }
        }
    }

    private void RandGameDifficulty()
    {
        int chance_easy = MissionData.GetEasyChance(Nr);
        int chance_med = MissionData.GetMediumChance(Nr);
        int chance_hard = MissionData.GetHardChance(Nr);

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
    /// <summary>
    /// Returns the drawn difficulty instead of setting Difficulty; nothing is saved.
    /// </summary>
    public static GameDifficultyEnum RandGameDifficulty(int Nr)
    {
        int chance_easy = MissionData.GetEasyChance(Nr);
        int chance_med = MissionData.GetMediumChance(Nr);
        int chance_hard = MissionData.GetHardChance(Nr);

        int random = UnityEngine.Random.Range(0, chance_easy + chance_med + chance_hard);

        if (random < chance_easy)
        {
            return GameDifficultyEnum.Easy;
        }
        else
        {
            random -= chance_easy;

            if (random < chance_med)
            {
                return GameDifficultyEnum.Medium;
            }
            else
            {
                return GameDifficultyEnum.Hard;
            }
        }
    }

    public float Clicked()
    {
        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 12;
        }

        // The choice is recorded on every click, before the popup or the armory is chosen.
        MissionData.StartMission(Nr, NrTxt, Difficulty, GameMode);

        // Two clicks under 0.5 s apart open the armory instead of the popup. timeClicked is
        // updated either way, so a third quick click counts as a double click again.
        if (Time.time - timeClicked < 0.5f)
            DoubleClick();

        else
            missionontroller.InitMissionPopup(this);
            
        timeClicked = Time.time;

        return 0f;
    }

    private void DoubleClick()
    {
        MenuController.instance.ShowMissionArmory();
    }

    private void ShowPopup()
    {
        
    }
    // Update is called once per frame
    void Update ()
    {
        // Spins the pin light 15 degrees per second about z while it is active in the hierarchy.
        if(PinLight.activeInHierarchy)
            PinLight.transform.Rotate(new Vector3(0, 0, 15 * Time.deltaTime));
	}
}
