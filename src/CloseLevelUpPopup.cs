/*
 * Button that closes the level-up panel through LevelUP's Close.
 */
using UnityEngine;

public class CloseLevelUpPopup : MonoBehaviour, IClickable
{
    public LevelUP levelUP;

    public float Clicked()
    {
        levelUP.Close();
        return 0;
    }
}
