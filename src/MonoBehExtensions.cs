/*
 * Adds MonoBehaviour extension overloads that take a delegate instead of a method name for Invoke,
 * InvokeRepeating and starting or stopping coroutines. Each overload reads the delegate's method
 * name and passes that string to Unity's name-based call. Because only the name is used, whatever
 * method of that name exists on the MonoBehaviour the extension is called on is the one that runs,
 * regardless of which object the delegate was bound to. The Re- variants first cancel pending
 * calls, or stop coroutines started under the same name, before scheduling again.
 */
using System.Collections;
using UnityEngine;

public static class MonoBehExtensions
{
    #region Invoke
    public delegate void Task();
    public static void Invoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        monoBeh.Invoke(task.Method.Name, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        string funcName = task.Method.Name;
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
    {
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void CancelInvoke(this MonoBehaviour monoBeh, Task task)
    {
        monoBeh.CancelInvoke(task.Method.Name);
    }

    public static void InvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        monoBeh.InvokeRepeating(task.Method.Name, delay, rate);
    }

    public static void ReinvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        string funcName = task.Method.Name;
        monoBeh.CancelInvoke(funcName);
        monoBeh.InvokeRepeating(funcName, delay, rate);
    }
    #endregion

    #region StartCoroutine
    public delegate IEnumerator CoroutineTask();
    public static Coroutine StartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        // This overload passes no argument, which matches CoroutineTask taking none. StopCoroutine
        // by name can stop a coroutine only if it was started by name as it is here.
        return monoBeh.StartCoroutine(task.Method.Name);
    }

    public static void StopCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
    {
        monoBeh.StopCoroutine(coroName);
        return monoBeh.StartCoroutine(coroName);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
        return monoBeh.StartCoroutine(task.Method.Name);
    }
    #endregion
}
