/*
 * Plays clips looked up by SoundType through three AudioSources created in Start: one for
 * overlapping one-shot effects, one for a looping effect and one for looping music. Music and
 * effect volumes are loaded from PlayerPrefs in Start and written back only by the Save methods.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
	public string name;
	public SoundType soundType;
	public AudioClip clip;
}

public class SoundManager : Singleton<SoundManager>
{
	public AudioSource audioSourceClip;
    public AudioSource audioSourceBgMusic;
    public AudioSource audioSourceFXLoop;

	public float musicVolume;
	public float soundVolume;
    public Sound[] listSound;

	void Start ()
	{
        // A default of 1 applies when nothing has been saved.
        musicVolume = PlayerPrefs.GetFloat(Config.MusicVolume, 1);
        soundVolume = PlayerPrefs.GetFloat(Config.SoundVolume, 1);

        // The sources are created here, replacing any assigned in the Inspector.
        audioSourceClip = gameObject.AddComponent<AudioSource>();
        audioSourceClip.playOnAwake = false;

        audioSourceFXLoop =  gameObject.AddComponent<AudioSource>();
        audioSourceFXLoop.playOnAwake = false;
        audioSourceFXLoop.loop = true;

        audioSourceBgMusic = gameObject.AddComponent<AudioSource> ();
        audioSourceBgMusic.playOnAwake = false;
        audioSourceBgMusic.loop = true;
        audioSourceBgMusic.volume = musicVolume;
	}

	/// <summary>
	/// The first entry with a matching type wins; with no match the first entry's clip is returned,
	/// and an empty listSound throws there.
	/// </summary>
	public AudioClip GetClip (SoundType soundTypeIn)
	{
		foreach (Sound sound in listSound) {
			if (sound.soundType == soundTypeIn)
				return sound.clip;
		}
		return listSound [0].clip;
	}

    public void PlayClip (SoundType soundTypeIn)
    {
        if (audioSourceClip == null)
            return;
        AudioClip clip = GetClip(soundTypeIn);
        audioSourceClip.PlayOneShot(clip, soundVolume);
    }

    public void PlayClipLoop (SoundType soundTypeIn)
    {
        AudioClip clip = GetClip(soundTypeIn);
        // Assigning a new clip replaces the current loop, so only one looping effect plays at a
        // time.
        audioSourceFXLoop.clip =clip;
        audioSourceFXLoop.loop = true;
        audioSourceFXLoop.volume = soundVolume;
        audioSourceFXLoop.Play();

    }

    public void StopClipLoop ()
    {
        if(audioSourceFXLoop.isPlaying){
         audioSourceFXLoop.Stop();
        }
    }

    public void PlaySoundButtonClick()
    {
        if (audioSourceClip == null)
            return;
        // Button clicks always play at scale 1, ignoring soundVolume.
        audioSourceClip.PlayOneShot(GetClip(SoundType.ButtonClick), 1);
    }

    public void PlayMusic (SoundType soundTypeIn)
    {
        AudioClip clip = GetClip (soundTypeIn);
        audioSourceBgMusic.clip = clip;
        audioSourceBgMusic.loop = true;
        audioSourceBgMusic.volume = musicVolume;
        audioSourceBgMusic.Play ();
    }

	public void SaveSoundVolume ()
	{
		PlayerPrefs.SetFloat (Config.SoundVolume, soundVolume);
	}

	public void SaveMusicVolume ()
	{
		PlayerPrefs.SetFloat (Config.MusicVolume, musicVolume);
	}

    public void SetVolumeBackgroundMusic (float volumeIn)
    {
        // Only the source changes; musicVolume stays the same, so the next PlayMusic restores it.
        audioSourceBgMusic.volume = volumeIn;
    }

    public void SetVolumeSfx(float volumeIn)
    {
    }

}
