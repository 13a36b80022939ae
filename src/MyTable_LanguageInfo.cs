/*
 * Static UI text table keyed 0 to 33, where each entry pairs a Chinese string with its English
 * counterpart in a Data value, so one id yields the text for either language by choosing textCh or
 * textEn. It covers menu labels, how-to-play lines, settings names, and messages about health,
 * gems, ads, map unlocking and undoing a move.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




public class MyTable_LanguageInfo
{
    /// <summary>
    /// Keys are contiguous from 0 to 33; a lookup with any other id throws KeyNotFoundException
    /// from the indexer or fails through TryGetValue.
    /// </summary>
    public static Dictionary<int, Data> textLanguageInfo = new Dictionary<int, Data>()
    {
        { 0,new Data("开始","START")},
        { 1,new Data("怎么玩","How to play")},
        { 2,new Data("用手指点击任意一個棋子，消去该棋子。","Click on any piece with your finger to eliminate the piece.")},
        { 3,new Data("用手指拖動任意一個棋子，根據綫 的方向移動，吃掉中間的棋子。","Drag any piece with your finger, move along the line, and eat the piece in the middle.")},
        { 4,new Data("每吃掉一個棋子可獲得一枚寶石；","A gem is awarded for each piece taken;")},
        { 5,new Data("剩下一枚棋子則游戲獲勝.","The remaining piece wins the game.")},
        { 6,new Data("生命值","Life value")},
        { 7,new Data("宝石数量","Gems number")},
        { 8,new Data("菜单栏","The menu")},
        { 9,new Data("光滑度","Smoothness")},
        { 10,new Data("音乐","Music")},
        { 11,new Data("音效","Sound")},
        { 12,new Data("语言","Language")},
        { 13,new Data("游戏画质","GameQuality")},
        { 14,new Data("低","Low")},
        { 15,new Data("中","Midddle")},
        { 16,new Data("高","High")},
        { 17,new Data("节能模式","Energy mode")},
        { 18,new Data("震动","Vibration")},
        { 19,new Data("重置","Reset")},
        { 20,new Data("宝石可兑换生命值","Gemstones are convertible health")},
        { 21,new Data("生命值不足","health is low")},
        { 22,new Data("宝石数量不足","Stone is low")},
        { 23,new Data("兑换成功","Exchange successful")},
        { 24,new Data("广告加载失败","Failed to load the AD")},
        { 25,new Data("生命值已满","Health full")},
        { 26,new Data("观看广告增加生命值","Watching ads increases health")},
        { 27,new Data("30颗宝石兑换","30 Gem for")},
        { 28,new Data("1個","one")},
        { 29,new Data("观看广告获取","Watch AD Get")},
        { 30,new Data("可放置棋子","Placement of chess pieces")},
        { 31,new Data("地图未解锁","Ununlocked map")},
        { 32,new Data("悔棋成功","Back successfully")},
        { 33,new Data("悔棋失败","Failed to back")},

    };

    /// <summary>
    /// A value type holding one line in both languages; copies are independent.
    /// </summary>
    public struct Data
    {
        public string textCh;
        public string textEn;

        /// <summary>
        /// Both parameters default to empty strings, so a Data built without arguments holds empty
        /// text rather than null.
        /// </summary>
        public Data(string _textCh = "", string _textEn = "")
        {
            textCh = _textCh;
            textEn = _textEn;
        }
    }
}
