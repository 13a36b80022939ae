/*
 * While enabled, loops a linear scale tween forever between the starting scale and scaleTarget. It
 * pauses the tween on disable and resumes it on the next enable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ScaleAnimation : MonoBehaviour
{
    public Vector3 scaleInit = Vector3.one;

    public Vector3 scaleTarget = Vector3.one;


    public float durationTime = 1f;

    public LoopType loopType = LoopType.Yoyo;

    private Tweener scaleTweener;

    private void OnEnable()
    {
       

        // The tween is built once and reused. Its pause callback snaps the scale back to scaleInit
        // each time the object is disabled.
        if (scaleTweener == null)
        {
            // A loop count of -1 means the tween repeats forever.
            scaleTweener = transform.DOScale(scaleTarget, durationTime).SetEase(Ease.Linear).SetLoops(-1, loopType);
            scaleTweener.OnPause(() =>
            {
                transform.localScale = scaleInit;
            });
        }

        if (scaleTweener != null && scaleTweener.IsPlaying() == false)
        {
            scaleTweener.Play();
        }
    }

    private void OnDisable()
    {
        if(scaleTweener!=null)
        {
            scaleTweener.Pause();
        }
    }
}
