/*
 * Announces the player's death to every subscriber through a static event that Die raises.
 */
using System;
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class PlayerController : MonoBehaviour {

        public static event Action PlayerDied;

        // Called when the player is hit.
        public void Die () {
            // With no subscribers the event is null, so raising it is skipped.
            if (PlayerDied != null) {
                PlayerDied ();
            }
        }
    }
}
