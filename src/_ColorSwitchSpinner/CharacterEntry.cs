using UnityEngine;

namespace _ColorSwitchSpinner {

    /// <summary>
    /// One character of the shop; serializable so entries can be edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class CharacterEntry {
        public GameObject prefabCharacter;
        public Sprite[] characterSprite;
    }
}
