/*
 * Holds the shop's character entries and the index of the character in use, reached through
 * Instance, which each Awake sets.
 */
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class CharacterManager : MonoBehaviour {

        public static CharacterManager Instance { get; private set; }

        public CharacterEntry[] characters;

        // The character in use.
        public int CurrentCharacterIndex { get; set; }

        void Awake () {
            Instance = this;
        }
    }
}
