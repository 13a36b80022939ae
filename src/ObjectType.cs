/**动画作用的物体类型 */
public enum ObjectType
{
    /**UI 文本 */
    UI_Text,
}
