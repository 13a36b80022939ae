/*
 * Asks Android for runtime permissions named in permissionList, which starts empty.
 * StartCheckPermission requests every ungranted entry at once without waiting for answers. Get
 * walks the list through the static index and re-checks an ungranted permission after the given
 * delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Android;

public static class AndroidPermissionMsg
{
    public static List<string> permissionList = new List<string>()
    {
    };

    public static void StartCheckPermission()
    {
        //判断是否通过
        for (int i = 0; i < permissionList.Count; i++)
        {
            if (Permission.HasUserAuthorizedPermission(permissionList[i]) == false)
            {
                //请求权限
                Permission.RequestUserPermission(permissionList[i]);
            }
            Debug.Log("申请权限 " + permissionList[i]);

        }
    }
    static bool hasPermission = false;

    /// <summary>
    /// Shared across calls and never reset, so a later pass resumes where the last stopped.
    /// </summary>
    static int index = 0;
    static void Get(string type, float time)
    {
        if (Permission.HasUserAuthorizedPermission(type) == false)
        {
            Debug.Log("before " + type);
            Permission.RequestUserPermission(type);
            Debug.Log("after " + type);

            WaitTimeManager.WaitTime(time, () => { Get(type, time); });
        }
        if (index < (permissionList.Count - 1))
        {
            index++;
            Get(permissionList[index], time);
        }
    }
}
