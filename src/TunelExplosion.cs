/*
 * StartOutro turns on the camera-shake object and its animator. After 2 seconds it starts the fire
 * and smoke particles and swaps the large stone object for the small one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TunelExplosion : MonoBehaviour {
    public GameObject BigStones;
    public GameObject SmallStones;
    public ParticleSystem Fire;
    public ParticleSystem Smoke;
    public Animator CameraShake;
    public void StartOutro()
    {
        StartCoroutine(TunellExplosion());
    }

    IEnumerator TunellExplosion()
    {
        CameraShake.gameObject.SetActive(true);
        CameraShake.enabled = true;
        yield return new WaitForSeconds(2f);
        Fire.Play();
        Smoke.Play();
        BigStones.SetActive(false);
        SmallStones.SetActive(true);
        yield return null;
    }
}
