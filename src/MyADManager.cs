/*
 * Turns two static flags, set elsewhere, into rewards on the next frame: one life, or a random
 * number of stones. Each flag is cleared before its reward is given.
 */
using UnityEngine;
public class MyADManager : MonoBehaviour
{

    public static bool getLifeValueADIsStartCallBack = false;
    public static bool getStoneNumADIsStartCallBack = false;



  
    private void Update()
    {
        if (getLifeValueADIsStartCallBack)
        {
           
            getLifeValueADIsStartCallBack = false;
            GameSaveData.UpdateCurLifeValue(1);
        }

        if (getStoneNumADIsStartCallBack)
        {
            getStoneNumADIsStartCallBack = false;
            // The integer Random.Range excludes its max, so this gives 20 to 40 stones.
            GameSaveData.UpdateCurStoneNum(Random.Range(20, 41), true);
        }

    }

  
}
