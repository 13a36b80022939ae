/**地图的开启状态 */
public enum AllMapStateEnum
{
    /**已开启 */
    Open = 1,
}
