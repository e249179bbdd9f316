/*
 * Shows weapons two per page, with Index as the page number, and lets the player pick one of the
 * two. Each page change or pick redraws both slot textures and names, the page label and the
 * chosen-weapon previews.
 */
using UnityEngine;

public class GunsMenuController : MonoBehaviour 
{
    public GameObject PlaceHolder1;
    public GameObject PlaceHolder2;
    
    public GameObject TwoGunsPlaceHolder1;
    public GameObject TwoGunsPlaceHolder2;

    public Weapon[] weapons;

    public TextMesh Page;

    public TextMesh PlaceHolderName1;
    public TextMesh PlaceHolderName2;

    public int Index = 0;

    private int ChoosenWeapon;

    // Use this for initialization
    void Start ()
	{
		UpdateGuns();
    }

    public void NextPage()
    {
        // Pages run from 0 to weapons.Length / 2 - 1; with 6 weapons that is pages 0 to 2,
        // labelled 1/3 to 3/3.
        if (Index < weapons.Length/2 - 1)
        {
            Index++;
            
			UpdateGuns();
        }
    }

    public void BackPage()
    {

        if (Index > 0)
        {
            Index--;
            
			UpdateGuns();
        }
    }

    private void UpdateGuns()
    {
        Page.text = (Index + 1) + "/" + (weapons.Length/2);

        PlaceHolder1.GetComponent<Renderer>().material.mainTexture = weapons[Index*2].GetGunTexture();
        PlaceHolder2.GetComponent<Renderer>().material.mainTexture = weapons[Index*2 + 1].GetGunTexture();

        PlaceHolderName1.text = weapons[Index*2].GetGunName();
        PlaceHolderName2.text = weapons[Index*2 + 1].GetGunName();

        // Both preview placeholders show the chosen weapon, which starts at index 0 in this
        // component.
        TwoGunsPlaceHolder1.GetComponent<Renderer>().material.mainTexture = weapons[ChoosenWeapon].GetGunTexture();
        TwoGunsPlaceHolder2.GetComponent<Renderer>().material.mainTexture = weapons[ChoosenWeapon].GetGunTexture();
    }

    public void SwitchWeapon(int i)
    {
        // i picks slot 0 or 1 on the current page; on page 2, slot 1 is weapon 5, stored under the
        // ChoosenWeapon preference.
        int weaponIndex = Index*2 + i;

        PlayerPrefs.SetInt("ChoosenWeapon", weaponIndex);
        PlayerPrefs.Save();

        ChoosenWeapon = weaponIndex;

        UpdateGuns();
    }
}
