/*
 * Explosion switches the visuals by turning the TnT object on and the two other assigned objects
 * off.
 */
using UnityEngine;

public class KamikazeController : MonoBehaviour
{
    public GameObject TnT;
    public GameObject off1;
    public GameObject off2;

    public void Explosion()
    {
        TnT.SetActive(true);
        off1.SetActive(false);
        off2.SetActive(false);
    }
}
