/*
 * Runs delayed callbacks from code that is not a MonoBehaviour. A static constructor creates a
 * persistent GameObject with an empty MonoBehaviour that hosts the coroutines. WaitTime starts a
 * coroutine that waits the given seconds and then invokes the callback. CancelWait stops it and
 * sets the caller's handle to null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public class WaitTimeManager
{
    private class TaskBehaviour : MonoBehaviour
    {

    }

    private static TaskBehaviour m_Task;

    static WaitTimeManager()
    {
        var taskObj = new GameObject("WaitTimeManager");
        // DontDestroyOnLoad keeps pending waits alive across scene changes.
        MonoBehaviour.DontDestroyOnLoad(taskObj);
        m_Task = taskObj.AddComponent<TaskBehaviour>();
    }

    #region Interface
    public static Coroutine WaitTime(float time, UnityAction callback)
    {
        return m_Task.StartCoroutine(Coroutine(time, callback));
    }

    private static IEnumerator Coroutine(float time, UnityAction callback)
    {
        // WaitForSeconds uses scaled time, so a time scale of 0 holds the callback back.
        yield return new WaitForSeconds(time);
        if (callback != null)
            callback();
    }

    /// <summary>
    /// The ref parameter sets the caller's variable to null, so a second cancel on the same handle
    /// does nothing.
    /// </summary>
    public static void CancelWait(ref Coroutine coroutine)
    {
        if (coroutine != null)
        {
            m_Task.StopCoroutine(coroutine);
            coroutine = null;
        }
    }
    #endregion
}
