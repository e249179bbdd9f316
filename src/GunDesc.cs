/*
 * Fills a description panel for one gun with its sprite, name, description and clip size, plus a
 * row of stars showing upgrade progress.
 */
using UnityEngine;

public class GunDesc : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void UpdateDesc(int ID, Sprite sprite)
	{
		this.GunPlaceHolder.sprite = sprite;
		this.Name.text = GunData.GetGunName(ID);
		this.Desc.text = GunData.GetGunDesc(ID);
		this.UpdateStars(ID);
		this.CS.text = GunData.GetGunCS(ID).ToString();
	}

	/// <summary>
	/// Hides every star, then shows one background per available upgrade and fills one star per
	/// level reached. Stars must be at least as long as StarsBg, and StarsBg at least as long as
	/// the upgrade count.
	/// </summary>
	public void UpdateStars(int ID)
	{
		for (int i = 0; i < this.StarsBg.Length; i++)
		{
			this.Stars[i].SetActive(false);
			this.StarsBg[i].SetActive(false);
		}
		for (int i = 1; i <= GunData.GetGunUpgradeCount(ID); i++)
		{
			this.StarsBg[i - 1].SetActive(true);
		}
		for (int i = 0; i < GunData.GetGunUpgradeLv(ID); i++)
		{
			this.Stars[i].SetActive(true);
		}
	}

	public SpriteRenderer GunPlaceHolder;

	public TextMesh Name;

	public TextMesh Desc;

	public GameObject[] StarsBg;

	public GameObject[] Stars;

	public TextMesh CS;
}
