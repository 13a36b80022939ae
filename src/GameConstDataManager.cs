/**游戏常量 */
public class GameConstDataManager
{
    /**每局游戏倒计时时间 */
    public static readonly int everyGameTime = 180;
    /**兑换体力需要的石头数量 */
    public static readonly int exchangeLifeStoneNum = 30;
}
