/*
 * Draws a gun's stat bars in a menu. SetStats(ID) reads every stat level from GunData, turns each
 * stat into per-level gains, and passes them to the private overload, which rebuilds the bars. For
 * damage, accuracy, fire rate, reload and fatal, that overload creates a fresh container under the
 * stat's anchor and places one SkillBarPrefab per point of gain, tinted with the color of the
 * level that added it, 10 units apart in one row. Overheat is a single count drawn with
 * OverheatBarPrefab, 8 units apart. The previous containers are destroyed first, so repeated calls
 * replace the bars rather than stack them.
 */
using UnityEngine;

public class WeaponStatisticsController : MonoBehaviour {

    public GameObject SkillBarPrefab;

    public GameObject OverheatBarPrefab;

    public GameObject Damage;

    public GameObject Accuracy;

    public GameObject Frate;

    public GameObject Reload;

    public GameObject Fatal;

    public GameObject Overheat;

    /// <summary>
    /// Container objects from the last SetStats call, one per stat row; CleanStats destroys them
    /// before new ones are built.
    /// </summary>
    private GameObject DamageTemp;

    private GameObject AccuracyTemp;

    private GameObject FrateTemp;

    private GameObject ReloadTemp;

    private GameObject FatalTemp;

    private GameObject OverHeatTemp;

    /// <summary>
    /// Bar tint per upgrade level, indexed from level 0 upward; it needs an entry for every level
    /// that adds at least one bar, or coloring throws IndexOutOfRangeException.
    /// </summary>
    public Color[] Upgrade;

    private GameObject[] Temp;

    private void Start()
    {
        
    }

    /// <summary>
    /// Each array has one slot per level from 0 to the gun's current upgrade level: slot 0 holds
    /// the base value and each later slot holds the rise over the previous level. Example: damage
    /// 5, 7, 10 at upgrade level 2 gives [5, 2, 3], drawn as 5 bars in Upgrade[0], 2 in Upgrade[1]
    /// and 3 in Upgrade[2]. A drop between levels gives a negative slot, which draws no bars.
    /// </summary>
    public void SetStats(int ID)
    {
        int[] dmg = new int[GunData.GetGunUpgradeLv(ID) + 1];
        for (int i = 0; i < dmg.Length; i++)
        {
            if (i > 0)
            {
                dmg[i] = GunData.GetGunDMG(ID, i);
                dmg[i] -= GunData.GetGunDMG(ID, i - 1);
            }
            else
            {
                dmg[i] = GunData.GetGunDMG(ID, i);
            }
        }
        int[] accuracy = new int[GunData.GetGunUpgradeLv(ID) + 1];
        for (int i = 0; i < accuracy.Length; i++)
        {
            if (i > 0)
            {
                accuracy[i] = GunData.GetGunACC(ID, i);
                accuracy[i] -= GunData.GetGunACC(ID, i - 1);
            }
            else
            {
                accuracy[i] = GunData.GetGunACC(ID, i);
            }
        }
        int[] frate = new int[GunData.GetGunUpgradeLv(ID) + 1];
        for (int i = 0; i < frate.Length; i++)
        {
            if (i > 0)
            {
                frate[i] = GunData.GetGunFRATE(ID, i);
                frate[i] -= GunData.GetGunFRATE(ID, i - 1);
            }
            else
            {
                frate[i] = GunData.GetGunFRATE(ID, i);
            }
        }
        int[] reload = new int[GunData.GetGunUpgradeLv(ID) + 1];
        for (int i = 0; i < reload.Length; i++)
        {
            if (i > 0)
            {
                reload[i] = GunData.GetGunRELOAD(ID, i);
                reload[i] -= GunData.GetGunRELOAD(ID, i - 1);
            }
            else
            {
                reload[i] = GunData.GetGunRELOAD(ID, i);
            }
        }

        // One bar stands for a thirtieth of the level-0 overheat, and the int cast truncates the
        // result. Example: GetGunOVERHEATED 50 with a level-0 overheat of 90 gives 50 / 3 = 16.67,
        // so 16 bars.
        int overheat = (int)(GunData.GetGunOVERHEATED(ID) / (GunData.GetGunOVERHEAT(ID, 0) / 30f));

        int[] fatal = new int[GunData.GetGunUpgradeLv(ID) + 1];
        for (int i = 0; i < fatal.Length; i++)
        {
            if (i > 0)
            {
                fatal[i] = GunData.GetGunFATAL(ID, i);
                fatal[i] -= GunData.GetGunFATAL(ID, i - 1);
            }
            else
            {
                fatal[i] = GunData.GetGunFATAL(ID, i);
            }
        }

        SetStats(dmg, accuracy, frate, reload, fatal, overheat);
    }

    private void SetStats(int[] damage, int[] accuracy, int[] frate, int[] reload, int[] fatal, int overheat)
    {
        // Must run before the new containers are assigned; once the fields are overwritten they no
        // longer point at the old bars, and those would stay on screen.
        CleanStats();

        // pos is not reset between levels, so a stat's bars from all levels form one continuous
        // row; it is reset only before the next stat.
        Vector3 pos = Vector3.zero;

        DamageTemp = new GameObject();
        DamageTemp.transform.parent = this.Damage.transform;
        DamageTemp.transform.localPosition = Vector3.zero;
        
        for (int i = 0; i < damage.Length; i++)
        {
            for (int y = 0; y < damage[i]; y++)
            {
                // The spawn position is replaced right after by localPosition, which is relative
                // to the container placed at the stat anchor's origin.
                GameObject skillbar = Instantiate(SkillBarPrefab, this.Damage.transform.position, this.gameObject.transform.rotation);
                skillbar.transform.parent = DamageTemp.transform;
                skillbar.GetComponent<Renderer>().material.color = Upgrade[i];
                skillbar.transform.localPosition = pos;
                pos.x += 10;
            }
        }

        pos = Vector3.zero;

        AccuracyTemp = new GameObject();
        AccuracyTemp.transform.parent = this.Accuracy.transform;
        AccuracyTemp.transform.localPosition = Vector3.zero;

        for (int i = 0; i < accuracy.Length; i++)
        {
            for (int y = 0; y < accuracy[i]; y++)
            {
                GameObject skillbar = Instantiate(SkillBarPrefab, this.Accuracy.transform.position, this.gameObject.transform.rotation);
                skillbar.transform.parent = AccuracyTemp.transform;
                skillbar.GetComponent<Renderer>().material.color = Upgrade[i];
                skillbar.transform.localPosition = pos;
                pos.x += 10;
            }
        }

        pos = Vector3.zero;

        FrateTemp = new GameObject();
        FrateTemp.transform.parent = this.Frate.transform;
        FrateTemp.transform.localPosition = Vector3.zero;

        for (int i = 0; i < frate.Length; i++)
        {
            for (int y = 0; y < frate[i]; y++)
            {
                GameObject skillbar = Instantiate(SkillBarPrefab, this.Frate.transform.position, this.gameObject.transform.rotation);
                skillbar.transform.parent = FrateTemp.transform;
                skillbar.GetComponent<Renderer>().material.color = Upgrade[i];
                skillbar.transform.localPosition = pos;
                pos.x += 10;
            }
        }

        pos = Vector3.zero;

        ReloadTemp = new GameObject();
        ReloadTemp.transform.parent = this.Reload.transform;
        ReloadTemp.transform.localPosition = Vector3.zero;

        for (int i = 0; i < reload.Length; i++)
        {
            for (int y = 0; y < reload[i]; y++)
            {
                GameObject skillbar = Instantiate(SkillBarPrefab, this.Reload.transform.position, this.gameObject.transform.rotation);
                skillbar.transform.parent = ReloadTemp.transform;
                skillbar.GetComponent<Renderer>().material.color = Upgrade[i];
                skillbar.transform.localPosition = pos;
                pos.x += 10;
            }
        }

        pos = Vector3.zero;

        FatalTemp = new GameObject();
        FatalTemp.transform.parent = this.Fatal.transform;
        FatalTemp.transform.localPosition = Vector3.zero;

        for (int i = 0; i < fatal.Length; i++)
        {
            for (int y = 0; y < fatal[i]; y++)
            {
                GameObject skillbar = Instantiate(SkillBarPrefab, this.Fatal.transform.position, this.gameObject.transform.rotation);
                skillbar.transform.parent = FatalTemp.transform;
                skillbar.GetComponent<Renderer>().material.color = Upgrade[i];
                skillbar.transform.localPosition = pos;
                pos.x += 10;
            }
        }

        pos = Vector3.zero;

        OverHeatTemp = new GameObject();
        OverHeatTemp.transform.parent = this.Overheat.transform;
        OverHeatTemp.transform.localPosition = Vector3.zero;
        // An overheat count of zero or less draws no bars.
        for (int i = 0; i < overheat; i++)
        {
            GameObject overheatBar = Instantiate(OverheatBarPrefab, this.Overheat.transform.position, this.gameObject.transform.rotation);
            overheatBar.transform.parent = OverHeatTemp.transform;
            overheatBar.transform.localPosition = pos;
            pos.x += 8;
        }
    }

    /// <summary>
    /// Destroying a container removes every bar parented to it; Unity's Destroy takes effect at the
    /// end of the frame, so old and new bars exist together until then.
    /// </summary>
    private void CleanStats()
    {
        Destroy(DamageTemp);
        Destroy(AccuracyTemp);
        Destroy(FrateTemp);
        Destroy(ReloadTemp);
        Destroy(FatalTemp);
        Destroy(OverHeatTemp);
    }
}
