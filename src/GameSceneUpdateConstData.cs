/**游戏场景更新的常量 */
public class GameSceneUpdateConstData
{
}
