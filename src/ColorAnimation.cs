/*
 * Each time it is enabled, tweens a UI Text's color linearly to colorTarget over durationTime, and
 * snaps the color back to colorInit on disable. For any other objectType it does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ColorAnimation : MonoBehaviour
{
    public Color colorInit;
    public Color colorTarget;


    public float durationTime = 1f;

    public ObjectType objectType;

    private Tweener colorTweener;

    private void OnEnable()
    {
        if (objectType == ObjectType.UI_Text)
        {
            colorTweener = transform.GetComponent<Text>().DOColor(colorTarget, durationTime).SetEase(Ease.Linear);
            colorTweener.Play();
        }
    }

    private void OnDisable()
    {
        if (objectType == ObjectType.UI_Text)
        {
            // Resetting here means the next enable tweens from colorInit again.
            transform.GetComponent<Text>().color = colorInit;
        }
    }
}
