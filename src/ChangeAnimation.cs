/*
 * On start, plays the Animator state called name, if an Animator is attached.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour
{
    Animator anim;
    public string name;

    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        if(anim != null)
        {
            anim.Play(name);
        }
    }  
}
