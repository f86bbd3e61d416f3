// Plays the engine's part: builds the scene, starts the scripts, then hands each line "<Method> [args]" to ZenvirixCMS as UnitySendMessage does.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Prints the camera's depth mode once the depth script has run, then reads commands until input
// ends. Each command runs the named method with converted arguments, and Price1's text and
// bannerReady are printed after it.
GameObject mainCamera = new GameObject("Main Camera");
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<EnableCameraDepthInForward>();
Console.WriteLine(mainCamera.GetComponent<Camera>().depthTextureMode);
GameObject holder = new GameObject("HolderMoneyIOS"), image = new GameObject("Image"), price1 = new GameObject("Price1");
image.transform.SetParent(holder.transform);
price1.transform.SetParent(image.transform);
Text price = price1.AddComponent<Text>();
// The object is created as CMS, but the lookup below asks for ZenvirixCMS, the name the tests
// expect the script to give it.
new GameObject("CMS").AddComponent<ZenvirixCMS>();
string line;
while ((line = Console.ReadLine()) != null)
{
    // DeclaredOnly limits the lookup to ZenvirixCMS's own methods, so inherited ones such as
    // GetComponent are refused.
    MethodInfo method = typeof(ZenvirixCMS).GetMethod(line.Split(' ')[0], BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    if (method == null || method.Name == "InAppPurchased")
    {
        Console.WriteLine("Refused: " + line + (method == null ? " (ZenvirixCMS has no such method)" : " (the store stand-in reports no purchase)"));
        continue;
    }
    // Splitting into the parameter count plus one keeps any spaces inside the last argument. For
    // example, "ShowBanner 5" gives ["ShowBanner", "5"]. A line with too few words makes words[i +
    // 1] throw.
    string[] words = line.Split(' ', method.GetParameters().Length + 1);
    // Convert.ChangeType turns each word into its parameter's type, so "5" becomes an int; a word
    // that cannot be converted throws.
    object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
    method.Invoke(GameObject.Find("ZenvirixCMS").GetComponent<ZenvirixCMS>(), values);
    Console.WriteLine("Price1: " + price.text + ", bannerReady: " + ZenvirixCMS.bannerReady);
}
