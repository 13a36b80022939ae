/**所有画布名称 */
public class AllCanvasNameManager
{
}
