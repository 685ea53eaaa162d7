// Stand-in for the Tapjoy SDK, an ad service: the connect request is logged.
public static class TapjoyPlugin
{
    public static void RequestTapjoyConnect(string appID, string secretKey)
    {
        UnityEngine.Debug.Log("Tapjoy connect " + appID);
    }
}
