/*
 * Base for behaviours that react to a touch press, drag and release. Each hook does nothing unless
 * overridden.
 */
using UnityEngine;

public abstract class MultiTouchable : MonoBehaviour {

    public virtual void OnTouchDown(Vector2 position) { }
    public virtual void OnTouchDrag(Vector2 position) { }
    public virtual void OnTouchUp() { }
}
