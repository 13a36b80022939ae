/*
 * Floating message prefab. SetMessage fills the text from the language table and destroys the
 * object after one second. Start moves it up 150 units over 5 seconds and fades it over 3.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
    [SerializeField]
    private Text text;

    void Start()
    {
        //上升和渐变
        transform.DOLocalMoveY(transform.localPosition.y + 150f, 5f);
        text.DOFade(0f, 3f);
    }

    /**
     * 根据msgID 设定文字
     * colorType
     *  0. 基本文字
     *  1. 高亮文字
     */
    public void SetMessage(int msgID, int colorType = 0)
    {
        text.text = TableDataManager.ReadMyTable_LanguageInfo(msgID);
        // Both colour types set white.
        if (colorType == 0)
        {
            text.color = Color.white;
        }
        else if (colorType == 1)
        {
            text.color = Color.white;
        }

        StartCoroutine(Wait());
    }

    //结束开启界面
    void OpenFinish()
    {
        Destroy(gameObject);
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        OpenFinish();
    }
}
