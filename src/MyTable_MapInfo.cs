/*
 * Static per-map settings for maps 0 to 2, plus Chinese and English achievement descriptions in
 * which "_" marks where a number goes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




public class MyTable_MapInfo
{
    //地图基础信息，对应lv.txt
    public static Dictionary<int, Data> mapInfo = new Dictionary<int, Data>()
    {
        { 0,new Data(300f,60,3)},
        { 1,new Data(600f,120,5)},
        { 2,new Data(900f,180,7)},
    };

    //地图达成成就的具体描述信息
    public static Dictionary<int, string> mapAchieveInfo_Ch = new Dictionary<int, string>()
    {
        {0,"一次性通过"},
        {1,"连击次数至少 _ 次"},
        {2,"剩余时间至少 _ 分钟"},
    };
    /// <summary>
    /// Uses the same keys 0 to 2 as the Chinese table, so one id selects one achievement in either
    /// language.
    /// </summary>
    public static Dictionary<int, string> mapAchieveInfo_En = new Dictionary<int, string>()
    {
        {0,"One pass"},
        {1,"At least a couple of hits _ times"},
        {2,"Remaining time at least _ minutes"},
    };

    /// <summary>
    /// Map 1, for example, holds gameTime 600, surplusTime 120 and doubleHitTimes 5; each later map
    /// adds 300, 60 and 2 to these.
    /// </summary>
    public struct Data
    {
        public float gameTime;
        public float surplusTime;
        public int doubleHitTimes;

        public Data(float _gameTime, float _surplusTime, int _doubleHitTimes)
        {
            gameTime = _gameTime;
            surplusTime = _surplusTime;
            doubleHitTimes = _doubleHitTimes;
        }
    }
}
