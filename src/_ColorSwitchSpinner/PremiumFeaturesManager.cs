/*
 * Keeps a single manager object alive across scene loads and, when the inspector flag is on,
 * initializes the EasyMobile runtime during Awake.
 */
using UnityEngine;
using EasyMobile;

namespace _ColorSwitchSpinner {
    public class PremiumFeaturesManager : MonoBehaviour {

        #region SINGLETON

        public static PremiumFeaturesManager Instance { get; private set; }

        void Awake() {
            // Unity object truthiness is used here, so an earlier manager that has since been
            // destroyed counts as absent and the new one takes over.
            if (Instance) {
                // Duplicate manager is destroyed
                Destroy(gameObject);
            } else {
                // Only one manager can be around
                Instance = this;
                // and persistent!
                DontDestroyOnLoad(gameObject);
            }

            if (enablePremiumFeatures) {
                RuntimeManager.Init();
            }
        }

        #endregion

        [Header("Check to enable premium features (require EasyMobile plugin)")]
        public bool enablePremiumFeatures = true;

    }
}
