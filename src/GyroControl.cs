/*
 * A lazily created singleton that turns device tilt into a steering value, currentInput, in the
 * range -1 to 1. Instance spawns the component, Init records which sensors exist, and StartGyro
 * runs one polling coroutine: the gyroscope if present, otherwise a smoothed accelerometer
 * reading.
 */
using System.Collections;
using UnityEngine;

public class GyroControl : MonoBehaviour
{
    private static GyroControl instance;

    private Gyroscope gyro;
    private bool deviceHasGyro;
    private bool deviceHasAccel;

    private float lowPassFilterFactor;
    private readonly float accelerometerUpdateInterval = 1.0f / 60.0f;
    private float lowPassKernelWidthInSeconds = 0.015f;
    private Vector3 filteredAccelValue;

    public float currentInput;

    private bool logState = true;

    public static GyroControl Instance
    {
        get
        {
            if (instance == null)
            {
                Create();
            }
            
            return instance;        
        }
    }

    private static void Create()
    {
        instance = CreationHelper.SpawnScriptInstance<GyroControl>();
        instance.Init();
        instance.StartGyro();
    }

    public void Init()
    {
        // The assignment inside the condition stores the sensor check; the gyro is left disabled
        // until GetGyroState enables it.
        if (deviceHasGyro = SystemInfo.supportsGyroscope)
        {
            gyro = Input.gyro;
            gyro.updateInterval = 0.033333335f;
            gyro.enabled = false;
            
            if (logState)
                deviceHasAccel = SystemInfo.supportsAccelerometer;
        }
        else
        if (deviceHasAccel = SystemInfo.supportsAccelerometer)
        {
            // The Lerp weight used each frame is the sample interval divided by the kernel width.
            lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        }
    }

    public void StartGyro()
    {
        if (deviceHasGyro)
        {
            this.RestartCoroutine(GetGyroState);
        }
        else if (deviceHasAccel)
        {
            this.RestartCoroutine(GetAccelState);
        }
    }

    public void StopGyro()
    {
        // Stops every coroutine on this component, including whichever polling loop StartGyro
        // began.
        StopAllCoroutines();
        if (deviceHasGyro)
        {
            gyro.enabled = false;
        }
    }
    
    private IEnumerator GetGyroState()
    {
        gyro.enabled = true;

        // Until the gyro reports a non-zero gravity vector, input comes from userAcceleration;
        // once one is seen, input latches to gravity.
        bool gravity = false;

        while (true)
        {
            if(!gravity)
            {
                if (gyro.gravity.x != 0 || gyro.gravity.y != 0 || gyro.gravity.z != 0)
                {
                    gravity = true;
                }
            }
            
            if(gravity)
            {
                // Clamping to ±0.8 and dividing by 0.8 maps to -1..1: a gravity.x of 0.4 gives
                // 0.5, and any tilt past 0.8 gives ±1.
                currentInput = Mathf.Clamp(gyro.gravity.x, -0.8f, 0.8f) / 0.8f; 
            } else {
                currentInput = Mathf.Clamp(gyro.userAcceleration.x, -0.8f, 0.8f) / 0.8f; 
            }
            
            yield return null;
        }
    }

    private IEnumerator GetAccelState()
    {
        Vector3 filteredAccelValue = Input.acceleration;
        yield return null;

        while (true)
        {
            // Exponential smoothing toward the latest reading, then clamped to -1..1 without
            // further scaling.
            filteredAccelValue = Vector3.Lerp(filteredAccelValue, Input.acceleration, lowPassFilterFactor);
            currentInput = Mathf.Clamp(filteredAccelValue.x, -1.0f, 1.0f);
            yield return null;
        }
    }

}
