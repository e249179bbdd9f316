/*
 * Clicking fills FacebookUnity's static share name, description and caption, clears FromGame and
 * returns 0; no call is made from here.
 */
using UnityEngine;

public class PostFacebookButton : MonoBehaviour, IClickable {
    private bool shareStarted;

    public float Clicked()
	{
		FacebookUnity.Name = "Time for Relax!";
		FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here!";
		FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
		FacebookUnity.FromGame = false;
		return 0;
	}
}
