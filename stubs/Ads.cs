// Stand-ins for the two ad services, DorbeVan and TeldetixAli: they show no ad. Each logs the
// banner it is asked to show or hide and keeps that state.
using UnityEngine;

public static class DorbeVan
{
	public enum TeldetixAdPostion { Bottom, BOTTOM, bottom, BottomBanner, BottomCenter, MiddleLeftBottom, MiddleRightBottom }

	public static bool bannerShown;
	public static TeldetixAdPostion bannerPosition;

	public static void ShowAddBanner(TeldetixAdPostion position)
	{
		bannerShown = true;
		bannerPosition = position;
		Debug.Log("DorbeVan banner shown at " + position);
	}

	public static void HideAddBanner()
	{
		bannerShown = false;
		Debug.Log("DorbeVan banner hidden");
	}
}

public static class TeldetixAli
{
	public enum TeldetixAdPostion { POSITION_TOP, POSITION_BOTTOM }

	public static bool bannerShown;
	public static TeldetixAdPostion bannerPosition;

	public static void ShowAddBanner(TeldetixAdPostion position)
	{
		bannerShown = true;
		bannerPosition = position;
		Debug.Log("TeldetixAli banner shown at " + position);
	}
}
