/*
 * Levels holds one level's reward data. LevelUP is a panel whose ChcekIt runs a one-shot callback
 * before hiding the panel, while Close only hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class Levels
{
    public Sprite BoostSprite;
    public BoostEnum boostEnum;
    public int BoostAmount;
    public Sprite FirstSprite;
    public Sprite SecondSprite;
    /// <summary>
    /// Defaults for a new entry: 2 gold and 500 silver.
    /// </summary>
    public int Gold = 2;
    public int Silver = 500;
}

public class LevelUP : MonoBehaviour
{
    public TextMesh SilverReward;
    public TextMesh GoldReward;
    public GameObject BoostRewardObj;
    public TextMesh BoostAmount;
    public SpriteRenderer BoostSptiteplaceHolder;
    public GameObject UnlockItems;
    public GameObject FirstUnlockItems;
    public GameObject SecondUnlockItems;
    public SpriteRenderer FirstItemUnlockedSprite;
    public SpriteRenderer SecondItemUnlockedSprite;
    public Action ChcekItButton;

    public void ChcekIt()
    {
        if (ChcekItButton != null)
        {
            ChcekItButton();
            // Cleared after it runs, so each assigned callback fires at most once.
            ChcekItButton = null;
        }

        gameObject.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
