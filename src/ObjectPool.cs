/*
 * Pools GameObjects so they can be reused instead of destroyed and recreated. ObjectPool<T> is a
 * FIFO queue of idle objects whose GetObj returns default when empty and never constructs
 * anything, leaving creation to the caller. PoolMgr keeps one ObjectPool<GameObject> per object
 * name: GetGameObject takes an idle object filed under the prefab's name or instantiates one and
 * renames it to that name, and ReuseGameObject deactivates an object and files it under its
 * current name, so the two meet only while names match. Idle objects sit under a lazily created
 * "PoolGo" object, and Clear destroys all pools and that holder, which SceneMgr does before
 * loading a scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池
/// </summary>
/// <typeparam name="T"></typeparam>
public class ObjectPool<T> where T : new()//必须time含有无参构造子
{
    /// <summary>
    /// 容器，存储闲置对象
    /// </summary>
    private Queue<T> queue = new Queue<T>(30);

    /// <summary>
    /// 提取对象
    /// </summary>
    /// <returns></returns>
    public T GetObj()
    {
        // 容器中有闲置对象
        if (queue.Count > 0)
            return queue.Dequeue();


        // For GameObject this is null, which GetGameObject takes as the signal to instantiate.
        return default(T);
    }

    /// <summary>
    /// 存储对象
    /// </summary>
    /// <param name="obj"></param>
    public void PutObj(T obj)
    {
        // No duplicate check is made; each call adds one entry.
        queue.Enqueue(obj);
    }

    /// <summary>
    /// 清除该池中的所有对象
    /// </summary>
    public void Clear()
    {
        while (queue.Count > 0)
        {
            // Each dequeued item is destroyed through a cast to GameObject.
            UnityEngine.Object.Destroy(queue.Dequeue() as GameObject);
        }
        queue.Clear();
    }
}

/// <summary>
/// 对象池管理类
/// </summary>
public class PoolMgr : MonoSingleton<PoolMgr>
{
    /// <summary><c>gameObjDict</c>存储所有GameObject对象</summary>
    private Dictionary<string, ObjectPool<GameObject>> gameObjDict = new Dictionary<string, ObjectPool<GameObject>>(100);
    //池子放置位置
    private GameObject poolGo;

    //初始化各个对象池GameObject实例
    private GameObject PoolGo
    {
        get
        {
            // Unity's null comparison also treats a destroyed holder as null, so after
            // PoolMgr.Clear a new "PoolGo" is created on next access.
            if (poolGo == null)
            {
                poolGo = new GameObject("PoolGo");
            }
            return poolGo;
        }
    }

    #region 获得游戏物体
    /// <summary>
    /// 从池子中得到一个游戏物体对象
    /// </summary>
    /// <param name="prefab">当前的克隆体游戏物体</param>
    /// <param name="pos">游戏物体的位置，默认为<c>Vector3.zero</c>位置</param>
    /// <param name="parent">游戏物体的父对象</param>
    public GameObject GetGameObject(GameObject prefab, Vector3 pos = new Vector3(), Transform parent = null)
    {
        // A null prefab yields null and no pool entry is touched.
        if (prefab == null)
        {
            return null;
        }

        GameObject gameObj = null;

        //判断池中是否有对应的池子，再判断该池子是否有对应的闲置克隆体游戏物体
        if (gameObjDict.ContainsKey(prefab.name))
            gameObj = gameObjDict[prefab.name].GetObj();

        // Either no pool exists for this name or it is empty; the new copy is renamed to the
        // prefab's name, dropping the "(Clone)" suffix, so recycling files it under the same key.
        if (gameObj == null)
        {
            // //池子中没有对应的池子,就实例化游戏物体，取出来使用
            gameObj = GameObject.Instantiate(prefab);
            gameObj.name = prefab.name;
        }
        if (parent != null)
        {
            // With worldPositionStays false, pos below is a position relative to the chosen
            // parent.
            gameObj.transform.SetParent(parent, false);
        }
        else
        {
            gameObj.transform.SetParent(PoolGo.transform, false);
        }
        gameObj.transform.localPosition = pos;
        // Pooled objects are stored inactive, so every fetch reactivates them.
        gameObj.SetActive(true);

        return gameObj;
    }

    #endregion

    #region 回收
    public void ReuseGameObject(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        //直接将该物体设置为闲置
        ObjectPool<GameObject> pool = GetGameObjectPool(obj.name);
        if (pool == null)
        {
            pool = new ObjectPool<GameObject>();
            gameObjDict.Add(obj.name, pool);
        }
        //将对象设置为非激活
        obj.SetActive(false);
        // Parking under the holder keeps idle objects out of the UI or scene parent they were used
        // in.
        obj.transform.SetParent(PoolGo.transform, false);

        pool.PutObj(obj);
    }

    private ObjectPool<GameObject> GetGameObjectPool(string key)
    {
        if (gameObjDict.ContainsKey(key))
        {
            return gameObjDict[key];
        }
        return null;
    }
    #endregion

    #region 其他
    /// <summary>清除所有池，场景切换时调用</summary>
    public void Clear()
    {
        foreach (var pool in gameObjDict)
        {
            pool.Value.Clear();
        }
        gameObjDict.Clear();

        // Uses the backing field so no new holder is created just to be destroyed.
        GameObject.Destroy(poolGo);
    }

    /// <summary>清除该池</summary>
    public void ClearPool(string pName)
    {
        if (string.IsNullOrEmpty(pName))
        {
            return;
        }
        if (gameObjDict.ContainsKey(pName))
        {
            // The pool is emptied but its dictionary entry stays for later recycling.
            gameObjDict[pName].Clear();
        }
    }
    #endregion
}
