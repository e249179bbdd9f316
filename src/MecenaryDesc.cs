/*
 * Fills a mercenary info panel by setting the name and description text and sizing five stat bars.
 * One overload takes a Mercenary and looks up its name and description in MercenaryData. The other
 * takes the values directly. Both use the same scale and position formula for each bar.
 */
using UnityEngine;

public class MecenaryDesc : MonoBehaviour
{
    public TextMesh Name;
    public TextMesh Desc;

    public GameObject Proficiency;
    public GameObject Headshots;
    public GameObject Survive;
    public GameObject Damage;
    public GameObject Frate;
    /// <summary>
    /// Stat value that maps to the full bar size; larger values stretch a bar beyond it.
    /// </summary>
    private float statslimit = 20;

    public void SetStats(Mercenary mercenary)
    {
        Name.text = MercenaryData.GetMercenaryName(mercenary.ID);
        Desc.text = "Description: " + MercenaryData.GetMercenaryDesc(mercenary.ID);

        // The bar scales in X by 0.6 * value / 20 and its center moves from -80 by 80 * value /
        // 20. For example, 0 gives zero width at -80, 10 gives scale 0.3 at 0, and 20 gives scale
        // 0.6 at 80.
        Proficiency.transform.localScale = new Vector3(0.6f * mercenary.proficiency / statslimit, 1, 1);
        Proficiency.transform.localPosition = new Vector3(-80 + 80 * mercenary.proficiency / statslimit, 0, -1);

        Headshots.transform.localScale = new Vector3(0.6f * mercenary.headshots / statslimit, 1, 1);
        Headshots.transform.localPosition = new Vector3(-80 + 80 * mercenary.headshots / statslimit, 0, -1);

        Survive.transform.localScale = new Vector3(0.6f * mercenary.survive / statslimit, 1, 1);
        Survive.transform.localPosition = new Vector3(-80 + 80 * mercenary.survive / statslimit, 0, -1);

        Damage.transform.localScale = new Vector3(0.6f * mercenary.damage / statslimit, 1, 1);
        Damage.transform.localPosition = new Vector3(-80 + 80 * mercenary.damage / statslimit, 0, -1);

        Frate.transform.localScale = new Vector3(0.6f * mercenary.frate / statslimit, 1, 1);
        Frate.transform.localPosition = new Vector3(-80 + 80 * mercenary.frate / statslimit, 0, -1);
    }

    public void SetStats(string name, string desc, float proficiency, float headshots, float survive, float damage, float frate)
    {
        Name.text = name;
        Desc.text = "Description: " + desc;

        Proficiency.transform.localScale = new Vector3(0.6f * proficiency / statslimit, 1, 1);
        // Same formula as the Mercenary overload, applied to the float arguments.
        Proficiency.transform.localPosition = new Vector3(-80f + 80f * proficiency / statslimit, 0, -1);


        Headshots.transform.localScale = new Vector3(0.6f * headshots / statslimit, 1, 1);
        Headshots.transform.localPosition = new Vector3(-80f + 80f * headshots / statslimit, 0, -1);

        Survive.transform.localScale = new Vector3(0.6f * survive / statslimit, 1, 1);
        Survive.transform.localPosition = new Vector3(-80f + 80f * survive / statslimit, 0, -1);

        Damage.transform.localScale = new Vector3(0.6f * damage / statslimit, 1, 1);
        Damage.transform.localPosition = new Vector3(-80f + 80f * damage / statslimit, 0, -1);

        Frate.transform.localScale = new Vector3(0.6f * frate / statslimit, 1, 1);
        Frate.transform.localPosition = new Vector3(-80f + 80f * frate / statslimit, 0, -1);
    }

}
