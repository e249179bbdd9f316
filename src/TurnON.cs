using UnityEngine;

public class TurnON : MonoBehaviour {
    public float Time;
    // Use this for initialization
    void Start ()
	{
	    // Deactivating the object doesn't cancel Invoke, so TurnOn still runs after Time seconds.
	    gameObject.SetActive(false);
	    Invoke("TurnOn", Time);
	}

    void TurnOn()
    {
        gameObject.SetActive(true);
    }
}
