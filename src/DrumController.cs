/*
 * Builds a vertical strip of reward items for one spin wheel, picks a weighted random slot,
 * scrolls the strip to it and pays out that slot's reward. Init must run first: it fills Items
 * from SlotsData and sets Count, which GoToItem's index math and CorrectPos's position reset both
 * depend on. Spin gets a slot ID from RandItem and hands it to GoToItem, which blocks further
 * spins and starts an iTween move. When the move completes, iTween calls CorrectPos, which shifts
 * the strip back by two runs, pulses and grants the Reward that GoToItem chose, then unblocks
 * spinning.
 */
using UnityEngine;

public class DrumController : MonoBehaviour
{
	public SlotController slotController;
	public UpperBarcontroller upperBarcontroller;

	public GameObject RewardItemPrefab;

	/// <summary>
	/// Wheel number compared with SlotsData.GetSlotSPINWHEEL to choose which slots this drum shows
	/// and can roll.
	/// </summary>
	public int Weel;

	public GameObject SpinFade;

	public RewardItem[] Items;
	/// <summary>
	/// Set by GoToItem and read by CorrectPos; it is never cleared, so it keeps the previous spin's
	/// entry if a later search finds no match.
	/// </summary>
	private RewardItem Reward;
	
	/// <summary>
	/// True from GoToItem until CorrectPos runs; Spin and CanSpin both check it.
	/// </summary>
	public bool spinBlocked;
	
	/// <summary>
	/// Number of slots on this wheel as read in Init; GoToItem treats one run of Items as this many
	/// entries.
	/// </summary>
	private int Count;
	
	public AudioSource spinSound;

	/// <summary>
	/// Slot ID from the most recent roll in Spin.
	/// </summary>
	public int item;
	
	private void Start()
	{
		Init ();
	}
	
	public void Init ()
	{
		// Starts the fade overlay fully transparent; GoToItem fades it in and back out during each
		// spin.
		SpinFade.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0f);
		Count = SlotsData.GetSlotsCountOnSPINWHEEL(Weel);
		// One lone item comes first, then four full runs of the wheel's slots, then one closing
		// item. That gives Count * 4 + 2 entries, and GoToItem's 2 * Count offset relies on this
		// layout.
		Items = new RewardItem[Count * 4 + 2];
		int itemIndex = 0;
		// Scans from the highest slot index down and stops at the first match, so entry 0 is the
		// wheel's last slot, placed below the first run; index 0 is included in this scan.
		for (int i = SlotsData.GetSlotsCount () - 1; i >= 0; i--)
		{ 
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{
				// Entries stack 200 units apart from -400, so entry 0 sits at y -400 and entry 3
				// at y 200.
				Vector3 position = new Vector3 (0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				// Reparents the separator to the drum, making it a sibling of its item on the
				// strip.
				Items [itemIndex].Separator.transform.parent = base.transform;
				// A quantity of -1 is shown with the infinity marker instead of a number.
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				// On wheel 3, grenade and medkit icons are reset to unit scale.
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
				break;
			}
		}
		// This loop and the next three each add one full run. Slot 0 is never scanned, here or in
		// RandItem.
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel) 
			{
				Vector3 position = new Vector3 (0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				Items [itemIndex].Separator.transform.parent = base.transform;
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
			}
		}
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel) 
			{   
				Vector3 position = new Vector3(0.0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				Items [itemIndex].Separator.transform.parent = base.transform;
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
			}
		}
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel) 
			{   
				Vector3 position = new Vector3(0.0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				Items [itemIndex].Separator.transform.parent = base.transform;
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
			}
		}
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel) 
			{
				Vector3 position = new Vector3(0.0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				Items [itemIndex].Separator.transform.parent = base.transform;
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
			}
		}
		// The closing item repeats the first slot of a run.
		for (int i = 1; i < SlotsData.GetSlotsCount (); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel) 
			{
				Vector3 position = new Vector3(0.0f, -400 + 200 * itemIndex, 1);
				GameObject reward = Instantiate (RewardItemPrefab, base.transform.position, base.transform.rotation);
				reward.transform.parent = base.transform;
				reward.transform.localPosition = position;
				Items [itemIndex] = reward.GetComponent<RewardItem> ();
				Items[itemIndex].ID = i;
				Items [itemIndex].Separator.transform.parent = base.transform;
				Items [itemIndex].Amount.text = SlotsData.GetSlotQUANTITY (i).ToString ();
				if(Items[itemIndex].Amount.text.Equals("-1"))
				{
					Items[itemIndex].Amount.gameObject.SetActive(false);
					Items[itemIndex].Infini.SetActive(true);
				}
				if(Weel == 3)
				{
					if(SlotsData.GetSlotITEMENUM(i) == ItemEnum.GRANADE || SlotsData.GetSlotITEMENUM(i) == ItemEnum.MEDKIT)
					{
						Items[itemIndex].texture.gameObject.transform.localScale = Vector3.one;
					}
				}
				Items[itemIndex].texture.sprite = slotController.GetSpriteByEnum(SlotsData.GetSlotITEMENUM(i), SlotsData.GetSlotQUANTITY (i));
				itemIndex++;
				break;
			}
		}        
	}

	public void Spin()
	{
		if(!spinBlocked)
		{
			spinSound.Play();
			item = RandItem();
			GoToItem(item);
		}
	}
	
	/// <summary>
	/// Rolls rand in [0, 1] and walks this wheel's slots from index 1, subtracting each chance
	/// until one exceeds what is left. With chances 0.2, 0.5 and 0.3 and rand 0.6, the first slot
	/// leaves 0.4, and the second, at 0.5, is returned. If no slot wins, it returns the highest
	/// slot index, whichever wheel that slot is on.
	/// </summary>
	public int RandItem()
	{
		float rand = Random.Range(0f, 1f);
		
		for(int i = 1; i < SlotsData.GetSlotsCount(); i++)
		{
			if(SlotsData.GetSlotSPINWHEEL(i) == Weel)
			{
				if(SlotsData.GetSlotCHANCE(i) > rand)
				{
					return i;
				}
				else
				{
					rand -= SlotsData.GetSlotCHANCE(i);
				}
			}
		}
		
		return SlotsData.GetSlotsCount() - 1;
	}
	
	/// <summary>
	/// Looks up the entry for the rolled ID, picks the copy two runs lower as the reward, and
	/// animates the strip so the found entry lands at the drum's origin.
	/// </summary>
	public void GoToItem(int ID)
	{
		spinBlocked = true;
		Vector3 NeededPos = Vector3.zero;
		// Searching downward from the entry before the closing one finds the ID's copy in the
		// fourth run first.
		for(int i = Items.Length - 2; i >= 0; i--)
		{
			if(Items[i].ID == ID)
			{
				// Two runs lower is the copy that sits in the same visual place after CorrectPos
				// shifts the strip. With Count 5, an ID found at entry 18 (y 3200) gives Reward
				// entry 8 (y 1200).
				Reward = Items[i - 2 * Count];
				NeededPos = Items[i].gameObject.transform.localPosition;
				break;
			}
		}

		// The overlay fades in after 0.25 s and back out from 2.5 s, both within the 4 s move.
		iTween.FadeTo(SpinFade, iTween.Hash("alpha", 1f, "time", 1f, "delay", 0.25f));
		iTween.FadeTo(SpinFade, iTween.Hash("alpha", 0f, "time", 1f, "delay", 2.5f));
		// Moves the drum to y -NeededPos.y over 4 s. When the move completes, iTween calls
		// CorrectPos on this object.
		iTween.MoveTo(base.gameObject, iTween.Hash("position", new Vector3(base.gameObject.transform.localPosition.x, -NeededPos.y, 0), "time", 4f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "CorrectPos"));
	}
	
	public void CorrectPos()
	{
		if(Reward != null)
		{
			// Both tweens read the current scale when called. The undelayed one grows Reward by
			// 15% over 0.3 s, and the one delayed by 0.3 s returns it to the scale read before
			// either began.
			iTween.ScaleTo(Reward.gameObject, iTween.Hash("scale",Reward.gameObject.transform.localScale,"time",0.3f,"delay",0.3f,"easetype",iTween.EaseType.easeInOutCubic));
			iTween.ScaleTo(Reward.gameObject, iTween.Hash("scale",Reward.gameObject.transform.localScale * 1.15f,"time",0.3f,"easetype",iTween.EaseType.easeInOutCubic));
			AddReward(Reward);
		}
		// Spinning is allowed again only here, after the move has finished.
		spinBlocked = false;
		// Raises the strip by 400 * Count, which is two runs of 200 units each, so Reward takes
		// the spot the fourth-run copy held. Continuing the Count 5 example, y -3200 becomes
		// -1200, which places entry 8 (local y 1200) at the drum's origin.
		base.gameObject.transform.localPosition = new Vector3 (base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y + 400f * SlotsData.GetSlotsCountOnSPINWHEEL(Weel), 0);
	}
	
	private void AddReward(RewardItem Reward)
	{
		// Type and quantity come from SlotsData through the slot ID stored on the entry, not from
		// the entry's label text.
		ItemEnum itemid = SlotsData.GetSlotITEMENUM (Reward.ID);
		int Quantity = SlotsData.GetSlotQUANTITY (Reward.ID);

		// Item types not listed here grant nothing, but the stats bar is still refreshed below.
		switch (itemid)
		{
			case ItemEnum.CASH:
				VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), Quantity);
				break;

			case ItemEnum.GOLD:
				VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), Quantity);
				break;

			case ItemEnum.MEDKIT:
				Global.Medkit += Quantity;
				break;

			case ItemEnum.GRANADE:
				Global.Grenade += Quantity;
				break;

			// The three bullet boosts are stored with amount -1 through SetBoostAmountICloude,
			// whatever the slot's quantity. The other boosts store the slot quantity through
			// SetBoostAmount.
			case ItemEnum.INFINITE_BULLETS:
				Global.SetBoostAmountICloude (BoostEnum.INFINITE_BULLETS, -1);
				break;

			case ItemEnum.NO_RELOAD:
				Global.SetBoostAmountICloude (BoostEnum.NO_RELOAD, -1);
				break;

			case ItemEnum.ARMOR_PIERCING_BULLET:
				Global.SetBoostAmountICloude (BoostEnum.ARMOR_PIERCING_BULLET, -1);
				break;

			case ItemEnum.POWER_UP:
				Global.SetBoostAmount(BoostEnum.POWER_UP, Quantity);
				break;

			case ItemEnum.FIRE_RATE_UP:
				Global.SetBoostAmount (BoostEnum.FIRE_RATE_UP, Quantity);
				break;

			case ItemEnum.DOUBLE_CASH:
				Global.SetBoostAmount (BoostEnum.DOUBLE_CASH, Quantity);
				break;

			case ItemEnum.DOUBLE_EXPERIENCE:
				Global.SetBoostAmount (BoostEnum.DOUBLE_EXPERIENCE, Quantity);
				break;

			case ItemEnum.DOUBLE_FATAL:
				Global.SetBoostAmount (BoostEnum.DOUBLE_FATAL, Quantity);
				break;
		}

		upperBarcontroller.UpdateStats ();
	}
	
	/// <summary>
	/// Takes the same path as Spin, including the spinBlocked check.
	/// </summary>
	public void FreeSpin()
	{
		Spin();
	}
	
	public bool CanSpin ()
	{
		return !spinBlocked;
	}
}
