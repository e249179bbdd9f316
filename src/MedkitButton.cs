/*
 * Runs the HUD medkit button. Use heals the player and HealMerc heals the hired mercenary when
 * medkits remain; otherwise both open the buy-item panel and freeze time outside the tutorial. The
 * count label is refreshed after use and through UpdateMedkit or MedkitUpdateAmount, while PulseIn
 * and PulseOut keep the icon pulsing. Clicked does nothing and returns 0.
 */
using UnityEngine;

public class MedkitButton : MonoBehaviour, IClickable
{
    public GameController gameController;

    public TextMesh Amount;
    public GameObject MedkitIco;
    public BuyItemHUDController buyItemHUDController;
    public AudioSource Auido;

    public AudioSource[] CharacterSounds;
    /// <summary>
    /// Static, so one value is shared by every instance; Start sets it to the tutorial flag.
    /// </summary>
    public static bool locked;


    void Start()
    {

        locked = MenuController.IsTutorial;
        Amount.text = "x" + Global.Medkit.ToString();
        PulseIn();
    }

    public void UpdateMedkit()
    {
        if (Amount != null)
        {
            Amount.text = "x" + Global.Medkit.ToString();
        }
    }


    public float Clicked()
    {
        return 0;
    }

    public float Use()
    {
        // Nothing happens unless the wave manager is active and time is running, so a press while
        // time is frozen is ignored.
        if (gameController.wavemanager.gameObject.activeSelf && Time.timeScale > 0)
        {
            // The else branch is reached with no medkits or while locked, and the buy panel opens
            // only outside the tutorial.
            if (Global.Medkit > 0 && !locked)
            {
                // No medkit is used when the player's HP is already at its maximum.
                if (gameController.playercontroller.HP != gameController.playercontroller.HPMAX)
                {
                    gameController.playercontroller.MedKit();
                    Auido.Play();

                    gameController.hintsController.MedkitHintHide();

                    PlayCharacterSound();
                    Amount.text = "x" + Global.Medkit.ToString();
                    PulseIn();
                }
            }
            else if (!MenuController.IsTutorial)
            {
                buyItemHUDController.gameObject.SetActive(true);
                buyItemHUDController.UpdateAmount();
                // With timeScale at 0, the check at the top fails, so further Use calls are
                // ignored until time resumes.
                Time.timeScale = 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// Unlike Use, this skips the locked flag, the wave and time checks, and the HP check.
    /// </summary>
    public float HealMerc()
    {
        if (Global.Medkit > 0)
        {
            Auido.Play();

            gameController.MercenaryHired.Heal();
            gameController.HealMercenaryButton.SetActive(false);

            Amount.text = "x" + Global.Medkit.ToString();
            PulseIn();
        }
        else if (!MenuController.IsTutorial)
        {
            buyItemHUDController.gameObject.SetActive(true);
            buyItemHUDController.UpdateAmount();
            Time.timeScale = 0;
        }
        return 0;
    }


    public void MedkitUpdateAmount()
    {
        Amount.text = "x" + Global.Medkit.ToString();
    }

    public void PulseIn()
    {
        // Only an empty stock starts the enlarging tween, but the Invoke below schedules PulseOut
        // either way.
        if (Global.Medkit == 0)
        {
            iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one * 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", this.gameObject));
        }
       

        Invoke("PulseOut", 0.5f);
    }
    public void PulseOut()
    {
        iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", this.gameObject));
        // PulseIn and PulseOut schedule each other every 0.5 seconds, so the pulse loop keeps
        // running for as long as the object is active.
        Invoke("PulseIn", 0.5f);
    }

    public void PlayCharacterSound()
    {
        if (CharacterSounds != null && CharacterSounds.Length > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so it always yields a valid
            // index into the array.
            int randomValue = UnityEngine.Random.Range(0, CharacterSounds.Length);
            CharacterSounds[randomValue].Play();
        }
    }

}
