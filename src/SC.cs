/// <summary>
/// Declares integer constants for health, power, medkit and booster prices, price stepping tiers
/// and level thresholds; since they are const, their values are compiled into any code that reads
/// them.
/// </summary>
public class SC
{
    public const int INITIAL_HEALTH = 100;

    public const int HEALTH_STEP = 10;

    public const int HEALTH_BASE_COST = 50;

    public const int HEALTH_STEP_COST = 50;

    public const int INITIAL_POWER = 100;

    public const int POWER_STEP = 2;

    public const int POWER_BASE_COST = 10;

    public const int POWER_STEP_COST = 10;

    public const int MEDKIT_COST = 5;

    public const int BASE_PRICE_AIRSTRIKE = 7;

    public const int BASE_PRICE_CASHBOOSTER = 2;

    public const int BASE_PRICE_XPBOOSTER = 1;

    public const int BASE_ATTACK_BOOSTER = 1;

    /// <summary>
    /// Stepping rises by one per tier: 2, 3, 4.
    /// </summary>
    public const int PRICE_STEPPING_POWER_PRIMARY = 2;

    public const int PRICE_STEPPING_POWER_INTERMEDIATE = 3;

    public const int PRICE_STEPPING_POWER_ADVANCED = 4;

    /// <summary>
    /// Thresholds ascend: 1, 6, 12.
    /// </summary>
    public const int P_LEVEL_1 = 1;    //Primera zona

    public const int P_LEVEL_2 = 6;    //Segunda zona

    public const int P_LEVEL_3 = 12;    //Tercera zona

    public const int SPECIAL_POWER_STEP = 1;
}
