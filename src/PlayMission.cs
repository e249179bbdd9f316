/*
 * Handles a click on the play-mission control: when play is allowed, it updates tutorial state and
 * then starts the mission through the assigned armory.
 */
using UnityEngine;

public class PlayMission : MonoBehaviour, IClickable {

    public MissionArmory missionarmory;

    public float Clicked()
    {
        if (MenuController.CanPlayMission)
        {
            if (MenuController.IsTutorial)
            {
                // With this switch on, tutorial completion is saved immediately; otherwise the
                // tutorial jumps to page 21.
                if (KillSwitchManager.tutorial)
                {
                    PlayerPrefs.SetInt("TutorialDone", 1);
                    PlayerPrefs.Save();

                    MenuController.IsTutorial = false;
                }
                else
                {
                    MenuController.tutorialPage = 21;
                }
            }

            missionarmory.PlayMission();
        }
        return 0;
    }
}
