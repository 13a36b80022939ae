/**当前语言 */
public enum AllCurrentLanguageEnum
{
    /**英文 */
    English = 1,
}
