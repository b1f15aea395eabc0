using UnityEngine;

/// <summary>
/// Keeps widgets clear of a screen notch at the top and of the ad banner at the bottom.
/// </summary>
public class ScreenAdapter : Singleton<ScreenAdapter>
{
	public const int NotchHeight = 60;
	public const int AdsBannerHeight = 150;

	public void ChangeTopAchor(GameObject obj, int offset)
	{
		ChangeTopAchor(obj.GetComponent<UIWidget>(), offset);
	}

	public void ChangeTopAchor(UIWidget widget, int offset)
	{
		int down = (Singleton<SDkManager>.Instance.hasNotchInScreen() ? NotchHeight : 0) + offset;
		widget.topAnchor.absolute -= down;
		widget.bottomAnchor.absolute -= down;
		widget.UpdateAnchors();
	}

	public void ChangeAdsBottom(UIWidget widget)
	{
		widget.topAnchor.absolute += AdsBannerHeight;
		widget.bottomAnchor.absolute += AdsBannerHeight;
		widget.UpdateAnchors();
	}
}
