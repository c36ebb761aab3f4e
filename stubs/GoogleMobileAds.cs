// Stand-in for the GoogleMobileAds.Api plugin, an ad service that can't be had here. There is no
// ad server: a built request loads a blank banner at once, and no tap events are ever raised.
using System;

namespace GoogleMobileAds.Api {
	public enum AdSize { Banner }

	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		public event Action AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event Action<string> AdFailedToLoad;
		AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			if (AdLoaded != null)
				AdLoaded ();
		}

		public void Show () {
			Console.WriteLine ("Banner shown at " + position);
		}

		public void Hide () {
			Console.WriteLine ("Banner hidden");
		}

		public void Destroy () {
			Console.WriteLine ("Banner destroyed");
		}
	}
}
