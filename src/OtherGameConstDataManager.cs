/// <summary>
/// Shared constants: the map scene prefix joined with an index, the "true"/"false" show and hide
/// states used in piece dictionaries, and the '_' separating row from column.
/// </summary>
public class OtherGameConstDataManager
{
    /**当前地图场景名称 */
    public static readonly string curMapSceneName = "MapScene_";
    /**显示状态 */
    public static readonly string stateShow = "true";
    /**隐藏状态 */
    public static readonly string stateHide = "false";

    /**字符分割符 */
    public static readonly char charSeparator = '_';

    /**游戏相机主 UI 面板名称 */
    public static readonly string cameraUIPanelName = "DialogCamera_0";

    /**棋子的Parent 名称 */
    public static readonly string chessParentName = "Chess";
}
