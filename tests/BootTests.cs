/*
 * Boots the scene and checks what AppInfo sets up: the native resolution and a scale of 2 on each
 * axis, a second AppInfo that is gone after one engine step while the first stays the instance,
 * and the ad unit ids the ad managers hold once AppInfo's id getters run.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
	[Fact]
	public void AppStartKeepsTheResolutionScaleAndOneAppInfo()
	{
		Scene.Boot();
		AppInfo first = AppInfo.Instance;

		Assert.Equal(new Vector2(1536, 2048), first.NativeResolution);
		Assert.Equal(new Vector2(2, 2), first.ResolutionScale);
		Assert.Equal(new Vector2(2, 2), Utility.GetResolutionScale());

		GameObject.Find("GUICamera").GetComponent<tk2dCamera>().TargetResolution = new Vector2(1536, 1536);
		GameObject second = Scene.Make<AppInfo>("AppInfo").gameObject;
		// The step lets the second AppInfo start; Assert.False(second) then holds only if that
		// object was destroyed, since a destroyed Object converts to false.
		EngineLoop.Step();

		Assert.False(second);
		Assert.True(first);
		Assert.Same(first, AppInfo.Instance);
		Assert.Equal(2f, first.ResolutionScaleMax);
	}

	[Fact]
	public void AdUnitIdsReachTheAdManagers()
	{
		Scene.Boot();
		AppInfo.Instance.getRectangleID();
		AppInfo.Instance.getInterstitialID();

		Assert.Equal("placeholder-rectangle-android", AdmobRectangleManager.Instance.setAndroidBannerUnitId);
		Assert.Equal("test-rectangle-android", AdmobRectangleManager.Instance.setTestAndroidAdmobID);
		Assert.Equal("placeholder-interstitial-android", AdMobInterstitialManager.Instance.AndroidAdmobID);
		Assert.Equal("test-interstitial-android", AdMobInterstitialManager.Instance.testAndroidAdmobID);
	}
}
