/*
 * Polls the saved drawing-quality index every frame. When the index changes, it shows the shadow
 * sprite at that index, or hides the image if allShadowSprites has no entry for it.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogRootGameQuality : MonoBehaviour
{
    public Image shadowImage;

    public Sprite[] allShadowSprites;
    /// <summary>
    /// Starting at 2 means nothing is applied on the first frame if the saved index is already 2.
    /// </summary>
    private int curShadowIndex = 2;

    // Update is called once per frame
    void Update()
    {
        UpdateCurrentShadow();
    }



    #region 阴影拟合优化
    private void UpdateCurrentShadow()
    {
        if (curShadowIndex != GameSaveData.GetCurDrawingQualityIndex)
        {
            curShadowIndex = GameSaveData.GetCurDrawingQualityIndex;
            if (GameSaveData.GetCurDrawingQualityIndex < allShadowSprites.Length)
            {
                shadowImage.sprite = allShadowSprites[GameSaveData.GetCurDrawingQualityIndex];
                shadowImage.gameObject.SetActive(true);
            }
            else
            {
                shadowImage.gameObject.SetActive(false);
            }


        }
    }
    #endregion
}
