/*
 * Maps drawing-quality indices 0 to 2 to Chinese labels for low, medium and high.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MyTable_DrawingQuality
{
    public static Dictionary<int, string> drawingQualityInfo = new Dictionary<int, string>()
    {
        { 0,"低"},
        { 1,"中"},
        { 2,"高"},
    };
}
