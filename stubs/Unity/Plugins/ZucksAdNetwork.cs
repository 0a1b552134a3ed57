// Stand-in for the Zucks Ad Network SDK (ZucksAdNetworkSDK): the banner and interstitial behaviours that the
// game's ZucksAdStart* scripts derive from. No ad is fetched; each keeps whether it is shown and logs each change.
using UnityEngine;

namespace ZucksAdNetworkSDK
{
	public class ZucksAdNetworkBanner : MonoBehaviour
	{
		public bool shown;

		public void Show () { SetShown (true, "ad: zucks banner shown"); }
		/// <summary>Shows the banner placed relative to the screen edge.</summary>
		public void ShowRelative () { SetShown (true, "ad: zucks banner shown (relative)"); }
		public void Hide () { SetShown (false, "ad: zucks banner hidden"); }

		void SetShown (bool value, string line)
		{
			if (shown == value) return;
			shown = value;
			Engine.Log (line);
		}
	}

	public class ZucksAdNetworkInterstitial : MonoBehaviour
	{
		public bool shown;

		public void ShowInterstitial ()
		{
			if (shown) return;
			shown = true;
			Engine.Log ("ad: zucks interstitial shown");
		}
		public void HideInterstitial ()
		{
			if (!shown) return;
			shown = false;
			Engine.Log ("ad: zucks interstitial hidden");
		}
	}
}
