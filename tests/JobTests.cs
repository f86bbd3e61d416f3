/*
 * Tests drive ZenvirixCMS in one shared scene that the static constructor builds once. Printed
 * captures console output, where the stub's Android calls and Debug.Log land, and Send calls a
 * script method by name with one string, as UnitySendMessage does. Scene objects, PlayerPrefs and
 * static flags persist between tests.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One scene, as in the engine: the tests of this class run one after another.
public class JobTests
{
    /// <summary>
    /// Field initializers run before the static constructor, so CMS and Price1 exist when it
    /// parents Price1 and adds the script.
    /// </summary>
    static readonly GameObject cms = new GameObject("CMS");
    static readonly Text price = new GameObject("Price1").AddComponent<Text>();

    static JobTests()
    {
        GameObject image = new GameObject("Image");
        image.transform.SetParent(new GameObject("HolderMoneyIOS").transform);
        price.transform.SetParent(image.transform);
        // Added after the hierarchy is complete, since the stub runs the script's Awake and Start
        // inside AddComponent.
        cms.AddComponent<ZenvirixCMS>();
    }

    /// <summary>
    /// Each call swaps in a fresh writer and leaves it in place, so the result holds only that
    /// action's output.
    /// </summary>
    static string Printed(Action action)
    {
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        action();
        return writer.ToString();
    }

    // As UnitySendMessage: object and method by name, one string.
    static string Send(string method, string message)
    {
        ZenvirixCMS script = GameObject.Find("ZenvirixCMS").GetComponent<ZenvirixCMS>();
        MethodInfo info = typeof(ZenvirixCMS).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return Printed(() => info.Invoke(script, new object[] { message }));
    }

    [Fact]
    public void CameraDepthIsTurnedOnOnlyWhenNone()
    {
        GameObject plain = new GameObject("Main Camera"), normals = new GameObject("Other Camera");
        plain.AddComponent<Camera>();
        // Set before the script is added, so the script meets DepthNormals when it runs and must
        // leave it unchanged.
        normals.AddComponent<Camera>().depthTextureMode = DepthTextureMode.DepthNormals;
        plain.AddComponent<EnableCameraDepthInForward>();
        normals.AddComponent<EnableCameraDepthInForward>();
        Assert.Equal(DepthTextureMode.Depth, plain.GetComponent<Camera>().depthTextureMode);
        Assert.Equal(DepthTextureMode.DepthNormals, normals.GetComponent<Camera>().depthTextureMode);
    }

    [Fact]
    public void CmsObjectIsRenamedAndFound()
    {
        Assert.Equal("ZenvirixCMS", cms.name);
        Assert.Same(cms.GetComponent<ZenvirixCMS>(), ZenvirixCMS.Instance);
    }

    [Fact]
    public void Banner()
    {
        Assert.Equal("Android: showBanner()\nAndroid: hideBanner()\n", Printed(() => { ZenvirixCMS.Instance.ShowBanner(5); ZenvirixCMS.Instance.HideBanner(); }));
        // Unavailable changes nothing and prints nothing; Ready sets bannerReady and shows the
        // banner at once.
        Assert.Equal("", Send("BannerAlert", "Unavailable"));
        Assert.False(ZenvirixCMS.bannerReady);
        Assert.Equal("Android: showBanner()\n", Send("BannerAlert", "Ready"));
        Assert.True(ZenvirixCMS.bannerReady);
    }

    [Fact]
    public void Interstitial()
    {
        Assert.Equal("Android: ShowZenvirixCMSInterstitial(3)\n", Printed(() => ZenvirixCMS.Instance.ShowZenvirixCMSInterstial(3)));
    }

    [Fact]
    public void ServerValues()
    {
        ZenvirixCMS script = ZenvirixCMS.Instance;
        // With no option or field ID set yet, the script reports an error instead of calling
        // Android.
        Assert.Equal("Error Contacting Android!\n", Printed(script.GetValueFromServer));
        script.SetOptionID(4);
        script.SetFieldID(7);
        Assert.Equal("Android: getValueFromServer(4, 7)\n", Printed(script.GetValueFromServer));
        Assert.Equal("Android: getValueFromServer(4, 7)\n", Printed(() => script.GetValueFromServerWithValues(4, 7)));
        Assert.Equal("", Send("ReturnedValueFromServer", "4#7#12"));
    }

    [Fact]
    public void ServerTime()
    {
        Assert.Equal("Android: GetCurrentTimeFromServer()\n", Printed(ZenvirixCMS.Instance.GetCurrentTimeFromServer));
    }

    [Fact]
    public void InAppPrice()
    {
        // Reset because InAppPurchase sets it true. Only the unlockAll price sent while it is
        // false may reach Price1: removeAds and the later $5.99 leave $2.99.
        GlobalVariables.unlockAll = false;
        Send("PriceInApp", "unlockAll#$2.99");
        Send("PriceInApp", "removeAds#$0.99");
        GlobalVariables.unlockAll = true;
        Send("PriceInApp", "unlockAll#$5.99");
        Assert.Equal("$2.99", price.text);
    }

    [Fact]
    public void InAppPurchase()
    {
        SaveMenager.myUser = "tester";
        // The purchased names differ in case, unlockAll and RemoveAds. The unlock is saved under
        // both the user-prefixed key and a plain one.
        Assert.Equal("UNLOCK ALL\n", Send("InAppPurchased", "unlockAll"));
        Assert.True(GlobalVariables.unlockAll && GlobalVariables.unlockAll4Ever);
        Assert.Equal("true", PlayerPrefs.GetString("tester_UnlockAll"));
        Assert.Equal("true", PlayerPrefs.GetString("UnlockAll"));
        Assert.Equal("Android: hideBanner()\n", Send("InAppPurchased", "RemoveAds"));
    }

    [Fact]
    public void VideoAd()
    {
        Assert.Equal("Android: showVideoAd(2)\n", Printed(() => ZenvirixCMS.Instance.ShowVideoAd(2)));
    }
}
