/*
 * Lazy generic singleton for MonoBehaviours. The first read of Instance finds an existing T in the
 * scene or creates a new GameObject carrying T, then caches it.
 */
using UnityEngine;
abstract public class MMOSingleton<T> : MonoBehaviour where T : MMOSingleton<T>
{
	/// <summary>
	/// Unity's overloaded == treats a destroyed object as null, so the next read after a scene
	/// unload searches or creates again.
	/// </summary>
	protected static T _instance = null;
    public static readonly System.Object SyncObject = new System.Object();

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (SyncObject)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject("(singleton)" + typeof(T)).AddComponent<T>();
                        if (_instance == null)
                        {
                            Debug.LogErrorFormat("SingletonOfMono<{0}> 添加错误！", typeof(T));
                        }
                    }
                }
            }
            return _instance;
        }
    }
}
