/*
 * Plays background music from the inspector-set clip array through one AudioSource held in a
 * static field. Start registers this component as the static instance, caches the AudioSource on
 * the same object if none is cached yet, applies the saved music volume, and subscribes
 * SwitchBgMusic to DelegateMgr's switchGameBgMusic, so clip changes arrive through that delegate.
 * The static SettingVolume and OpenBgMusic touch only the volume: OpenBgMusic(false) sets it to 0
 * and OpenBgMusic(true) restores the saved value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BgMuSicManager : MonoBehaviour
{
    public AudioClip[] allBgMusicClip;
    static AudioSource bgAudioSource;
    static BgMuSicManager audioPlayManagerInstance;
    public static BgMuSicManager GetBgMusicPlayManagerInstance
    {
        get
        {
            return audioPlayManagerInstance;
        }
    }
    public static AudioSource GetBgMusicAudioSource
    {
        get
        {
            return bgAudioSource;
        }
    }
    /// <summary>
    /// Starts at 0, so a request for index 0 before any switch changes nothing, because the check
    /// in SwitchBgMusic skips a target equal to the current index.
    /// </summary>
    private int curAudioIndex = 0;

    void Start()
    {
        audioPlayManagerInstance = this;
        if (bgAudioSource == null)
            bgAudioSource = this.transform.GetComponent<AudioSource>();
        bgAudioSource.volume = GameSaveData.GetMusicValue;
        OnRegisteredEvents();

    }



	private void OnRegisteredEvents()
	{
		Singleton<DelegateMgr>.Instance.switchGameBgMusic += SwitchBgMusic;
	}


    /// <summary>
    /// 设置背景音量显示
    /// </summary>
    /// <param name="volumeValue"></param>
    public static void SettingVolume(float volumeValue)
    {
        // Relies on Start having cached the source first.
        bgAudioSource.volume = volumeValue;
    }

    /// <summary>
    /// 切换背景音乐
    /// </summary>
    /// <param name="randomIndex">是否随机选择音乐</param>
    /// <param name="targetIndex">查找启动背景音乐目标位置</param>
    void SwitchBgMusic(bool randomIndex = false, int targetIndex = 0)
    {
        if (randomIndex)
        {
            // Candidates are every index except the current one and index 0; with 4 clips and
            // current 2 they are {1, 3}. With no candidate, targetIndex keeps the value passed in.
            List<int> tempIndex = new List<int>();
            for (int i = 0; i < allBgMusicClip.Length; i++)
            {
                if (i != curAudioIndex && i != 0)
                {
                    tempIndex.Add(i);
                }
            }
            if (tempIndex.Count > 0)
            {
                targetIndex = tempIndex[UnityEngine.Random.Range(0, tempIndex.Count)];
            }

        }

        // An index at or past the array end, or equal to the playing one, leaves the current clip
        // running.
        if (targetIndex < allBgMusicClip.Length && curAudioIndex != targetIndex)
        {
            curAudioIndex = targetIndex;
            BgMuSicManager.bgAudioSource.clip = allBgMusicClip[targetIndex];
            BgMuSicManager.bgAudioSource.Play();
        }
    }



    /// <summary>
    /// 开关背景音乐
    /// </summary>
    /// <param name="open"></param>
    public static void OpenBgMusic(bool open = true)
    {

        // Calls made before Start has cached a source are ignored.
        if (bgAudioSource != null)
        {
            BgMuSicManager.bgAudioSource.volume = open ? GameSaveData.GetMusicValue : 0f;
        }
    }
}
