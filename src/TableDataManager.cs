using UnityEngine;
using static OtherGameConstDataManager;
public class TableDataManager 
{
    #region 读取语言表信息
    /// <summary>
    /// Returns an empty string for an unknown index. Language 0 selects the Chinese text, and every
    /// other index selects English.
    /// </summary>
    public static string ReadMyTable_LanguageInfo(int languageIndex = 0)
    {
        string languageText = "";
        int index = languageIndex;
        if (MyTable_LanguageInfo.textLanguageInfo.ContainsKey(index))
        {
            MyTable_LanguageInfo.Data languInfo = MyTable_LanguageInfo.textLanguageInfo[index];
           
            if (GameSaveData.GetCurLanguageIndex == 0)
            {
                languageText = languInfo.textCh;
            }
            else
            {
                languageText = languInfo.textEn;
            }
        }
        return languageText;
    }

    #endregion

}
