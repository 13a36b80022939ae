/**所属游戏场景的物体tag值 */
public class GameSceneTagManager
{
    /**游戏物品 */
    public static readonly string gameItem = "gameItem";
}
