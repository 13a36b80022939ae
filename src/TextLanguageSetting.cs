using UnityEngine;
using UnityEngine.UI;

public class TextLanguageSetting : MonoBehaviour
{
    /**语言id */
    public int languageID;

    /**文本组件 */
    private Text text;

    /// <summary>
    /// Starts at -1, an index no language has, so the first Update sets the text for the saved
    /// language and quality.
    /// </summary>
    private int curLanguageIndex = -1;

    private void Start()
    {
        if (text == null)
        {
            text = transform.GetComponent<Text>();
        }
        text.text = TableDataManager.ReadMyTable_LanguageInfo(languageID);
    }

    private void Update()
    {
        if (curLanguageIndex != GameSaveData.GetCurLanguageIndex)
        {
            curLanguageIndex = GameSaveData.GetCurLanguageIndex;

            // The drawing-quality label reads id plus quality index, e.g. quality 2 reads
            // languageID + 2.
            if (languageID == (int)LanguageNumsEnum.GameDrawingQualityNum)
            {
                int drawingQualityValue = GameSaveData.GetCurDrawingQualityIndex;
                text.text = TableDataManager.ReadMyTable_LanguageInfo(drawingQualityValue + languageID);
            }
            else
            {
                text.text = TableDataManager.ReadMyTable_LanguageInfo(languageID);
            }
        }
    }
}
