/*
 * Maps language index 0 to Simplified Chinese and 1 to English display names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyTable_Language
{
    public static Dictionary<int, string> languageInfo = new Dictionary<int, string>()
    {
        { 0,"简体中文"},
        { 1,"English"},
    };
}
