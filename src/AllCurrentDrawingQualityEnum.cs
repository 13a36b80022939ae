/**当前画质 */
public enum AllCurrentDrawingQualityEnum
{
    /**低 */
    Low = 0,
}
