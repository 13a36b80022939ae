/**第一次登录的状态 */
public enum AllFirstLoginEnum
{
    /**已经登录过一次 */
    FirstTime = 1,
}
