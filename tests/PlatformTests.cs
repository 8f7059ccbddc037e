/*
 * Checks the Platform bridge to the host: purchase callbacks, billing requests from the shop, the
 * closed-ad callback, and the defaults it answers on a non-Android platform. The platform property
 * looks the component up on each use. host.calls and called() check what reached the host.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : NightTest
{
	Platform platform { get { return Device.FindAll<Platform>()[0]; } }

	[Fact]
	public void APurchaseOtherThanTheFirstMakesTheGameAdFree()
	{
		play();
		// sku_199 and an unknown sku leave the ads on; here only sku_499 makes the game ad-free
		// and closes both ad views.
		platform.onPurcaseSuccess("sku_199");
		Assert.False(GameController.isAdFree);
		platform.onPurcaseSuccess("sku_unknown");
		Assert.False(GameController.isAdFree);
		Assert.False(called("closeFullScreen()"));
		platform.onPurcaseSuccess("sku_499");
		Assert.True(GameController.isAdFree);
		Assert.True(called("closeFeatureView()"));
		Assert.True(called("closeFullScreen()"));
	}

	[Fact]
	public void AShopPackAsksTheHostToBill()
	{
		play();
		tap(UIPlaying.instance.uiGetter.btnShop);
		Assert.Equal(UIPause.instance, currentUI);
		tap(UIPause.instance.uiGetter.btnToIap);
		Assert.True(UIPause.instance.uiGetter.ojIap.activeInHierarchy);
		tap(UIPause.instance.uiGetter.btnIaps[2]);
		Assert.True(called("callBilling(2)"));
		// Index 6 is refused by returning false and never reaches the host.
		Assert.False(Platform.callBilling(6));
		Assert.False(called("callBilling(6)"));
	}

	[Fact]
	public void TheHostsClosedAdMovesTheScreenItCameFromOn()
	{
		// After one second the show-time screen is up; closing the ad moves on from it to playing.
		device.wait(1);
		Assert.Equal(UIShowTime.instance, currentUI);
		platform.onFullScreenSmallClosed();
		Assert.Equal(UIPlaying.instance, currentUI);

		// From the exit dialog, the same callback requests quitting instead.
		Instance<UISwitcher>.instance.changeUI(UIExitGameDialog.instance);
		platform.onFullScreenSmallClosed();
		Assert.True(Application.isQuitRequested);
	}

	[Fact]
	public void WithoutTheAndroidActivityTheBridgeAnswersDefaults()
	{
		// On a non-Android platform: launch wait 0.1, brightness 0.5, no tickets, billing false,
		// and nothing sent to the host.
		Application.platform = RuntimePlatform.WindowsEditor;
		play();
		Assert.Equal(0.1f, Platform.lanuchWaitTime);
		Assert.Equal(0.5f, Platform.getBrightness());
		Assert.Equal(0, Platform.getTicketCount());
		Assert.False(Platform.callBilling(1));
		Assert.Empty(host.calls);
	}

	[Fact]
	public void TheRateDialogRatesOrGoesBack()
	{
		play();
		Instance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		tap(UIRateDialog.instance.uiGetter.btnBack);
		Assert.Equal(UIPlaying.instance, currentUI);
		// Back returns to playing without rating; only the Rate button calls Rate().
		Assert.False(called("Rate()"));
		Instance<UISwitcher>.instance.changeUI(UIRateDialog.instance);
		tap(UIRateDialog.instance.uiGetter.btnRate);
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.True(called("Rate()"));
	}
}
