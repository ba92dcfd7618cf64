/*
 * Keeps the most recently woken copy in Instance and asks EasyMobile's Advertising whether a
 * rewarded ad is ready.
 */
using EasyMobile;
using UnityEngine;

namespace _ColorSwitchSpinner {
    public class AdDisplayer : MonoBehaviour {

        public static AdDisplayer Instance { get; private set; }

        void Awake () {
            Instance = this;
        }

        public bool CanShowRewardedAd () {
            return Advertising.IsRewardedAdReady ();
        }
    }
}
