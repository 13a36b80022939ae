/*
 * When enabled, puts the camera found under the UI panel name at the front of the main camera's
 * URP camera stack, unless the stack already holds it. Insert works on the list that the camera
 * data returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class CameraMainAddStack : MonoBehaviour
{
    private List<Camera> stackList = new List<Camera>();

    private void OnEnable()
    {
        stackList = Camera.main.GetUniversalAdditionalCameraData().cameraStack;
        GameObject cameraUIPanelObj = GameObject.Find(OtherGameConstDataManager.cameraUIPanelName);
        if (cameraUIPanelObj != null)
        {
            Camera cameraUIPanel = cameraUIPanelObj.GetComponent<Camera>();
            if (stackList.Contains(cameraUIPanel) == false)
            {
                // Index 0 makes it the first camera in the stack, so later cameras in the stack
                // render over it.
                stackList.Insert(0, cameraUIPanel);
            }
        }
    }



  
}
