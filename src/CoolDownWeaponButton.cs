/*
 * Button that cools the focused weapon through WeaponController. It pulses its own scale while
 * that weapon is at least half overheated, and UpdateCoolDown must be called to re-check the
 * level.
 */
using UnityEngine;

public class CoolDownWeaponButton : MonoBehaviour, IClickable
{

    public WeaponController weaponController;

    bool pulse = false;

    public float Clicked()
    {
        weaponController.CoolDownWeapon();
        return 0;
    }

    public void UpdateCoolDown()
    {
        // Multiplying by 1f forces float division. For example, 3 of 5 gives 0.6, which starts the
        // pulse.
        if (((1f * GunData.GetGunOVERHEATED(WeaponController.IDFocus)) / GunData.GetGunOVERHEAT(WeaponController.IDFocus, 0)) >= 0.5f)
        {
            StartPulse();
        }
        else
        {
            StopPulse();
        }
    }

    private void StartPulse()
    {
        pulse = true;
        PulseIn();
    }

    private void StopPulse()
    {
        pulse = false;
    }

    /// <summary>
    /// PulseIn and PulseOut call each other through iTween's oncomplete. Once pulse is false, the
    /// loop ends after the next return to normal scale.
    /// </summary>
    private void PulseIn()
    {
        if (pulse)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
        }
    }

    private void PulseOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
    }

}
