// Stand-in for the phone's Java side behind UnityEngine.AndroidJavaClass (ad networks, billing,
// store). It answers as the Java side does, by a message to the scene object "AndroidRecMsg"
// (ReceiveFromAndroid) on the next frame: an interstitial opens, a rewarded video rewards.
// Billing answers unpaid: it never reports a paid or owned item. Store pages asked for are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        /// <summary>What the Java side was asked and what it answered, in order.</summary>
        public static readonly List<string> calls = new List<string>();
        private readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            calls.Add("asked " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            string answer = methodName == "showInterstitialAd" ? "AdmobFullOpened"
                : methodName == "showRewardedVideoAd" ? "AdmobReward" : null;
            if (answer == null) return;
            Host.NextFrame(() =>
            {
                calls.Add("answered " + answer);
                GameObject.Find("AndroidRecMsg")?.SendMessage("ReceiveFromAndroid", answer);
            });
        }
    }
}
