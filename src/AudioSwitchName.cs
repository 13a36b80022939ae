/**音效开关名称 */
public class AudioSwitchName
{
}
