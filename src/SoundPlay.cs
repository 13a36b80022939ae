/*
 * Component on a pooled sound object. PlayFx either plays a clip once and schedules a return to
 * the pool after the clip's length, or loops it as the source's own clip until Stop. The
 * haveFinish flag makes the return happen once per play, so Stop after the timed finish, or the
 * reverse, does not pool the object twice. A null clip sends the object straight back to the pool.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{
    [HideInInspector]
    public AudioSource mAudioPlayer;

    private string clipName;
    private void Awake()
    {
        // Cached once, since the same component is reused across every pooled play.
        mAudioPlayer = GetComponent<AudioSource>();

    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="clip">声音的片段AudioClip</param>
    /// <param name="volume">音量</param>
    /// <param name="loop">是否循环</param>
    public void PlayFx(AudioClip clip, float volume = 1, bool loop = false)
    {
        if (clip != null)
        {
            clipName = clip.name;
            // Reset on each play because a pooled object arrives with the flag set by its previous
            // finish.
            haveFinish = false;
            mAudioPlayer.volume = volume;
            mAudioPlayer.loop = loop;
            if (!loop)
            {
                mAudioPlayer.PlayOneShot(clip);
                // The delay equals the clip length, so clip length 1.5 returns the object 1.5
                // seconds later.
                this.Invoke(nameof(OnFxPlayFinish), clip.length);
            }
            else
            {
                // PlayOneShot ignores loop, so a looping clip plays as the source's own clip.
                mAudioPlayer.clip = clip;
                mAudioPlayer.Play();
            }
        }
        else
        {
            PoolMgr.Instance.ReuseGameObject(this.gameObject);
        }

    }

    /// <summary>
    /// 关闭播放器
    /// </summary>
    public void Stop()
    {
        mAudioPlayer.Stop();
        // Cancels the pending timed finish, then finishes now.
        CancelInvoke(nameof(OnFxPlayFinish));
        OnFxPlayFinish();
    }

    bool haveFinish = false;

    private void OnFxPlayFinish()
    {
        // Guards against a second return to the pool within one play.
        if (haveFinish) return;
        mAudioPlayer.Stop();
        PoolMgr.Instance.ReuseGameObject(this.gameObject);
        haveFinish = true;
    }
}
