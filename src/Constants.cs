public class Constants
{
    public enum Android_Scene { MENU, STORE }

    public static Android_Scene Current_Scene;

    public static string promoString = string.Empty;
    public static string eventRegistrationString = string.Empty;

    public static bool IsStoreFirstTime;
    public static bool StoreFromMenu;
    public static bool isComingFromGamePlay;

    public static int totalCoinsByHeadShots;

    /// <summary>
    /// Booster levels from which power mines lay 3 and 5 rings.
    /// </summary>
    public const int LV_AIRSTRIKE_2 = 3;
    public const int LV_AIRSTRIKE_3 = 5;
}
