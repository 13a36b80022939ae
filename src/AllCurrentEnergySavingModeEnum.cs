/**当前省电模式 */
public enum AllCurrentEnergySavingModeEnum
{
    /**未开启 */
    UnOpen = 0,
}
