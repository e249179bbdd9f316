using UnityEngine;

public class CloseLoader : MonoBehaviour, IClickable
{
    public Loader loader; 
        
    /// <summary>
    /// Closing is left to Loader. Returning 0 keeps taps unlocked.
    /// </summary>
    public float Clicked()
    {
        loader.CloseLoader();
        return 0;
    }
}
