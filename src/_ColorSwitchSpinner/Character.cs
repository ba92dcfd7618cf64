/*
 * Shop data for one character: its price, its free flag and its position, plus an unlocked flag
 * that only Unlock sets.
 */
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class Character : MonoBehaviour {

        public int price;
        public bool isFree;
        [HideInInspector]
        public int characterSequenceNumber;

        public bool IsUnlocked { get; private set; }

        public void Unlock (bool unlocked) {
            IsUnlocked = unlocked;
        }
    }
}
