/*
 * Generic base for MonoBehaviour singletons, where T is the deriving component. Instance calls
 * CreateInstance lazily: one active scene object of type T is reused, while several are all
 * destroyed and replaced by a fresh GameObject named after T; in both cases the object survives
 * scene loads. Awake covers components already placed in a scene, making the first one the
 * instance and running Init. OnDestroy, OnApplicationQuit and ReleaseInstance reset the static
 * slot so a later Instance call creates again.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    /// <summary>
    /// Static fields are separate for each closed generic type, so every T keeps its own instance
    /// and flag.
    /// </summary>
    protected static T sInstance;
    protected static bool IsCreate = false;
    /// <summary>
    /// 获取单例
    /// </summary>
    public static T Instance
    {
        get
        {
            if (!IsCreate)
            {
                CreateInstance();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Awake方法处理单例
    /// </summary>
    protected virtual void Awake()
    {
        // A later copy is neither registered nor destroyed here; it simply stays outside the
        // singleton slot.
        if (sInstance == null)
        {
            sInstance = this as T;
            IsCreate = true;
            Init();
        }

    }

    /// <summary>
    /// 真正的init方法
    /// </summary>
    protected virtual void Init()
    {

    }

    /// <summary>
    /// 重写from Unity3D.MonoBehaviour:OnDestroy().
    /// </summary>
    protected virtual void OnDestroy()
    {
        // Only the live instance clears the slot, so Instance will search or create again; a
        // destroyed duplicate leaves it alone.
        if (sInstance == this)
        {
            sInstance = null;
            IsCreate = false;
        }
    }

    /// <summary>
    /// 重写from Unity3D.MonoBehaviour:OnApplicationQuit().
    /// </summary>
    private void OnApplicationQuit()
    {
        sInstance = null;
        IsCreate = false;
    }


    /// <summary>
    /// 创建单例方法
    /// </summary>
    public static void CreateInstance()
    {
        if (IsCreate) return;

        // The flag is set before searching so a nested Instance call during creation does not
        // start a second creation.
        IsCreate = true;

        // FindObjectsOfType returns active objects only, so an inactive copy in the scene is not
        // found.
        T[] ts = FindObjectsOfType(typeof(T)) as T[];

        if (ts.Length != 0)
        {

            if (ts.Length == 1)
            {
                sInstance = ts[0];
                sInstance.gameObject.name = typeof(T).Name;
                DontDestroyOnLoad(sInstance.gameObject);
                return;
            }
            else
            {
                // With more than one copy, none is kept; all are destroyed and a new object is
                // built below.
                foreach (T t in ts)
                {
                    Destroy(t.gameObject);
                }
            }
        }
        // Adding T through the GameObject constructor runs T's Awake at once, which sets sInstance
        // and calls Init before this line stores the same component.
        sInstance = new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();
        DontDestroyOnLoad(sInstance.gameObject);
    }
    /// <summary>
    /// 释放单例方法
    /// </summary>
    public static void ReleaseInstance()
    {
        if (sInstance != null)
        {
            Destroy(sInstance.gameObject);
            sInstance = null;
            IsCreate = false;
        }
    }

}
