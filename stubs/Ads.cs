// Stand-ins for the ad services: AdmobAd (its two enums), ManagerGoogle (the ad service: banner
// load, move and destroy, the full-screen ad; none once DisableAdmob ran or PlayerPrefs holds
// admob = 1) and GoogleAnalytics (keeps the screens logged). Nothing is fetched or shown for real:
// what a player would see goes to the engine's output.
using System.Collections.Generic;
using UnityEngine;

namespace AdmobAd
{
    public enum AdLayout
    {
        Bottom_Centered,
        Bottom_Left,
        Bottom_Right,
    }

    public enum BannerAdType
    {
        Universal_Banner_320x50,
        Universal_SmartBanner,
    }
}

public class ManagerGoogle
{
    private static ManagerGoogle mv_instance;
    private bool mv_disabled;
    /// <summary>
    /// Where the banner is, or null when none shows.
    /// </summary>
    public AdmobAd.AdLayout? mv_banner;
    public int mv_fullscreen_count;

    public static ManagerGoogle Instance
    {
        get
        {
            if (mv_instance == null)
                mv_instance = new ManagerGoogle();
            return mv_instance;
        }
    }

    internal static void f_Reset()
    {
        mv_instance = null;
    }

    private bool f_AdsOn()
    {
        return !mv_disabled && PlayerPrefs.GetInt("admob") != 1;
    }

    public void DisableAdmob()
    {
        mv_disabled = true;
        DestroyBannerAd();
    }

    public void LoadBannerAd(AdmobAd.BannerAdType type, AdmobAd.AdLayout layout)
    {
        if (!f_AdsOn())
            return;
        mv_banner = layout;
        C_Engine.f_Say("ad: banner " + type + " at " + layout);
    }

    public void RepositionBanner(AdmobAd.AdLayout layout)
    {
        if (!f_AdsOn())
            return;
        mv_banner = layout;
        C_Engine.f_Say("ad: banner at " + layout);
    }

    public void DestroyBannerAd()
    {
        mv_banner = null;
    }

    public void ShowFullscreenBanner()
    {
        if (!f_AdsOn())
            return;
        mv_fullscreen_count++;
        C_Engine.f_Say("ad: full-screen");
    }
}

public class GoogleAnalytics
{
    private static GoogleAnalytics mv_instance;
    public List<string> ml_screens = new List<string>();

    public static GoogleAnalytics Instance
    {
        get
        {
            if (mv_instance == null)
                mv_instance = new GoogleAnalytics();
            return mv_instance;
        }
    }

    internal static void f_Reset()
    {
        mv_instance = null;
    }

    public void LogScreen(string name)
    {
        ml_screens.Add(name);
    }
}
