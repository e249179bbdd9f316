/*
 * When clicked, fills the shared FacebookUnity name, description and caption with share text, then
 * posts through the static Post delegate if SharePopup allows sharing. Message keeps a string in
 * PlayerPrefs.
 */
using System;
using UnityEngine;


/// <summary>
/// Implements Twitter posting.
/// </summary>
public class TwitterUnity : MonoBehaviour,IClickable
{
    #region Const
    public GameController gameController;
    /// <summary>
    /// The lambda reads FacebookUnity.Description when invoked, not when created, so it posts
    /// whatever Clicked last set. Replacing Post changes what both Clicked and PostMessage do.
    /// </summary>
    public static Action Post = () => SocialShare.Post("Twitter", FacebookUnity.Description);
    public static Action Posted;
	public string msg = string.Empty;
	#endregion
	#region Properties
    public static string Message
    {
        get
        {
            // Returns an empty string when nothing was saved under "Message".
            return PlayerPrefs.GetString("Message", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("Message", value);
            // Written out at once rather than waiting for the application to quit.
            PlayerPrefs.Save();
        }
    }

    #endregion
	#region Methods
    public static void PostMessage(string msg)
    {
        if (Post != null)
            Post();
    }
   
    public float Clicked()
    {
        // With no gameController there is no headshot count, so a generic invitation is used
        // instead.
        if (gameController != null)
        {
            if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
            {
                FacebookUnity.Name = "Mission " + MissionData.MissionToRun + " Done!";
                FacebookUnity.Description = "I've Shot " + gameController.Headshots + " Demons in the Head! Think You're Better? Get for Android download.example/game  #ZBFSGame";
                FacebookUnity.Caption = "Zombie: Best Free Shooter Game (Zensazo Entertainment)";
            }
            else
            {
                FacebookUnity.Name = "Finally! I've Killed Boss " + MissionData.MissionToRun + "!";
                FacebookUnity.Description = "I've Shot " + gameController.Headshots + " Demons in the Head! Think you're better? download.example/game";
                FacebookUnity.Caption = "Zombie: Best Free Shooter Game (Zensazo Entertainment)";
            }
        }
        else
        {
            FacebookUnity.Name = "Time for Relax!";
            FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here! download.example/game";
            FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
        }
        // The texts are set even when sharing is not allowed, but nothing is posted then.
        if (SharePopup.canShare && Post != null)
            Post.Invoke();
        return 0;
    }

    #endregion
}
