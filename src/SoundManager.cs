using UnityEngine;

/// <summary>
/// Plays sound effects from Resources/Sounds by name.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager _Instance;

    public static SoundManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    private AudioSource audioSource;

    private void Awake()
    {
        _Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="name">Sounds目录下的音效名</param>
    public void PlayAudio(string name)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name));
    }
}
