/*
 * Shows the loading screen before a mission. It picks the enemy to present from the mission data
 * and tints and shows that enemy's model and description, or shows a boss and a hint in boss mode.
 * It then loads the mission scene asynchronously while the object survives the scene change. When
 * loading finishes, the button appears and a back action is set; CloseLoader unpauses the game and
 * destroys the screen only once that button is active.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class LoadingGame : MonoBehaviour
{
    public int Mission;
    public int EnemyID;
    public TextMesh Loading;
    public GameObject Button;

    public TextMesh ZombieDesc;
    public TextMesh ZombieDesc2;

    public GameObject[] Zombies;
    public GameObject[] Bosses;


    private float adLoadTimeout = 9.0f;
    public Renderer[] ZombiesRenderer;

    public TextMesh Title;

    /// <summary>
    /// Grouped in fives, one group per model in Zombies, and indexed by EnemyID - 1.
    /// </summary>
    private string[] zombiedesc = new string[]
{
        //ZOMBIES
        "僵尸恶魔在恶魔转化的第一阶段。\n它的身体还没有发育完全，但仍然是致命的。",
        "这是一种特殊的僵尸恶魔，它的身体比较轻，\n但是比较脆弱。",
        "僵尸恶魔的特殊亲属，拥有更重的身体，\n但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "地狱军团的男仆。\n他们是每一个僵尸恶魔军队的心脏。",
        "这是一种特殊的僵尸恶魔，它的身体比较轻，\n但是比较脆弱。",
        "僵尸恶魔的特殊亲属，拥有更重的身体，\n但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "完全发展的僵尸恶魔。\n初级恶魔成员，擅长杀戮。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "来自地狱的恶魔鸟。\n恶魔将军们用它们来侦察敌人。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "秃鹫的终极近亲。\n快速，凶猛，嗜血。",
        //--
        "高于地狱的恶魔在队伍中繁殖。\n战略战术大师。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "每一个将军的规则，一个军队的新生儿之前，\n他们完全发展成地狱产卵。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "注入尸体和炸药制成的肉炸弹。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "他们用自己的脑袋\n向其他恶魔的头脑发出指令。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。",
        //--
        "它是最弱的高等恶魔，\n但仍然是一个可怕的敌人。",
        "这是一种特殊的僵尸恶魔，\n它的身体比较轻，但是比较脆弱。",
        "僵尸恶魔的特殊亲属，\n拥有更重的身体，但它更有抵抗力。",
        "这个家族从痛苦中获得力量。\n伤害越大，造成的伤害也越大。",
        "僵尸恶魔的终极亲戚。\n快速，凶猛，嗜血。"
};

    void Awake()
    {
        // DontDestroyOnLoad keeps the screen up while the mission scene replaces the current one,
        // and the dot animation starts before Start sets up the rest.
        DontDestroyOnLoad(this.gameObject);

        StartCoroutine("TextLoading");
    }

    void Start()
    {
        Mission = MissionData.MissionToRun;
        EnemyID = MissionData.GetZombieIDinLoader(Mission);

        if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
        {
            Title.text = "新的僵尸恶魔";
        }
        else
        {
            Title.text = "首领战";
        }

        // EnemyID - 1 splits into a model index (/ 5) and a variant (% 5). Variant 0 keeps the
        // material color, and 1 to 4 tint it green, yellow, magenta or red. For example, EnemyID
        // 13 gives model 2, variant 2, yellow. EnemyID 0 gives -1, which matches no case. The tint
        // also runs in KillBoss mode.
        switch ((EnemyID - 1) % 5) //zmiana kolorów 
        {
            case 1:
                ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(0.15f, 1f, 0.0f);
                break;
            case 2:
                ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 1f, 0f);
                break;
            case 3:
                ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 0f, 1f);
                break;
            case 4:
                ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 0f, 0f);
                break;
        }
        if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
        {
            if (EnemyID != 0)
            {
                // EnemyID 0 shows no model, and the description below also requires EnemyID
                // between 1 and the table length.
                Zombies[(EnemyID - 1) / 5].SetActive(true);
            }
            if (EnemyID > 0 && EnemyID <= zombiedesc.Length)
            {
                ZombieDesc.text = zombiedesc[EnemyID - 1];
            }
        }
        else
        {
            // Mission parity picks the boss: even missions show Bosses[0] and odd ones Bosses[1].
            Bosses[MissionData.MissionToRun % 2].SetActive(true);
            ZombieDesc2.text = "首领变红时很脆弱";
        }
        // The game stays paused from here until CloseLoader runs after the scene has loaded.
        GameController.isPause = true;
        Button.SetActive(false);
        Loading.gameObject.SetActive(true);
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        StartCoroutine("Load");
    }

    IEnumerator Load()
    {
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        AsyncOperation asyncOp;

        // The tutorial always loads a fixed scene; otherwise the mission data names the scene.
        if (MenuController.IsTutorial)
        {
            asyncOp = Application.LoadLevelAsync("Level_02");
        }
        else
        {
            asyncOp = Application.LoadLevelAsync(MissionData.GetMissionScene());
        }

        while (!asyncOp.isDone)
        {
            yield return null;
        }
        Loading.gameObject.SetActive(false);
        Button.SetActive(true);

        // Loader's Update calls this on Escape when the back button is enabled. The lambda clears
        // itself before closing, so it runs only once.
        Global.BackAction = () =>
        {
            Global.BackAction = null;
            CloseLoader();
        };
    }

    IEnumerator TextLoading()
    {
        Loading.text = "加载";
        // Uses real time, so the dots keep moving even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(0.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(0.5f);
        Loading.text += ".";
        yield return new WaitForSecondsRealtime(0.5f);

        StartCoroutine("TextLoading");
    }

    public void CloseLoader()
    {
        // A tutorial still on page 0 moves to page 21 when this screen closes.
        if (MenuController.IsTutorial && MenuController.tutorialPage == 0)
        {
            MenuController.tutorialPage = 21;
        }

        Global.BackAction = null;
        // While the scene is still loading, the button is hidden, so a call only clears the back
        // action and leaves the screen and the pause in place.
        if (Button.activeSelf)
        {
            GameController.isPause = false;
            Destroy(this.gameObject);
        }
    }

}
