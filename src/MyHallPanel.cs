/*
 * Holds the hall's start button, which closes this panel, starts the game through AccountData and
 * plays the click sound; the panel stays in AccountData.closePanels only while enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyHallPanel : MonoBehaviour
{
    public Button startGameBtn; // 开始游戏按钮

    private void OnEnable()
    {
        // 把这个放到管理类中
        AccountData.closePanels.Add(this.gameObject);
    }

    private void Start()
    {
        AddOnClickListeners();  // 添加事件
    }

    // 添加事件监听
    private void AddOnClickListeners()
    {
        // 开始游戏按钮
        startGameBtn.onClick.AddListener(() =>
        {
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);    // 关闭该界面

            AccountData.StartGame();    // 开始游戏

            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });
    }


    private void OnDisable()
    {
        // 把这个放到管理类中
        AccountData.closePanels.Remove(this.gameObject);
    }
}
