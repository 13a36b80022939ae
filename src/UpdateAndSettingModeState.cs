/*
 * Each frame, checks the saved map index and, on a change, hides every entry of allModes and shows
 * the one at that index, which must be in range.
 */
using UnityEngine;

public class UpdateAndSettingModeState : MonoBehaviour
{
    public GameObject[] allModes;   //所有的模式
    /// <summary>
    /// Starts at 0, so a saved index of 0 at startup triggers no change and the scene's own active
    /// states stay.
    /// </summary>
    private int curMapIndex = 0;

    private void Update()
    {
        UpdateAndSettingModeShowState();
    }
    private void UpdateAndSettingModeShowState()
    {
        if (curMapIndex != GameSaveData.GetCurMapIndex)
        {
            curMapIndex = GameSaveData.GetCurMapIndex;
            for (int i = 0; i < allModes.Length; i++)
            {
                allModes[i].SetActive(false);
            }
            allModes[curMapIndex].SetActive(true);
        }
    }
}
