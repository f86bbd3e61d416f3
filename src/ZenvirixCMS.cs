/*
 * Bridges the game to the Android host activity for banners, interstitials, video ads, server
 * values and server time, and handles string messages coming back. Each outgoing call gets the
 * current activity through UnityPlayer, calls a named Java method with string arguments, and logs
 * instead of throwing when anything fails. Incoming handlers split '#'-separated text: a ready
 * banner sets a static flag and shows the banner, and an unlockAll purchase updates global flags
 * and PlayerPrefs. GetValueFromServer needs SetOptionID and SetFieldID to be called first.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ZenvirixCMS : MonoBehaviour {

    /// <summary>
    /// Set by SetOptionID and SetFieldID and read by GetValueFromServer; both stay null until set.
    /// </summary>
    string optionID, fieldID;
    /// <summary>
    /// Set true by BannerAlert on "Ready" and never cleared in this class.
    /// </summary>
    public static bool bannerReady;
    

    private static ZenvirixCMS instance = null;
    /// <summary>
    /// Lazily finds an active ZenvirixCMS in the scene and caches it; while none exists it returns
    /// null and searches again on every access.
    /// </summary>
    public static ZenvirixCMS Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType(typeof(ZenvirixCMS)) as ZenvirixCMS;
            return instance;
        }
    }

    void Awake()
    {
        // You can use this to make sure the GameObject has the correct name.
        gameObject.name = GetType().Name;
    }

    void Start()
    {

        
    }

    void onCMSReady(string msg)
    {
    }

    public void PriceInApp(string message)
    {

        // A price message such as "unlockAll#0.99" splits into _data[0] "unlockAll" and _data[1]
        // "0.99".
        string[] _data = message.Split(new string[] { "#" }, StringSplitOptions.None);
        if (_data.Length > 0)
        {
            if (_data[0] == "unlockAll")
            {
                // The label is only updated while everything is still locked, and the lookup
                // expects HolderMoneyIOS/Image/Price1 to exist with a Text component.
                if  (!GlobalVariables.unlockAll)
                GameObject.Find("HolderMoneyIOS").transform.FindChild("Image").FindChild("Price1").GetComponent<Text>().text = _data[1];

            }

        }
    }

    /// <summary>
    /// Only "RemoveAds" and "unlockAll" are acted on; any other product name is ignored.
    /// </summary>
    public void InAppPurchased(string message)
    {
        if (message == "RemoveAds")
        {
            RemoveADs();
        }
        else if (message == "unlockAll")
        {
            Debug.Log("UNLOCK ALL");
            GlobalVariables.unlockAll = true;
            // The unlock is saved both under a key prefixed with SaveMenager.myUser and under a
            // global key.
            PlayerPrefs.SetString(SaveMenager.myUser + "_UnlockAll", "true");
            PlayerPrefs.SetString("UnlockAll", "true");
            GlobalVariables.unlockAll4Ever = true;
        }

    }
    void ReturnedValueFromServer(string msg)
    {
        // Expects option, field and value parts; for example, "3#7#on" yields "3", "7" and "on".
        string[] _data = msg.Split('#');

        string option_ID = _data[0];
        string field_ID = _data[1];
        string value = _data[2];
    }


    /// <summary>
    /// On "Ready" the flag is set and the banner is shown at once; "Unavailable" and any other
    /// message change nothing.
    /// </summary>
    void BannerAlert(string message)
    {
        switch (message)
        {
            case "Ready":
                bannerReady = true;
                ZenvirixCMS.Instance.ShowBanner(79);
                break;
            case "Unavailable":

                break;
        }

    }
    void VideoADAlert(string message)
    {
        switch (message)
        {
            case "Started":
                break;
            case "Ended":
                break;
            case "Reward":
                break;
        }
    }
    void CurrentTime(string date)
    {
 
    }

    /// <summary>
    /// Gets the activity from UnityPlayer's static currentActivity and calls showBanner; the using
    /// blocks dispose both Java handles.
    /// </summary>
    public void ShowBanner(int ID)
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("showBanner");
                }
            }
        }
        catch
        {

            // Any exception from the Java calls is caught and only logged, so callers never see a
            // failure.
            Debug.Log("Error Contacting Android!");
        }
    }
    /// <summary>
    /// Uses the same call pattern as ShowBanner and invokes GetCurrentTimeFromServer with no
    /// arguments.
    /// </summary>
    public void GetCurrentTimeFromServer()
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("GetCurrentTimeFromServer");
                }
            }
        }
        catch
        {

            Debug.Log("Error Contacting Android!");
        }



    }

    /// <summary>
    /// Uses the same call pattern and invokes hideBanner; RemoveADs also goes through here.
    /// </summary>
    public void HideBanner()
    {
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("hideBanner");
                    }
                }
            }
            catch
            {

                Debug.Log("Error Contacting Android!");
            }
        }


    }

    /// <summary>
    /// The ID is sent as a decimal string, so 5 becomes "5"; the Java method name is spelled
    /// ShowZenvirixCMSInterstitial.
    /// </summary>
    public void ShowZenvirixCMSInterstial(int ID)
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowZenvirixCMSInterstitial",ID.ToString());
                }
            }
        }
        catch
        {

            Debug.Log("Error Contacting Android!");
        }


    }

    /// <summary>
    /// If either setter was never called, the null field throws inside the try, and only the log
    /// message appears.
    /// </summary>
    public void GetValueFromServer()
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("getValueFromServer", optionID.ToString(), fieldID.ToString());
                }
            }
        }
        catch
        {

            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// Makes the same request with IDs passed directly: (2, 14) sends "2" and "14" and leaves the
    /// stored IDs untouched.
    /// </summary>
    public void GetValueFromServerWithValues(int option_ID, int field_ID)
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("getValueFromServer", option_ID.ToString(), field_ID.ToString());
                }
            }
        }
        catch
        {

            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// Only hides the banner and stores no flag, so a later "Ready" banner message shows it again.
    /// </summary>
    public void RemoveADs()
    {
        HideBanner();
    }
   
    /// <summary>
    /// Stored as decimal strings for GetValueFromServer.
    /// </summary>
    public void SetOptionID(int option_ID)
    {
        optionID = option_ID.ToString();
    }
    public void SetFieldID(int field_ID)
    {
        fieldID = field_ID.ToString();
    }

    /// <summary>
    /// The ID is forwarded as a string to showVideoAd, with the same logging on failure.
    /// </summary>
    public void ShowVideoAd(int ID)
    {

        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("showVideoAd", ID.ToString());
                }
            }
        }
        catch
        {

            Debug.Log("Error Contacting Android!");
        }
    }

    private static Dictionary<string, int> bl;
    private static Dictionary<string, int> bm;

   

}
