/*
 * On enable, tweens the local position linearly to posTarget over durationTime and destroys the
 * object on arrival. On disable, which destruction also triggers, posInit is restored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class MoveAnimation : MonoBehaviour
{
    public Vector3 posInit;

    public Vector3 posTarget;


    public float durationTime = 1f;

 

    private Tweener moveTweener;

    private void OnEnable()
    {
        moveTweener = transform.DOLocalMove(posTarget, durationTime).SetEase(Ease.Linear);

        //动画结束提示框销毁
        moveTweener.onComplete = () =>
        {
            Destroy(gameObject);
        };
        moveTweener.Play();
    }

    private void OnDisable()
    {
        transform.localPosition = posInit;
    }
}
