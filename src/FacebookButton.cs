/*
 * Fills the FacebookUnity share text and then posts it. The text reports mission results when a
 * GameController is attached and is a general invite when none is; in KillBoss mode it uses a
 * boss-kill headline. Post sends the story only while SharePopup.canShare is set. Both
 * ShareSucceeded handlers forward to SharePopup.OnShareComplete.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour, IClickable {
	public GameController gameController;
	
	public float Clicked()
	{
		// With no GameController there are no headshots to report, so the generic text is used.
		if(gameController != null)
		{
			if(MissionData.GameModeToRun != GameModeEnum.KillBoss)
			{
				FacebookUnity.Name = "Mission " + MissionData.MissionToRun.ToString() + " Done!";
				FacebookUnity.Description = "I've Shot " + gameController.Headshots.ToString() + " Demons in the Head! Think you're better? share.example/zombie";
				FacebookUnity.Caption = "Zombie: Best Free Shooter Game (Zensazo Entertainment)";
			}
			else
			{
				FacebookUnity.Name = "Finally! I've Killed Boss " + MissionData.MissionToRun.ToString() + "!";
				FacebookUnity.Description = "I've Shot " + gameController.Headshots.ToString() + " Demons in the Head! Think you're better? share.example/zombie";
				FacebookUnity.Caption = "Zombie: Best Free Shooter Game (Zensazo Entertainment)";
			}
		}
		else
		{
			FacebookUnity.Name = "Time for Relax!";
			FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here! share.example/zombie";
			FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
		}
		
		Post();
		
		return 0f;
	}
	
	public void Post()
	{
		if (SharePopup.canShare)
		{
			// Saves FromGame as true in PlayerPrefs before invoking the story post.
			FacebookUnity.FromGame = true;
			if (FacebookUnity.PostStory != null) FacebookUnity.PostStory();
		}
	}
	
	public void CompletionHandler(string msg, object obj)
	{
		
	}
	void ShareSucceeded(string msg)
	{
		// Both overloads act the same; the payload they receive is ignored.
		if (SharePopup.OnShareComplete != null) SharePopup.OnShareComplete();
	}
	
	void ShareSucceeded(System.Collections.Generic.Dictionary<string, object> dis)
    {
        if (SharePopup.OnShareComplete != null) SharePopup.OnShareComplete();
    }
}
