/*
 * Lays out the gun picker as a three-column grid of stamps and scrolls it vertically through the
 * float actualPosition, measured in rows, with 0 at the top and -items at the bottom. Dragging
 * moves the grid directly, and a quick release leaves a kick that decays in Update. SetAtNearest,
 * which is started and stopped by name, eases the grid to the nearest whole row. Each change to
 * actualPosition is followed by SortGuns to reposition every stamp. Tapping an unlocked gun equips
 * it in the slot MissionArmory is focused on, and tapping a locked one opens its weapon page.
 */
using System;
using System.Collections;
using UnityEngine;

public class GunSelect : ShopPosition
{
	private void Start()
	{
		GunSelect.instance = this;
		this.Init();
	}

	public static void Deactivate()
	{
		if (GunSelect.instance != null)
		{
			GunSelect.instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Marks both equipped guns as selected, but disables the button only for the gun already in
	/// the slot being edited, so that gun cannot be chosen again.
	/// </summary>
	public void UpdateGunSelect()
	{
		for (int i = 0; i < this.Guns.Length; i++)
		{
			this.Guns[i].SetSelected(this.Guns[i].GunNum == GunData.GetSecondaryWeapon() || this.Guns[i].GunNum == GunData.GetPrimaryWeapon());
		}
		this.SortGuns();
		if (this.missionArmory.weaponFocus == WeaponEnum.Secondary)
		{
			this.equippedGun = GunData.GetSecondaryWeapon();
			for (int i = 0; i < this.Guns.Length; i++)
			{
				if (this.Guns[i].GunNum == this.equippedGun)
				{
					this.GunsButton[i].isActive = false;
				}
				else
				{
					this.GunsButton[i].isActive = true;
				}
			}
			return;
		}
		this.equippedGun = GunData.GetPrimaryWeapon();
		for (int i = 0; i < this.Guns.Length; i++)
		{
			if (this.Guns[i].GunNum == this.equippedGun)
			{
				this.GunsButton[i].isActive = false;
			}
			else
			{
				this.GunsButton[i].isActive = true;
			}
		}
	}

	public void OnEnable()
	{
		ShopController.instance.Map.position = ShopController.instance.MapNewPosition;
	}

	public void OnDisable()
	{
		ShopController.instance.Map.position = ShopController.instance.MapOldPosition;
	}

	private void Init()
	{
		this.Guns = new GunChoosenStamp[GunData.GetGunCount()];
		this.GunsButton = new ButtonAnim[this.Guns.Length];
		for (int i = 0; i < GunData.GetGunCount(); i++)
		{
			GameObject gunObject;
			if (KillSwitchManager.newWeapon)
			{
				// The grid slot is the gun's order minus one: order 5 gives column 1 and row 1,
				// placed at x -20, y -30.
				gunObject = UnityEngine.Object.Instantiate<GameObject>(this.GunPrefab, new Vector3(-280 + (GunData.GetGunOrder(i + 1) - 1) % 3 * 260, 230 - (GunData.GetGunOrder(i + 1) - 1) / 3 * 260, base.gameObject.transform.position.z - 1f), base.gameObject.transform.rotation);
			}
			else
			{
				gunObject = UnityEngine.Object.Instantiate<GameObject>(this.GunPrefab, new Vector3(-280 + i % 3 * 260, 230 - i / 3 * 260, base.gameObject.transform.position.z - 1f), base.gameObject.transform.rotation);
			}
			gunObject.transform.parent = base.gameObject.transform;
			GunChoosenStamp stamp = gunObject.GetComponent<GunChoosenStamp>();
			this.Guns[i] = stamp;
			this.GunsButton[i] = stamp.GetComponent<ButtonAnim>();
			stamp.gunselect = this;
			// Guns are 1-based in GunData, while the array and sprite indices are 0-based.
			stamp.GunNum = i + 1;
			stamp.GunName.text = GunData.GetGunName(i + 1);
			stamp.GunTexture.sprite = WeaponSpriteController.instance.weaponSprites(i);
			stamp.Init();
		}
		// Scroll depth in rows, truncated: 18 guns give 4 and 15 give 3.
		this.items = (int)(this.Guns.Length / 3f - 2f);
		this.UpdateGunSelect();
	}

	public void GunChoosen(int ID)
	{
		if (ID != this.equippedGun)
		{
			this.missionArmory.SetGun(ID);
		}
	}

	public void Close()
	{
		Clicker.lockTime = 0.5f;
		base.gameObject.SetActive(false);
		Global.BackAction = null;
	}

	public void Show()
	{
		Global.ShopEntry++;
		base.StartCoroutine(this.MoveToFocus());
	}

	public Vector3 AdjustPosition(float i, int weaponNr)
	{
		// X comes from the gun's column. i is the gun's row plus the scroll offset, so row 2 with
		// actualPosition -1 sits at y 230 - 260 = -30.
		return new Vector3(-280 + (GunData.GetGunOrder(weaponNr + 1) - 1) % 3 * 260, 230f - 260f * i, base.gameObject.transform.position.z - 1f);
	}

	public void SortGuns()
	{
		// Rounds the row count up, so a trailing partial row is repositioned too.
		for (int row = 0; row < (this.Guns.Length + 2) / 3; row++)
		{
			for (int column = 0; column < 3; column++)
			{
				int index = row * 3 + column;
				if (index < this.Guns.Length)
				{
					int order = GunData.GetGunOrder(index + 1);
					this.Guns[index].gameObject.transform.localPosition = this.AdjustPosition((order - 1) / 3 + this.actualPosition, index);
				}
			}
		}
	}

	private IEnumerator MoveToFocus()
	{
		yield return null;
		// Steps a tenth of the distance from the starting position each frame, so it arrives in
		// about ten frames; the 0.1 tolerance ends the loop there.
		float step = (-(GunSelect.Focus - 1) - this.actualPosition) * 0.1f;
		while (Mathf.Abs(this.actualPosition - -(GunSelect.Focus - 1)) > 0.1)
		{
			this.actualPosition += step;
			this.SortGuns();
			yield return null;
		}
		this.actualPosition = -(GunSelect.Focus - 1);
		yield break;
	}

	private void Update()
	{
		// While a fling is still moving, it advances the position and decays by a tenth each
		// frame. It is cancelled with a snap once the list overshoots 0.4 rows past either end.
		if (Mathf.Abs(this.kick) > 0.02f)
		{
			this.OldActualPosition = (int)this.actualPosition;
			this.actualPosition += this.kick;
			if (this.actualPosition > 0.4)
			{
				this.kick = 0f;
				base.StartCoroutine("SetAtNearest");
			}
			if (this.actualPosition < -this.items - 0.4)
			{
				this.kick = 0f;
				base.StartCoroutine("SetAtNearest");
			}
			this.kick -= this.kick / 10f;
			this.SortGuns();
			return;
		}
		// Once the kick has decayed below the threshold and the finger is up, the list snaps to a
		// row.
		if (this.kick != 0f && !this.onTouch)
		{
			this.kick = 0f;
			base.StartCoroutine("SetAtNearest");
		}
	}

	public void OnTouchDown1()
	{
		// SetAtNearest is started by name, so this stops it.
		base.StopCoroutine("SetAtNearest");
		this.time = Time.time;
		this.onTouch = true;
		// Viewport y runs from 0 to 1, so dragging a full screen height scrolls five rows.
		this.startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
	}

	public void OnTouchDrag1()
	{
		// startPosition plus the current y*5 is the pointer movement since the last frame, at five
		// times the viewport delta. Subtracting it moves the content with the finger. Dragging may
		// overshoot to 0.4 above the top and 0.5 below the bottom.
		this.actualPosition -= this.startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		if (this.actualPosition > 0.4f)
		{
			this.actualPosition = 0.4f;
		}
		else if (this.actualPosition < -this.items - 0.5f)
		{
			this.actualPosition = -this.items - 0.5f;
		}
		this.startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		this.SortGuns();
	}

	public override void SetPosition(float f)
	{
		this.actualPosition = f;
		if (this.actualPosition > 0.4f)
		{
			this.actualPosition = 0.4f;
		}
		else if (this.actualPosition < -this.items - 0.5f)
		{
			this.actualPosition = -this.items - 0.5f;
		}
		this.startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;
		this.SortGuns();
	}

	public void OnTouchUp1(int GunNum, bool Lock)
	{
		if (Time.time - this.time < 0.4f)
		{
			// On a release within 0.4 seconds, the last frame's movement becomes the fling speed,
			// because startPosition was refreshed by the last drag.
			this.kick = -(this.startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f);
		}
		if (Mathf.Abs(this.kick) < 0.01f)
		{
			this.kick = 0f;
			base.StartCoroutine("SetAtNearest");
		}
		// A release under 0.2 seconds with almost no movement counts as a tap on GunNum.
		if (Time.time - this.time < 0.2f && Mathf.Abs(this.kick) < 0.08001f)
		{
			this.kick = 0f;
			base.StartCoroutine("SetAtNearest");
			this.Click(GunNum, Lock);
		}
		this.onTouch = false;
	}

	/// <summary>
	/// Moves 0.08 rows per frame toward the nearest whole row within 0..-items, restarting itself
	/// each frame, and rounds once it is within 0.05. From 0.3 it goes 0.22, 0.14, 0.06, -0.02,
	/// then rounds to 0.
	/// </summary>
	public IEnumerator SetAtNearest()
	{
		if (this.actualPosition - Mathf.RoundToInt(Mathf.Clamp(this.actualPosition, -this.items, 0f)) > 0.05)
		{
			this.actualPosition -= 0.08f;
			yield return null;
			base.StartCoroutine("SetAtNearest");
		}
		else if (this.actualPosition - Mathf.RoundToInt(Mathf.Clamp(this.actualPosition, -this.items, 0f)) < -0.05)
		{
			this.actualPosition += 0.08f;
			yield return null;
			base.StartCoroutine("SetAtNearest");
		}
		else
		{
			this.kick = 0f;
			this.actualPosition = Mathf.RoundToInt(this.actualPosition);
		}
		this.SortGuns();
		yield break;
	}

	/// <summary>
	/// An unlocked gun is equipped only when it differs from the one in the focused slot. A locked
	/// gun opens the weapon pane at that gun.
	/// </summary>
	public void Click(int GunNum, bool Lock)
	{
		if (!Lock)
		{
			if (this.missionArmory.weaponFocus == WeaponEnum.Secondary)
			{
				this.equippedGun = GunData.GetSecondaryWeapon();
				if (GunNum != this.equippedGun)
				{
					this.GunChoosen(GunNum);
				}
			}
			else
			{
				this.equippedGun = GunData.GetPrimaryWeapon();
				if (GunNum != this.equippedGun)
				{
					this.GunChoosen(GunNum);
				}
			}
			return;
		}
		MenuController.instance.ShowWeaponPane();
		WeaponController.instance.GoToWeapon(GunNum);
	}

	public MissionArmory missionArmory;

	/// <summary>
	/// The 1-based row to scroll to on Show, since MoveToFocus targets actualPosition -(Focus - 1).
	/// </summary>
	public static int Focus = 1;

	public GameObject GunPrefab;

	public GunChoosenStamp[] Guns;

	public ButtonAnim[] GunsButton;

	public static GunSelect instance;

	/// <summary>
	/// Fling speed in rows per frame.
	/// </summary>
	private float kick;

	private float startPosition;

	private int OldActualPosition;

	private float time;

	private bool onTouch;

	private int equippedGun;
}
