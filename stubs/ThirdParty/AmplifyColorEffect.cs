// Stands in for AmplifyColorEffect (Amplify Color): the camera colour-grading effect, state only.
using UnityEngine;

/// <summary>Colour grading by a lookup texture, blended by an amount; holds state only.</summary>
public class AmplifyColorEffect : MonoBehaviour
{
	public Texture LutTexture;
	public float BlendAmount;
}
