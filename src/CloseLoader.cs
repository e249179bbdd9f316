using UnityEngine;

public class CloseLoader : MonoBehaviour, IClickable
{
    public NewLoader loader; 
        
    /// <summary>
    /// NewLoader hides its privacy marker, which ends its wait. Returning 0 keeps taps unlocked.
    /// </summary>
    public float Clicked()
    {
        loader.CloseLoader();
        return 0;
    }
}
