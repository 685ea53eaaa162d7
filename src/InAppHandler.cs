/// <summary>
/// The coin and cash packs on sale. Quantities ascend, and each ID array matches its quantity array in
/// length and order.
/// </summary>
public class InAppHandler
{
    public static int[] CoinsQuantityArray = { 500, 1200, 2500, 6000 };
    public static string[] CoinsInAppIDArray = { "coins_500", "coins_1200", "coins_2500", "coins_6000" };

    public static int[] CashQuantityArray = { 50, 120, 250, 600 };
    public static string[] CashInAppIDArray = { "cash_50", "cash_120", "cash_250", "cash_600" };

    public static void showCustomInApp(string productId)
    {
        Prime31.GoogleIAB.purchaseProduct(productId);
    }
}
