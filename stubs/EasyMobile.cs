// A plain stand-in for the EasyMobile plugin, which can't be had here: only the members that this
// project calls. No ad network can be had either: once the runtime is initialized a rewarded ad is
// always loaded, before that none.
using UnityEngine;

namespace EasyMobile {
    public static class RuntimeManager {
        // The runtime lives on an object of its own that outlasts scene loads.
        static GameObject runtime;

        public static void Init () {
            if (IsInitialized ()) return;
            runtime = new GameObject ("EasyMobile");
            Object.DontDestroyOnLoad (runtime);
        }

        public static bool IsInitialized () => runtime != null;
    }

    public static class Advertising {
        public static bool IsRewardedAdReady () => RuntimeManager.IsInitialized ();
    }
}
