/*
 * Keeps the named clips on one object and logs a play request as "audio: " followed by the clip's
 * name; Awake stores the latest instance in Instance.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    public static AudioController Instance;

    public AudioClip m_bg_menuClip, m_bg_fengmian, m_ui_clickClip, m_ui_pet1Clip, m_ui_pet2Clip, m_ui_pet3Clip, m_ui_pet4Clip;
    public AudioClip[] m_bearClips;   // 每只熊一个语音

    void Awake() {
        Instance = this;
    }

    public void PlayBackSound(AudioClip clip, bool loop) {
        Debug.Log("audio: " + clip.name);
    }

    public void PlayUiClickSound(AudioClip clip) {
        Debug.Log("audio: " + clip.name);
    }

    /// <summary>
    /// The bear number indexes m_bearClips, so a number outside the array throws.
    /// </summary>
    public void PlayBearSound(int bear) {
        PlayBearSound(m_bearClips[bear], false);
    }

    public void PlayBearSound(AudioClip clip, bool loop) {
        Debug.Log("audio: " + clip.name);
    }
}
