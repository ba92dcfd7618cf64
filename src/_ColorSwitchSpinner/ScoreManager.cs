/*
 * Holds a score that only this class sets; Reset puts it back to zero, and Instance is set by
 * Awake.
 */
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class ScoreManager : MonoBehaviour {

        public static ScoreManager Instance { get; private set; }

        public int Score { get; private set; }

        void Awake () {
            Instance = this;
        }

        public void Reset () {
            Score = 0;
        }
    }
}
