// Stand-in for the publisher's SDK, its ad service: it keeps the banner's state and shows no ad.
namespace MIVEFEN.Ads {
	public class InstantVideo {
		public static readonly InstantVideo Instance = new InstantVideo();
		public bool bannerBlocked;
		public bool bannerOn;

		public void UnBlockBanner() {
			bannerBlocked = false;
		}

		/// <summary>The banner turns on only when it is not blocked.</summary>
		public void TurnOnBanner() {
			if (!bannerBlocked) bannerOn = true;
		}
	}
}
