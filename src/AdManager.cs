/*
 * Creates one child GameObject holding a UnionSDK for each reward ad slot id, loads each slot's ad
 * with a DefaultAdHandle, and hooks ShowReward to the DelegateMgr playRewardAD delegate. GetUnion
 * caches child objects per id in cacheDict, so loading and showing the same id reach the same
 * component.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MMOSingleton<AdManager>
{
    Dictionary<string, UnionSDK> cacheUnionDict = new Dictionary<string, UnionSDK>();
    private Dictionary<string, GameObject> cacheDict = new Dictionary<string, GameObject>();
    private void Start()
    {
        InitAllAd();
        Singleton<DelegateMgr>.Instance.playRewardAD += ShowReward;
    }
    private void InitAllAd()
    {
        LoadReward(SdkConstDefine.UNION_REWARD_FIXGYRO);
        LoadReward(SdkConstDefine.UNION_REWARD_GETBOX);
        LoadReward(SdkConstDefine.UNION_REWARD_OPENBOX);
        LoadReward(SdkConstDefine.UNION_REWARD_UPDATESHOP);
        LoadReward(SdkConstDefine.UNION_REWARD_GETLIFE);
        LoadReward(SdkConstDefine.UNION_REWARD_GETSTONE);
    }
    public void LoadReward(string adID)
    {
        UnionSDK union = GetUnion(adID);
        union.LoadRewardAd(adID, new DefaultAdHandle(adID));
    }
    public void ShowReward(string adID)
    {
        UnionSDK union = GetUnion(adID);
        // ShowRewardAd takes no id, so it shows whatever ad this id's own component loaded in
        // LoadReward.
        union.ShowRewardAd();
    }
    public UnionSDK GetUnion(string adID)
    {
        if (cacheDict.ContainsKey(adID))
        {
            GameObject obj = cacheDict[adID];
            // A destroyed GameObject compares equal to null in Unity, so a stale entry is dropped
            // and rebuilt below.
            if (obj != null)
            {
                return obj.GetComponent<UnionSDK>();
            }
            cacheDict.Remove(adID);
        }

        GameObject go = new GameObject("UnionAd_" + adID);
        go.transform.SetParent(transform);
        UnionSDK union = go.AddComponent<UnionSDK>();
        cacheDict[adID] = go;

        return union;
    }

    private void OnDestroy()
    {
        cacheDict.Clear();
    }
}
