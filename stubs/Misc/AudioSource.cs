// Stand-in for UnityEngine.AudioSource (not the Unity engine's type): no sound; keeps what it was told to play.
namespace UnityEngine
{
    /// <summary>
    /// Sound player. Clips are blank, so Play keeps isPlaying true until Stop (a looping source's case) and
    /// PlayOneShot ends at once; lastClip is the last clip given to Play or PlayOneShot.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;

        public bool isPlaying { get; private set; }
        public AudioClip lastClip { get; private set; }

        public void Play() { isPlaying = true; lastClip = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastClip = clip; }
    }
}
