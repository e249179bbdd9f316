// Stands in for WFX_Demo (War FX demo scene script by JMO): spawns the selected effect.
using UnityEngine;

/// <summary>The War FX demo controller; art is blank here, so an effect is an empty object.</summary>
public class WFX_Demo : MonoBehaviour
{
	/// <summary>A new effect object for the caller to place.</summary>
	public GameObject spawnParticle()
	{
		return new GameObject("WFX particle");
	}
}
