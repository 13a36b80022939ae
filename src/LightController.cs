/*
 * Applies saved display settings to the attached Light. Shadow strength follows the smoothness
 * value every frame. Intensity drops to 0.5 in any energy-saving mode other than 0 and returns to
 * the starting intensity when the mode is 0 again.
 */
using UnityEngine;

public class LightController : MonoBehaviour
{
    private Light lightSelf;

    private float lightInitValue = 0f;
    /// <summary>
    /// Starts at 0, the normal mode, so intensity changes only after the saved mode differs.
    /// </summary>
    private int energyState = 0;
    void Start()
    {
        if (lightSelf == null)
        {
            lightSelf = this.transform.GetComponent<Light>();
        }
        if(lightSelf != null)
        {
            // Captured once at Start, so leaving energy-saving mode restores the scene's own
            // value.
            lightInitValue = lightSelf.intensity;
            lightSelf.shadowStrength = GameSaveData.GetCurSmoothnessValue;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (energyState != GameSaveData.GetCurEnergySavingModeIndex)
        {
            energyState = GameSaveData.GetCurEnergySavingModeIndex;
            if (GameSaveData.GetCurEnergySavingModeIndex != 0)
            {
                lightSelf.intensity = 0.5f;
            }
            else
            {
                lightSelf.intensity = lightInitValue;
            }
        }
        if(lightSelf.shadowStrength != GameSaveData.GetCurSmoothnessValue)
        {
            lightSelf.shadowStrength = GameSaveData.GetCurSmoothnessValue;
        }
    }
}
