/*
 * Plays one-off sound effects: it loads a clip from Resources at "Sound/{name}", takes a pooled
 * copy of the sound prefab loaded once in the constructor, and has its SoundPlay play the clip at
 * the saved effect volume. A missing clip returns null and takes nothing from the pool.
 */
using UnityEngine;

public class SoundMgr : Singleton<SoundMgr>
{
    GameObject soundPrefab;
    public SoundMgr()
    {
        //预加载声音播放预制件
        soundPrefab = Resources.Load<GameObject>($"Prefabs/SoundManager/SoundPrefab");
    }

    public SoundPlay PlaySoundEffect(string name)
    {
        //获取资源
        AudioClip audio = Resources.Load<AudioClip>($"Sound/{name}");
        if (audio == null)
            return null;

        GameObject obj = PoolMgr.Instance.GetGameObject(soundPrefab);
        // Assumes the prefab carries a SoundPlay component.
        SoundPlay soundPlayer = obj.GetComponent<SoundPlay>();
        soundPlayer.PlayFx(audio, GameSaveData.GetCurAudioValue);
        return soundPlayer;
    }

}
