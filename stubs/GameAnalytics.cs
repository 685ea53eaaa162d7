// Stand-in for the GameAnalytics SDK, an analytics service: a design event is logged, not sent.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            UnityEngine.Debug.Log("GameAnalytics design event: " + eventName);
        }
    }
}
