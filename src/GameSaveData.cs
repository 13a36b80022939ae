/*
 * Caches saved player progress and settings in static fields backed by PlayerPrefs. GetSaveData
 * must run before any getter, because until then every field is zero. Each Change or Update method
 * writes the field and its PlayerPrefs key together. Life and stone changes also notify
 * DelegateMgr listeners, and music changes also set the background music volume.
 */
using UnityEngine;

/**游戏保存的数据 */
public class GameSaveData
{
    /**第一次登录 */
    private static int firstLogin;

    /**当前地图场景序列 */
    private static int curMapSceneIndex;
    /**当前体力值 */
    private static int curLifeValue;
    /**当前石头数量 */
    private static int curStoneNum;

    /**当前流畅度 */
    private static float curSmoothnessValue;
    /**当前音乐值 */
    private static float curMusicValue;
    /**当前音乐音量值 */
    private static float curAudioValue;

    /**当前语言索引 */
    private static int curLanguageIndex;
    /**当前画质索引 */
    private static int curDrawingQualityIndex;
    /**当前省电模式索引 */
    private static int curEnergySavingModeIndex;
    /**当前振动模式索引 */
    private static int curVibrationIndex;

    /**获取保存的数据 */
    public static void GetSaveData()
    {
        // A missing key reads as 0, which GetFirstLogin treats as a first login. The map index
        // likewise starts at 0.
        firstLogin = PlayerPrefs.GetInt(DataSaveKeyValues.firstLogin);

        curMapSceneIndex = PlayerPrefs.GetInt(DataSaveKeyValues.curMapSceneIndex);

        curSmoothnessValue = PlayerPrefs.GetFloat(DataSaveKeyValues.curSmoothnessValue, AccountData.smoothnessDefaultValue);

        curLifeValue = PlayerPrefs.GetInt(DataSaveKeyValues.curLifeValue, AccountData.defaultLifeValue);
        // Life is raised to 1 on load, so a player saved with 0 life has one life on the next
        // launch.
        if (curLifeValue < 1)
        {
            curLifeValue = 1;
        }

        // A new player starts with defaultStoneNum (100) stones.
        curStoneNum = PlayerPrefs.GetInt(DataSaveKeyValues.curStoneNum, AccountData.defaultStoneNum);

        curMusicValue = PlayerPrefs.GetFloat(DataSaveKeyValues.curMusicValue, AccountData.musicDefaultValue);
        curAudioValue = PlayerPrefs.GetFloat(DataSaveKeyValues.curAudioValue, AccountData.audioDefaultValue);

        curLanguageIndex = PlayerPrefs.GetInt(DataSaveKeyValues.curLanguageIndex, AccountData.languageDefaultIndex);
        curDrawingQualityIndex = PlayerPrefs.GetInt(DataSaveKeyValues.curDrawingQualityIndex, AccountData.drawingQualityDefaultIndex);
        curEnergySavingModeIndex = PlayerPrefs.GetInt(DataSaveKeyValues.curEnergySavingModeIndex, AccountData.energySavingModeDefaultIndex);
        curVibrationIndex = PlayerPrefs.GetInt(DataSaveKeyValues.curVibrationIndex, AccountData.vibrationDefaultIndex);
    }

    #region 判断是否是第一次登录账户
    /**获取第一次登录 */
    public static bool GetFirstLogin
    {
        get
        {
            bool res = false;
            // True only while the stored value is 0, which is the value read when the key was
            // never saved.
            if (firstLogin == 0)
            {
                res = true;
            }
            return res;
        }
    }
    /**将 firstLogin 设置为第一次登录  */
    public static void SettingFirstLoginState()
    {
        // PlayerPrefs is written only when the value actually changes.
        if (firstLogin != (int)AllFirstLoginEnum.FirstTime)
        {
            firstLogin = (int)AllFirstLoginEnum.FirstTime;
            PlayerPrefs.SetInt(DataSaveKeyValues.firstLogin, firstLogin);
        }
    }
    #endregion

    #region 地图管理相关
    /**获取当前地图 index */
    public static int GetCurMapIndex
    {
        get
        {
            return curMapSceneIndex;
        }
    }

    /**切换地图 */
    public static void ChangeCurMapIndex(int mapIndex = 0, bool settingMapIndex = false)
    {
        // Relative mode adds mapIndex to the current index, while absolute mode sets it directly.
        // Either is rejected above mapIndexMax (2); for example, adding 1 when at 2 leaves 2.
        if (!settingMapIndex)
        {
            if (curMapSceneIndex + mapIndex <= AccountData.mapIndexMax)
            {
                curMapSceneIndex += mapIndex;
            }
        }
        else
        {
            if (mapIndex <= AccountData.mapIndexMax)
            {
                curMapSceneIndex = mapIndex;
            }
        }
        // Runs even when the change was rejected: the current map is marked open under map_ plus
        // its index, and the index is saved.
        PlayerPrefs.SetInt(DataSaveKeyValues.mapState + curMapSceneIndex, (int)AllMapStateEnum.Open);
        PlayerPrefs.SetInt(DataSaveKeyValues.curMapSceneIndex, curMapSceneIndex);
    }
    #endregion

    #region 设置相关
    /**获取当前帧率等级 */
    public static float GetCurSmoothnessValue
    {
        get
        {
            return curSmoothnessValue;
        }
    }

    /**切换帧率等级 */
    public static void ChangeSmoothnessValue(float smoothnessValue = 1f)
    {
        curSmoothnessValue = smoothnessValue;
        PlayerPrefs.SetFloat(DataSaveKeyValues.curSmoothnessValue, curSmoothnessValue);
    }

    /**保存音乐 */
    public static float GetMusicValue
    {
        get
        {
            return curMusicValue;
        }
    }
    /**切换音乐 */
    public static void ChangeMusicValue(float musicValue = 1f)
    {
        curMusicValue = musicValue;
        PlayerPrefs.SetFloat(DataSaveKeyValues.curMusicValue, curMusicValue);
        // Unlike the other setters, this one also applies the volume right away.
        BgMuSicManager.SettingVolume(musicValue);
    }

    /**获取當前音乐音量 */
    public static float GetCurAudioValue
    {
        get
        {
            return curAudioValue;
        }
    }
    /**切换音量 */
    public static void ChangeAudioValue(float audioValue = 1f)
    {
        curAudioValue = audioValue;
        PlayerPrefs.SetFloat(DataSaveKeyValues.curAudioValue, curAudioValue);
    }

    /**获取当前语言索引 */
    public static int GetCurLanguageIndex
    {
        get
        {
            return curLanguageIndex;
        }
    }
    /**切换语言 */
    public static void ChangeLanguageIndex(int languageIndex = (int)AllCurrentLanguageEnum.English)
    {
        curLanguageIndex = languageIndex;
        PlayerPrefs.SetInt(DataSaveKeyValues.curLanguageIndex, curLanguageIndex);
    }

    /**获取当前画质索引 */
    public static int GetCurDrawingQualityIndex
    {
        get
        {
            return curDrawingQualityIndex;
        }
    }
    /**切换画质索引 */
    public static void ChangeDrawingQualityIndex(int drawingQualityIndex = (int)AllCurrentDrawingQualityEnum.Low)
    {
        curDrawingQualityIndex = drawingQualityIndex;
        PlayerPrefs.SetInt(DataSaveKeyValues.curDrawingQualityIndex, curDrawingQualityIndex);
    }

    /**获取当前省电模式索引 */
    public static int GetCurEnergySavingModeIndex
    {
        get
        {
            return curEnergySavingModeIndex;
        }
    }
    /**切换省电模式索引 */
    public static void ChangeEnergySavingModeIndex(int energySavingModeIndex = (int)AllCurrentEnergySavingModeEnum.UnOpen)
    {
        curEnergySavingModeIndex = energySavingModeIndex;
        PlayerPrefs.SetInt(DataSaveKeyValues.curEnergySavingModeIndex, curEnergySavingModeIndex);
    }

    /**获取当前振动模式索引 */
    public static int GetCurVibrationIndex
    {
        get
        {
            return curVibrationIndex;
        }
    }
    /**切换振动模式索引 */
    public static void ChangeVibrationIndex(int vibrationIndex = (int)AllCurrentVibrationModeEnum.UnOpen)
    {
        curVibrationIndex = vibrationIndex;
        PlayerPrefs.SetInt(DataSaveKeyValues.curVibrationIndex, curVibrationIndex);
    }
    #endregion

    #region 体力管理
    /**获取当前体力值 */
    public static int GetCurLifeValue
    {
        get
        {
            return curLifeValue;
        }
    }
    /**更新体力值 */
    public static void UpdateCurLifeValue(int value = 0)
    {
        // Only a lower bound of 0 is applied; maxLifeValue is not enforced here.
        curLifeValue += value;
        if (curLifeValue < 0)
        {
            curLifeValue = 0;
        }
        // Listeners receive the new value before it is saved.
        Singleton<DelegateMgr>.Instance.updateCurLifeValueInfo?.Invoke(curLifeValue);
        PlayerPrefs.SetInt(DataSaveKeyValues.curLifeValue, curLifeValue);
    }
    #endregion

    #region 金币管理
    /**获取当前石头数量 */
    public static int GetCurStoneNum
    {
        get
        {
            return curStoneNum;
        }
    }
    /**更新石头数量 */
    public static void UpdateCurStoneNum(int value = 0, bool txtState = true)
    {
        curStoneNum += value;
        // lastValue is the total before this change; for example, 50 plus 30 gives 80 with
        // lastValue 50.
        int lastValue = curStoneNum - value;

        // At or above maxStoneNum, listeners see 99999 while the full total is saved. For example,
        // 99990 plus 30 shows 99999 and saves 100020.
        if (curStoneNum >= AccountData.maxStoneNum)
        {
            Singleton<DelegateMgr>.Instance.updateCurStoneNum?.Invoke(AccountData.maxStoneNum, value, txtState);
        }
        else
        {
            // txtState true reports the new total and false reports the previous one, with the
            // change passed alongside either way.
            if (txtState)
            {
                Singleton<DelegateMgr>.Instance.updateCurStoneNum?.Invoke(curStoneNum, value, txtState);
            }
            else
            {
                Singleton<DelegateMgr>.Instance.updateCurStoneNum?.Invoke(lastValue, value, txtState);
            }
        }

        PlayerPrefs.SetInt(DataSaveKeyValues.curStoneNum, curStoneNum);
    } 
    #endregion
}
