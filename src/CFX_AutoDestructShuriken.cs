/*
 * Polls every half second, after a first half-second wait, until the particle system and its
 * children have finished, then deactivates or destroys the object depending on OnlyDeactivate.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        do
        {
            yield return new WaitForSeconds(0.5f);
        }
        while (GetComponent<ParticleSystem>().IsAlive(true));

        if (OnlyDeactivate)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
