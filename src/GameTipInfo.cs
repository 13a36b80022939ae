/*
 * Two static tip tables keyed 0 to 8, one Chinese and one English, holding the texts shown as play
 * hints, results and the failure message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

/// <summary>
/// Both dictionaries use the same keys, so the same id selects the matching line in either
/// language; entry 8 ends in a space so text joined after it stays separated.
/// </summary>
public class GameTipInfo
{
    /// <summary>
    /// 游戏中的所有提示,对应：提示.txt
    /// </summary>
    public static Dictionary<int, string> gameAllTipInfo = new Dictionary<int, string>()
    {
        { 0,"开始游戏"},
        {1,"点击一个棋子"},
        {2,"很好，它消失了"},
        {3,"选择一个棋子跳去这个空格"},
        {4,"移动棋子必须跳过另一个棋子"},
        {5,"每次移动时跳过的棋子会被消除"},
        {6,"发挥你的智慧，让棋盘上只剩下一个棋子吧！"},
        {7,"胜利！"},
        {8,"失败！剩余棋子数 "},
    };
    /// <summary>
    /// 游戏中的所有提示的英文翻译,对应：提示.txt
    /// </summary>
    public static Dictionary<int, string> gameAllTipInfoEn = new Dictionary<int, string>()
    {
        { 0,"Start"},
        {1,"Click on a piece"},
        {2,"Good. It's gone."},
        {3,"Select a piece to jump to this space."},
        {4,"To move a piece,you must jump over another piece"},
        {5,"Pieces that have been skipped at each move are eliminated"},
        {6,"Use your wits to leave only one piece on the board"},
        {7,"Victory!"},
        {8,"Failure!Number of remaining pieces "},
    };
}
