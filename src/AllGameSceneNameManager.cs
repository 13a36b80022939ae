/**所有游戏场景名称 */
public class AllGameSceneNameManager
{
    /**登录的场景名称 */
    public static readonly string loginScene = "LoginScene";
    /**大厅的场景名称 */
    public static readonly string hallScene = "HallScene";
}
