/*
 * Animates the camera's field of view during shots and reloads. Shot and Reload store a duration
 * and a zero-based animation index in shared fields, then start a coroutine. Each frame it offsets
 * the base FOV of 35 by a curve from CameraAnimations. At the end it restores 35.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameController gameController;
    public CameraAnim[] CameraAnimations;
    public Camera cameraLocal;
    
    int focusID;

    float _Time;
    

    Vector3 rot;

    void Start()
    {
        rot = transform.eulerAngles;
        cameraLocal = gameObject.GetComponent<Camera>();
    }
    
    public void Shot(int ID, float time)
    {
        _Time = time;
        // ID is one-based, so ID 1 selects CameraAnimations[0]. IDs must lie between 1 and the
        // array length.
        focusID = ID - 1;
        StopCoroutine("ShotCorutine");
        this.StartCoroutine(ShotCorutine);
    }

    public void Hited()
    {
    }

    IEnumerator HitedCorutine()
    {
        var direction = new Vector3(
            UnityEngine.Random.Range(-1f, 1f), 
            UnityEngine.Random.Range(-1f, 1f), 
            UnityEngine.Random.Range(-1f, 1f));
        var force = 3f;
        var duration = 0.4f;
        var time = 0.0f;
        while (time <= duration)
        {            
            time += Time.deltaTime;
            var temp = Force(time, force, duration);
            transform.Rotate(direction.x * temp, direction.y * temp, direction.z * temp);
            yield return null;
        }
        transform.eulerAngles = rot;
    }

    float Force(float time, float force, float duration)
    {
        return force * Mathf.Sin(time * 2f)*Mathf.Pow(Mathf.Clamp01(1 - time / duration), 1.2f);
    }

    //Corutine for shot change FOV
    IEnumerator ShotCorutine()
    {
        float AnimTime = 0f;
        while (_Time > AnimTime)
        {
            AnimTime += Time.deltaTime;
            // AnimTime / _Time runs from 0 towards 1, so the curve is sampled over its unit range.
            // For example, Shotvalue 10 with a curve value of 0.5 gives an FOV of 35 + 5 = 40.
            cameraLocal.fieldOfView = 35f + CameraAnimations[focusID].ShotAC.Evaluate(AnimTime / _Time) * CameraAnimations[focusID].Shotvalue;
            yield return null;
        }
        // Snaps back to the base 35 whatever value the curve ended on.
        cameraLocal.fieldOfView = 35f;
    }

    public void Reload(int ID, float time)
    {
        _Time = time;
        focusID = ID - 1;
        StopCoroutine("ShotCorutine");
        StopCoroutine("ReloadCorutine");
        this.StartCoroutine(ReloadCorutine);
    }

    IEnumerator ReloadCorutine()
    {
        float AnimTime = 0f;
        while (_Time > AnimTime)
        {
            AnimTime += Time.deltaTime;
            cameraLocal.fieldOfView = 35f + CameraAnimations[focusID].ReloadAC.Evaluate(AnimTime / _Time) * CameraAnimations[focusID].Reloadvalue;
            yield return null;
        }
        cameraLocal.fieldOfView = 35f;
    }
}

/// <summary>
/// One entry per animation ID, holding the shot and reload curves and the FOV amounts that scale
/// them.
/// </summary>
[System.Serializable]
public class CameraAnim
{
    //Name of this anim
    public string Name;
    //Curve for shot (Anim FOV)
    public AnimationCurve ShotAC;
    //Curve for reload (Anim FOV)
    public AnimationCurve ReloadAC;
    //FOV amount for shot
    public float Shotvalue;
    //FOV amount for reload
    public float Reloadvalue;

}
