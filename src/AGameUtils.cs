using UnityEngine;

/// <summary>
/// Store links: this game's page, and the list of its publisher's apps.
/// </summary>
public class AGameUtils
{
	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	public static void moreAppsLink()
	{
		// The publisher is the second part of the package name.
		Application.OpenURL("market://search?q=pub:" + AdNetworkID_Android.PACKAGE_NAME.Split('.')[1]);
	}
}
