/*
 * Drives levels through the host and checks the game's billing and ads against the OnePF stub. The
 * first test walks one purchase path: the first press only initializes billing, an unpaid press is
 * refused and leaves the fullscreen ad on, a paid one sets the admob pref to 1, and after a save
 * and a reset the ads stay off. The other tests check the SKU mappings and each level's banner
 * layout.
 */
using System.IO;
using OnePF;
using UnityEngine;
using Xunit;

/// <summary>
/// Ad removal bought through the store from the kept object, and the ads of the levels.
/// </summary>
public class C_BillingTests : C_TestBase
{
    [Theory]
    [InlineData("Purchase")]
    [InlineData("PurchaseSubscription")]
    public void f_AdRemovalIsRefusedUnpaidAndWhenPaidEndsTheAdsForGood(string method)
    {
        StringWriter log = new StringWriter();
        C_Engine.mv_log = log;
        BillingManager billing = f_Play("Scene7.1").GetComponent<BillingManager>();
        // The first press gets billing initialized without a purchase, so no failure is logged
        // yet.
        Assert.Null(C_Player.f_Press(method, "admob"));
        Assert.True(billing.IsInitialized);
        Assert.DoesNotContain("purchaseFailedEvent", log.ToString());

        C_Player.f_Press(method, "admob");
        Assert.Contains("purchaseFailedEvent", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("admob"));
        C_Player.f_Escape();
        Assert.Equal(1, ManagerGoogle.Instance.mv_fullscreen_count);

        OpenIAB.f_PayForTest();
        C_Player.f_Press(method, "admob");
        Assert.Equal(1, PlayerPrefs.GetInt("admob"));
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Assert.Equal(1, ManagerGoogle.Instance.mv_fullscreen_count);

        // Saving before the reset keeps the admob pref, since the reset is handed the prefs file
        // to read again.
        PlayerPrefs.Save();
        C_Engine.f_Reset(mv_prefs_file);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Left);
        Assert.Equal(0, ManagerGoogle.Instance.mv_fullscreen_count);
        Assert.Null(ManagerGoogle.Instance.mv_banner);
    }

    [Fact]
    public void f_MapSkuMapsThreeSkusToTheGoogleStore()
    {
        f_Play("Scene8");
        C_Player.f_Press("MapSKU", null);
        Assert.Equal(3, OpenIAB.ml_mapped.Count);
        Assert.Equal(new string[] { "cry5", OpenIAB_Android.STORE_GOOGLE, "cry5" }, OpenIAB.ml_mapped[0]);
        Assert.Equal(new string[] { "20", OpenIAB_Android.STORE_GOOGLE, "20" }, OpenIAB.ml_mapped[2]);
    }

    [Theory]
    [InlineData("Scene1", AdmobAd.AdLayout.Bottom_Right)]
    [InlineData("Scene2", AdmobAd.AdLayout.Bottom_Left)]
    [InlineData("Scene3", AdmobAd.AdLayout.Bottom_Centered)]
    public void f_EachLevelPlacesItsBanner(string level, AdmobAd.AdLayout layout)
    {
        f_Play(level);
        C_Engine.f_Step();
        Assert.Equal(layout, ManagerGoogle.Instance.mv_banner);
    }
}
