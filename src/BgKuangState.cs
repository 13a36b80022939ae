/*
 * Each frame, compares the saved life value with a cached copy and, only when it changes, shows
 * the frame for a life of 1 or less and hides it otherwise.
 */
using UnityEngine;

public class BgKuangState : MonoBehaviour
{
    public GameObject bgKuang;  //背景框
    private int curLifeValue = 0;
    private void Update()
    {
        SettingState();
    }

    private void SettingState()
    {
        if (curLifeValue != GameSaveData.GetCurLifeValue)
        {
            curLifeValue = GameSaveData.GetCurLifeValue;
            if (curLifeValue <= 1)
            {
                bgKuang.SetActive(true);
            }
            else
            {
                bgKuang.SetActive(false);
            }
        }
    }
}
