/*
 * Loads scenes asynchronously through a plain singleton; because SceneMgr is not a component,
 * Update runs only when other code calls it each frame. ChangeScene with a new name clears the
 * object pools, starts LoadSceneAsync and returns true, while the current name returns false and
 * starts nothing. During the load Update reports progress through sceneLoadingUpdate; once done it
 * unloads unused assets, drops the operation and invokes the stored callback with the scene name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMgr : Singleton<SceneMgr>
{
    public void Update()
    {

        // With no load pending, Update does nothing.
        if (asyncOperation != null)
        {
            if (!asyncOperation.isDone)
            {
                if (sceneLoadingUpdate != null)
                    sceneLoadingUpdate.Invoke(asyncOperation.progress);
            }
            else
            {
                Resources.UnloadUnusedAssets();
                asyncOperation = null;
                // The operation is cleared first, so the callback fires once per finished load.
                mAction?.Invoke(curSceneName);
            }
        }

    }

    /// <summary>
    /// 当前场景名
    /// </summary>
    private string curSceneName = "";
    /// <summary>
    /// 切换场景，有异步和非异步两种方式
    /// </summary>
    /// <param name="sceneName">场景名称</param>
    /// <returns></returns>
    public bool ChangeScene(string sceneName, Action<string> action = null)
    {
        var isSwitch = false;
        // The callback is stored even when no load starts; it then fires only if an earlier load
        // is still pending.
        mAction = action;
        if (!curSceneName.Equals(sceneName))
        {
            isSwitch = true;

            Clear();
            curSceneName = sceneName;

            //真正的场景切换
            asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        }
        return isSwitch;
    }

    //清除缓存，防止显示上一次加载场景闪屏
    private void Clear()
    {
        asyncOperation = null;
        // PoolMgr.Instance creates the pool manager if it does not exist yet.
        PoolMgr.Instance.Clear();
    }

    /// <summary>
    /// 异步进度
    /// </summary>
    public AsyncOperation asyncOperation;

    //进度回调
    public SceneLoadingUpdate sceneLoadingUpdate;
    private Action<string> mAction;

    public delegate void SceneLoadingUpdate(float percent);
}
