/*
 * Sets a menu icon's sprite from its boost type, using a fixed sprites index per boost.
 */
using UnityEngine;

public class BoostItemInMenu : MonoBehaviour
{
    public SpriteRenderer boost;
    public BoostEnum BoostEnum;
    public Sprite[] sprites;

    public void Init()
    {
        // sprites needs at least 8 entries in this order, from infinite bullets at 0 to double
        // fatal at 7; a boost not listed leaves the sprite unchanged.
        switch (BoostEnum)
        {
            case BoostEnum.INFINITE_BULLETS:
                boost.sprite = sprites[0];
                break;
            case BoostEnum.NO_RELOAD:
                boost.sprite = sprites[1];
                break;
            case BoostEnum.ARMOR_PIERCING_BULLET:
                boost.sprite = sprites[2];
                break;
            case BoostEnum.POWER_UP:
                boost.sprite = sprites[3];
                break;
            case BoostEnum.FIRE_RATE_UP:
                boost.sprite = sprites[4];
                break;
            case BoostEnum.DOUBLE_CASH:
                boost.sprite = sprites[5];
                break;
            case BoostEnum.DOUBLE_EXPERIENCE:
                boost.sprite = sprites[6];
                break;
            case BoostEnum.DOUBLE_FATAL:
                boost.sprite = sprites[7];
                break;
        }
    }
}
