/**语言表中的文本 id */
public enum LanguageNumsEnum
{
    /**游戏画质 低，其后依次为 中、高 */
    GameDrawingQualityNum = 14,
}
