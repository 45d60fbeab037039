using UnityEngine;

public class Device {

	/// <summary>
	/// The screen's aspect: 1.7777 at 16:9, the design limit.
	/// </summary>
	public static float UIRange {
		get { return (float)Screen.width / Screen.height; }
	}
}
