/*
 * Music and sound toggles backed by SoundManager's volume values, which count as on at 1 and off
 * at 0. On start the buttons are coloured and labelled from the current volumes. Each press flips
 * its volume, saves it, applies it to the audio and updates its button, then plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour
{
    public Button buttonMusic;
    public Button buttonSound;
    public Text textMusic;
    public Text textSound;
    public Color colorOn;
    public Color colorOff;
    private void Start()
    {
       ConfigData();
    }
    private void ConfigData()
    {
        float musicVolume = Singleton<SoundManager>.Instance.musicVolume;
        float soundVolume = Singleton<SoundManager>.Instance.soundVolume;
        // Only exactly 1 shows ON, so any other value, such as 0.5, is shown as OFF.
        if (musicVolume == 1)
        {
            buttonMusic.image.color = colorOn;
            textMusic.text = "ON";
        }
        else
        {
            buttonMusic.image.color = colorOff;
            textMusic.text = "OFF";
        }
        if (soundVolume == 1)
        {
            buttonSound.image.color = colorOn;
            textSound.text = "ON";
        }
        else
        {
            buttonSound.image.color = colorOff;
            textSound.text = "OFF";
        }
    }
    public void FuncButtonMusic()
    {
        float vlMusic = Singleton<SoundManager>.Instance.musicVolume;
        // The toggle tests for exactly 0, so a stored 0.5 is switched to 0, not 1, matching the
        // OFF label shown for it.
        if (vlMusic == 0)
        {
            Singleton<SoundManager>.Instance.musicVolume = 1;
            Singleton<SoundManager>.Instance.SaveMusicVolume();
            Singleton<SoundManager>.Instance.SetVolumeBackgroundMusic(1f);
            buttonMusic.image.color = colorOn;
            textMusic.text = "ON";
        }
        else
        {
            Singleton<SoundManager>.Instance.musicVolume = 0;
            Singleton<SoundManager>.Instance.SaveMusicVolume();
            Singleton<SoundManager>.Instance.SetVolumeBackgroundMusic(0f);
            buttonMusic.image.color = colorOff;
            textMusic.text = "OFF";
        }
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
    }
   
    
    
    public void FuncButtonSound()
    {
        float vlSound = Singleton<SoundManager>.Instance.soundVolume;
        // Same flip as music, but for the effects volume through SaveSoundVolume and SetVolumeSfx.
        if (vlSound == 0)
        {
            Singleton<SoundManager>.Instance.soundVolume = 1;
            Singleton<SoundManager>.Instance.SaveSoundVolume();
            Singleton<SoundManager>.Instance.SetVolumeSfx(1f);
            buttonSound.image.color = colorOn;
            textSound.text = "ON";
        }
        else
        {
            Singleton<SoundManager>.Instance.soundVolume = 0;
            Singleton<SoundManager>.Instance.SaveSoundVolume();
            Singleton<SoundManager>.Instance.SetVolumeSfx(0f);
            buttonSound.image.color = colorOff;
            textSound.text = "OFF";
        }
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
    }
}
