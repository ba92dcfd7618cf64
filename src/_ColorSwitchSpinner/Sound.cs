/*
 * Inspector-serializable holder for one audio clip and a hidden simultaneous-play count.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace _ColorSwitchSpinner {

    [System.Serializable]
    public class Sound {
        public AudioClip clip;

        //AudioSourceを複数同時に再生したい場合はこの値をゲームで扱う上限値と同じにする
        [HideInInspector]
        public int simultaneousPlayCount;

    }
}
