using UnityEngine;

namespace Utility
{
public class SoundSystem : MonoBehaviour 
{
   
    #region Method

    // 배경음 시작.
    public static void SoundPlayBG(AudioSource _source, AudioClip _clip)
    {
        // Does nothing while this source is already playing, so repeated calls don't stack the
        // background track.
        if (!_source.isPlaying)
        {
            _source.PlayOneShot(_clip);
        }
    }

    // 효과음 재생.
    public static void SoundPlayEffect(AudioSource _source, AudioClip _clip)
    {
        _source.PlayOneShot(_clip);
    }

    public static void SoundStop(AudioSource _source)
    {
        _source.Stop();
    }

    // 사운드 데이터 mp3 파일이나 wav 파일을 불러온다.
    // 이미 파일이 있다고 가정하고 작성함.
    public static void SoundDataLoad(GameObject obj, ref AudioSource source, ref AudioClip clip, string dataPath)
    {
        clip = Resources.Load(dataPath) as AudioClip;
        // Adds a new AudioSource on every call. clip is null when nothing at dataPath loads as an
        // AudioClip.
        source = obj.AddComponent<AudioSource>();

    }

    #endregion
}
}
