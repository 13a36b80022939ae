/*
 * On Awake, turns all Unity logging on or off from AccountData.openDebugIs.
 */
using UnityEngine;

public class MyDebugManager : MonoBehaviour
{
    private void Awake()
    {
        Debug.unityLogger.logEnabled = AccountData.openDebugIs;
    }
}
