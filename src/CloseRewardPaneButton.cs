using UnityEngine;

public class CloseRewardPaneButton : MonoBehaviour, IClickable
{
    public MenuController menucontroller;    
        
    public float Clicked()
    {
        // Ignored while the loader still exists. During the tutorial it sets the page to 1 first.
        if(NewLoader.instance != null)
            return 0;
        if(MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 1;
        }
        menucontroller.HideCurrent();        
        return 0;
    }
}
