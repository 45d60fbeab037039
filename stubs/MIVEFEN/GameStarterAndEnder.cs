// Stand-in for the publisher's SDK, its level loader: it loads the scene through the engine, with no loading screen.
using UnityEngine;

namespace MIVEFEN.Utils {
	public enum ElevelName { Mainmenu }

	public class GameStarterAndEnder {
		public static readonly GameStarterAndEnder Instance = new GameStarterAndEnder();

		public void LoadLevel(ElevelName level, System.Action onLoaded, bool showLoader) {
			Application.LoadLevel(level.ToString());
			if (onLoaded != null) onLoaded();
		}
	}
}
