/*
 * On tutorial page 21 with the game unpaused, a click stores tutorialMode = 1 and moves the
 * tutorial back to page 14.
 */
using UnityEngine;

public class StartTutorialButton : MonoBehaviour, IClickable
{
    public GameController gameController;

    public float Clicked()
    {
        if (!GameController.isPause && MenuController.IsTutorial && MenuController.TutorialPage == 21 )
        {
            PlayerPrefs.SetInt("tutorialMode", 1);
            PlayerPrefs.Save();
            MenuController.TutorialPage = 14;
        }
        return 0;
    }
}
