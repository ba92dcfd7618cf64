/*
 * Plays the game's audio on three sources set from outside: menu music, music whose clip and loop
 * are set before each Play, and one-shot effects. Instance points at the most recently woken copy.
 */
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class SoundManager : MonoBehaviour {

        public static SoundManager Instance { get; private set; }

        public AudioSource menuMusicSource;
        public AudioSource musicSource;
        public AudioSource effectSource;

        public AudioClip background;
        public AudioClip cMon;

        // Set when the player switches sound off.
        public bool soundStoped;

        void Awake () {
            Instance = this;
        }

        public void StopMenuMusic () {
            menuMusicSource.Stop ();
        }

        public void PlayMusic (AudioClip clip, bool loop) {
            musicSource.clip = clip;
            musicSource.loop = loop;
            musicSource.Play ();
        }

        public void StopMusic () {
            musicSource.Stop ();
        }

        // Plays the clip once on the effects source.
        public void PlayCMon (AudioClip clip) {
            // PlayOneShot leaves the effect source's own clip as it is.
            effectSource.PlayOneShot (clip);
        }
    }
}
