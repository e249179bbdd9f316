using UnityEngine;

/// <summary>
/// Floating "+N" reward label a shot crate spawns; Crate fills the text and the supply's sprite.
/// It rises for a moment and then removes itself, since nothing else destroys it.
/// </summary>
public class RewardText : MonoBehaviour
{
	public TextMesh textMesh;
	public SpriteRenderer spriteRenderer;

	private float riseSpeed = 1f;
	private float lifeTime = 1.5f;

	void Start()
	{
		Destroy(gameObject, lifeTime);
	}

	void Update()
	{
		transform.Translate(Vector3.up * riseSpeed * Time.deltaTime);
	}
}
