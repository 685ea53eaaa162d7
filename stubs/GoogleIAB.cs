// Stand-in for Prime31's Google in-app billing plugin: a purchase answers unpaid and grants nothing.
namespace Prime31
{
    public static class GoogleIAB
    {
        public static void consumeProduct(string sku)
        {
            UnityEngine.Debug.Log("GoogleIAB consume " + sku);
        }

        public static void purchaseProduct(string sku)
        {
            UnityEngine.Debug.Log("GoogleIAB purchase " + sku + ": not paid");
        }
    }
}
