using common.ad.admob;
using UnityEngine;
using Xunit;

public class AdTests
{
	static CAD NewCAD()
	{
		new GameObject("ADObj").AddComponent<ADAndroidObj>();
		return new CAD();
	}

	[Fact]
	public void CADShowsAndHidesAdsThroughThePlugin()
	{
		ADActivity.density = 1f;
		CAD ad = NewCAD();
		// Before Init, Show does not reach the plugin, and the density reads 0 rather than the
		// plugin's 1.
		ad.Show(true, 2);
		Assert.Equal(0f, ad.GetDensity());

		ad.Init();
		ad.Show(true, 1);
		Assert.True(ADActivity.shown);
		Assert.Equal(1, ADActivity.displayType);
		Assert.Equal(1f, ad.GetDensity());
		ad.Show(false, 1);
		Assert.False(ADActivity.shown);
		ad.Show(true, 2);
		Assert.True(ADActivity.shown);
		Assert.Equal(2, ADActivity.displayType);
		ad.debug = true;
		Assert.True(ADActivity.debug && ad.debug);

		// After Destroy the plugin stays hidden even when Show asks for a banner.
		ad.Destroy();
		Assert.False(ADActivity.shown);
		ad.Show(true, 1);
		Assert.False(ADActivity.shown);
	}

	[Fact]
	public void PluginsOnCreateAdMessageInitialisesTheAd()
	{
		GameObject obj = new GameObject("ADObj");
		obj.AddComponent<ADAndroidObj>();
		ADAndroidObj.Inst.NeedInitial = true;
		string log = Log.Capture(() => obj.SendMessage("OnCreateAd"));
		Assert.Contains("ADAndroidObj Init m_Initialed=true", log);
		Assert.True(ADActivity.shown);
	}

	[Fact]
	public void AdMaxSizeIsTheLargestThatFitsAtThePluginsDensity()
	{
		Screen.width = 1440;
		Screen.height = 960;
		ADActivity.density = 1f;
		CAD ad = NewCAD();
		ad.Init();
		ad.Show(true, 1);
		// On a 1440x960 screen the banner is 728x90 at density 1 and 468x60 at density 2. A
		// 480x320 screen gives 320x50.
		Assert.Equal(new[] { 728, 90 }, new[] { ADActivity.width, ADActivity.height });
		ad.Destroy();

		ADActivity.density = 2f;
		ad = NewCAD();
		ad.Init();
		ad.Show(true, 1);
		Assert.Equal(new[] { 468, 60 }, new[] { ADActivity.width, ADActivity.height });
		Screen.width = 480;
		Screen.height = 320;
		Vector2 size = ADAndroidObj.GetAdMaxsize(ADUtil.eDevice.Android);
		Assert.Equal(new[] { 320f, 50f }, new[] { size.x, size.y });
		// The screen is put back to the stub's 960x640 because later tests read the same static
		// size.
		Screen.width = 960;
		Screen.height = 640;
	}

	[Fact]
	public void IOSAdIgnoresEnableUntilNeedInitialThenInitialisesOnce()
	{
		ADiOSObj ad = new GameObject("ADiOSObj").AddComponent<ADiOSObj>();
		// Enable neither initialises nor logs until NeedInitial is set. After that the first
		// Enable initialises, and the next Enable does not initialise again.
		Assert.DoesNotContain("m_Initialed=true", Log.Capture(() => ad.Enable(true, 2)));
		ad.NeedInitial = true;
		Assert.Contains("ADiOSObj Init m_Initialed=true", Log.Capture(() => ad.Enable(true, 2)));
		Assert.DoesNotContain("m_Initialed=true", Log.Capture(() => ad.Enable(false, 2)));
		Assert.Equal(0f, ad.GetDensity());
	}
}
