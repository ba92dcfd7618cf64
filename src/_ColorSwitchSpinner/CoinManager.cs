/*
 * Holds the coin balance in a public field, reached through Instance, which Awake sets.
 */
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class CoinManager : MonoBehaviour {

        public static CoinManager Instance { get; private set; }

        public int Coins;

        void Awake () {
            Instance = this;
        }
    }
}
