/**保存的关键 value 值 */
public class DataSaveKeyValues
{
    /**第一次登录 */
    public static readonly string firstLogin = "firstLogin";
    /**登录的时间 */
    public static readonly string loginTime = "loginTime";

    /**保存的關卡場景序列 */
    public static readonly string curMapSceneIndex = "curMapSceneIndex";
    /**当前体力值 */
    public static readonly string curLifeValue = "curLifeValue";
    /**当前石头数量 */
    public static readonly string curStoneNum = "curStoneNum";

    /**当前流畅度值 */
    public static readonly string curSmoothnessValue = "curSmoothnessValue";
    /**当前音乐值 */
    public static readonly string curMusicValue = "curMusicValue";
    /**当前音乐音量值 */
    public static readonly string curAudioValue = "curAudioValue";

    /**当前语言索引 */
    public static readonly string curLanguageIndex = "curLanguageIndex";
    /**当前画质索引 */
    public static readonly string curDrawingQualityIndex = "curDrawingQualityIndex";
    /**当前省电模式索引 */
    public static readonly string curEnergySavingModeIndex = "curEnergySavingModeIndex";
    /**当前振动模式索引 */
    public static readonly string curVibrationIndex = "curVibrationIndex";

    /**地图是否已经开启 */
    public static readonly string mapState = "map_";

    /**关卡跳过 0 */
    public static readonly string mapAchieve_0 = "mapAchieve_0_";
    /**关卡跳过 1 */
    public static readonly string mapAchieve_1 = "mapAchieve_1_";
    /**关卡跳过 2 */
    public static readonly string mapAchieve_2 = "mapAchieve_2_";
}
