/*
 * Keeps Unity's quality level in step with the saved drawing-quality index. It applies level 0 at
 * Start and then applies the mapped level again whenever Update sees the index change.
 */
using UnityEngine;

public class GameQualityController : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so a nonzero saved index switches the level on the first Update.
    /// </summary>
    private int curGameQualityIndex = 0;
    // Start is called before the first frame update
    void Start()
    {
        // The second argument also applies expensive changes, such as anti-aliasing, at once.
        QualitySettings.SetQualityLevel(GetGameQuality(curGameQualityIndex), true);
    }

    // Update is called once per frame
    void Update()
    {
        if (curGameQualityIndex != GameSaveData.GetCurDrawingQualityIndex)
        {
            curGameQualityIndex = GameSaveData.GetCurDrawingQualityIndex;
            QualitySettings.SetQualityLevel(GetGameQuality(curGameQualityIndex), true);
        }
    }


    #region 设置游戏质量等级
    /// <summary>
    /// 设置游戏质量等级
    /// </summary>
    /// <param name="gameQualityIndex"></param>
    /// <returns></returns>
    private int GetGameQuality(int gameQualityIndex)
    {
        // Maps saved indices 0, 1 and 2 to quality levels 0, 2 and 4. Any other index falls back
        // to level 0.
        int index = 0;
        switch (gameQualityIndex)
        {
            case 0:
                index = 0;
                break;
            case 1:
                index = 2;
                break;
            case 2:
                index = 4;
                break;
        }
        return index;
    }
    #endregion
}
