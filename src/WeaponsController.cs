/*
 * Switches a menu between three tabs, weapons, bombs and armors, each made of a left and a right
 * book object plus a dark and a light button. UpdateEnum first resets everything through OffAll,
 * then enables the chosen tab's books and swaps its button from dark to light. Start applies the
 * PaneEnum set in the inspector, and SwitchEnum is the entry point for tab buttons such as
 * WeaponsButton.
 */
using UnityEngine;

public class WeaponsController : MonoBehaviour {

    public GameObject BookRGun;

    public GameObject BookLGun;

    public GameObject BookRBombs;

    public GameObject BookLBombs;

    public GameObject BookRArmor;

    public GameObject BookLArmor;

    public WeaponsPaneEnum PaneEnum;

    public GameObject WeaponsButtonDark;

    public GameObject WeaponsButtonLight;

    public GameObject BombsButtonDark;

    public GameObject BombsButtonLight;

    public GameObject ArmorsButtonDark;

    public GameObject ArmorsButtonLight;

	private void Start()
	{
        UpdateEnum();
	}

    private void UpdateEnum()
    {
        OffAll();

        // A PaneEnum outside these three cases leaves every tab hidden and every button dark.
        switch (PaneEnum)
        {
            case WeaponsPaneEnum.Weapons:
                this.BookRGun.SetActive(true);
                this.BookLGun.SetActive(true);
                this.WeaponsButtonDark.SetActive(false);
                this.WeaponsButtonLight.SetActive(true);
                break;
            case WeaponsPaneEnum.Bombs:
                this.BookRBombs.SetActive(true);
                this.BookLBombs.SetActive(true);
                this.BombsButtonDark.SetActive(false);
                this.BombsButtonLight.SetActive(true);
                break;
            case WeaponsPaneEnum.Armors:
                this.BookRArmor.SetActive(true);
                this.BookLArmor.SetActive(true);
                this.ArmorsButtonDark.SetActive(false);
                this.ArmorsButtonLight.SetActive(true);
                break;
        }
    }

    public void SwitchEnum(WeaponsPaneEnum paneenum)
    {
        this.PaneEnum = paneenum;

        UpdateEnum();
    }

    /// <summary>
    /// Hides every book and puts every button in its dark state; UpdateEnum relies on this so that
    /// the previous tab does not stay visible.
    /// </summary>
    private void OffAll()
    {
        this.BookRGun.SetActive(false);
        this.BookLGun.SetActive(false);
        this.BookRBombs.SetActive(false);
        this.BookLBombs.SetActive(false);
        this.BookRArmor.SetActive(false);
        this.BookLArmor.SetActive(false);

        this.WeaponsButtonDark.SetActive(true);
        this.WeaponsButtonLight.SetActive(false);
        this.BombsButtonDark.SetActive(true);
        this.BombsButtonLight.SetActive(false);
        this.ArmorsButtonDark.SetActive(true);
        this.ArmorsButtonLight.SetActive(false);
    }
}
