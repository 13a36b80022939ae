/*
 * Static helpers that read the local clock, network reachability, the running platform and HTML
 * color strings. None of them share state. GetCurLoginTime builds a date string from the year,
 * month and day getters, and GetCurrentPlatformTest turns GetCurrentPlatform's index into a
 * display name.
 */
using UnityEngine;
public class AllStaticFunctionManager 
{
    //=========================
    //获取系统时间
    //=========
    public static int GetYear()
    {
        return System.DateTime.Now.Year;
    }

    public static int GetMonth()
    {
        return System.DateTime.Now.Month;
    }

    public static int GetDay()
    {
        return System.DateTime.Now.Day;
    }

    public static int GetHour()
    {
        return System.DateTime.Now.Hour;
    }

    public static int GetMinute()
    {
        return System.DateTime.Now.Minute;
    }

    public static int GetSeconds()
    {
        return System.DateTime.Now.Second;
    }


    /// <summary>
    /// 获取当前时间
    /// </summary>
    /// <returns></returns>
    public static string GetCurLoginTime()
    {
        // Month and day are not zero-padded, so a single-digit month or day puts one digit between
        // the separators.
        char separator = OtherGameConstDataManager.charSeparator;
        int currentYear = GetYear();
        int currentMonth = GetMonth();
        int currentDay = GetDay();
        return currentYear + separator.ToString() + currentMonth + separator.ToString() + currentDay;
    }


    #region 游戏网络状态的判断
    public static bool GetCurrentNetwork()
    {
        // Only NotReachable counts as offline, so carrier data and local-network reachability both
        // return true.
        bool currentNetworkIs = true;
        //获取网络是否连接

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            currentNetworkIs = false;
        }
        return currentNetworkIs;
    }
    #endregion


    #region 获取当前应用平台
    public static int GetCurrentPlatform()
    {
        // -1 is returned for any platform not listed here, such as standalone players or the macOS
        // editor.
        int index = -1;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            index = 0;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            index = 1;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            index = 2;
        }
        else if (Application.platform == RuntimePlatform.tvOS)
        {
            index = 3;
        }
        return index;
    }


    /// <summary>
    /// 获取当前应用平台
    /// </summary>
    /// <returns></returns>
    public static string GetCurrentPlatformTest()
    {
        string platformName;
        int index = GetCurrentPlatform();
        // Any index outside 0..3, including the -1 for an unlisted platform, falls to the default
        // label.
        switch (index)
        {
            case 0:
                platformName = "Windows编辑器";
                break;
            case 1:
                platformName = "Android";
                break;
            case 2:
                platformName = "IPhone";
                break;
            case 3:
                platformName = "IOS";
                break;
            default:
                platformName = "未知";
                break;
        }

        return platformName;
    }
    #endregion


    #region 颜色转换
    public static Color ColorConversion(string colorS = "#FFFFFF")
    {
        Color newColor = Color.white;
        Color color;
        // A string ColorUtility cannot parse returns white, the same color as the default
        // argument.
        if (ColorUtility.TryParseHtmlString(colorS, out color) == true)
        {
            newColor = color;
        }
        return newColor;
    }
    #endregion
}
