/**当前振动模式 */
public enum AllCurrentVibrationModeEnum
{
    /**未开启 */
    UnOpen = 0,
    /**开启 */
    Current = 1,
}
