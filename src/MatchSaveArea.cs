/*
 * Fits this RectTransform to the screen's safe area once, in Awake, by turning the pixel rect into
 * 0–1 anchors. For example, a width of 1000 with a safe area starting at x 50 and spanning 900
 * gives anchors from 0.05 to 0.95.
 */
using UnityEngine;

public class MatchSaveArea : MonoBehaviour
{
    RectTransform rectTransform;
    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        ResetAnchor();
    }
    void ResetAnchor()
    {
        Rect rect = Screen.safeArea;
        Vector2 minVector = rect.position;
        Vector2 maxVector = rect.position + rect.size;
        minVector.x /= Screen.width;
        maxVector.x /= Screen.width;
        minVector.y /= Screen.height;
        maxVector.y /= Screen.height;
        rectTransform.anchorMin = minVector;
        rectTransform.anchorMax = maxVector;
    }
}
