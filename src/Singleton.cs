/*
 * Lazy singleton for plain classes: the first Instance access constructs T with new(), and
 * ReleaseInstance drops the reference so the next access constructs a fresh one. Static fields are
 * separate for each T, and subclass constructors run on that first access.
 */
using UnityEngine;

public abstract class Singleton<T> where T : new()
{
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
                CreateInstance();
            return sInstance;
        }
    }
    /// <summary>
    /// 创建单例方法
    /// </summary>
    private static void CreateInstance()
    {
        if (IsCreate) return;
        IsCreate = true;

        sInstance = new T();
    }
    /// <summary>
    /// 释放单例方法
    /// </summary>
    public static void ReleaseInstance()
    {
        sInstance = default(T);
        IsCreate = false;
    }
}
