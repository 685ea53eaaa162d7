using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a new menu scene, with nothing saved and the console captured.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly Scene scene;

    protected SceneTest()
    {
        foreach (GameObject go in PlayerLoop.objects.ToArray())
            UnityEngine.Object.Destroy(go);
        PlayerPrefs.saved.Clear();
        Constants.promoString = string.Empty;
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOTLOADED;
        MoPubManager.VIDEO_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOTLOADED;
        Social.signInAccepted = true;
        AdManager.DestroyAdmobBanner();
        Console.SetOut(log);
        scene = new Scene();
    }

    protected static GameObject Find(string name)
    {
        return PlayerLoop.objects.Find(go => go.name == name);
    }

    protected static MineItemScript[] Planted()
    {
        return PlayerLoop.objects.Where(go => go.activeSelf && go.name == "Mine").Select(go => go.GetComponent<MineItemScript>()).ToArray();
    }
}
