/**提示信息的文本 id，对应 MyTable_LanguageInfo */
public enum TipsEnum
{
    /**生命值不足 */
    NoLive = 21,
    /**兑换成功 */
    SkipLife = 23,
}
