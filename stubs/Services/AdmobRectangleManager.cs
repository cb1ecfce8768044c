// Stand-in for the AdMob ad plug-in's rectangle (banner) manager: keeps the unit ids; no ad is
// ever loaded or shown.
using UnityEngine;

public class AdmobRectangleManager : Singleton<AdmobRectangleManager>
{
	public string setAndroidBannerUnitId { get; set; }
	public string setTestAndroidAdmobID { get; set; }
}
