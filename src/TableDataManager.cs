using UnityEngine;
using static OtherGameConstDataManager;
public class TableDataManager 
{
    #region 读取语言表信息
    /// <summary>
    /// Returns an empty string for an unknown id. Language 0 selects the Chinese text, and every
    /// other index selects English.
    /// </summary>
    public static string ReadMyTable_LanguageInfo(int languageID = 0)
    {
        string languageText = "";
        if (MyTable_LanguageInfo.textLanguageInfo.ContainsKey(languageID))
        {
            MyTable_LanguageInfo.Data languInfo = MyTable_LanguageInfo.textLanguageInfo[languageID];
           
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
