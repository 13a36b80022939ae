/*
 * Debug component: pressing X invokes DelegateMgr's stoneTextAnim with 0 and "-1" when a handler
 * is subscribed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyTest : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            Singleton<DelegateMgr>.Instance.stoneTextAnim?.Invoke(0, "-1");
        }
    }

    /// <summary>
    /// 颜色转换
    /// </summary>
    private void ColorConversion()
    {
        //通过16进制的字符串转换颜色
        if (ColorUtility.TryParseHtmlString("#FFFFFF", out Color color))
        {   //color=白色
            // Channels are in the 0 to 1 range, so "#FFFFFF" logs 1 for each of r, g, b and a.
            Debug.Log(color.r + "  " + color.g + "   " + color.b + "   " + color.a);
        }
    }

}
