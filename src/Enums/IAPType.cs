/// <summary>
/// Store product an IAPItem buys.
/// </summary>
public enum IAPType
{
    /// <summary>
    /// Values follow declaration order from 0: IAP_10_GEMS is 0, IAP_STARTERPARK 12,
    /// IAP_Apprentice_Pack 17.
    /// </summary>
    IAP_10_GEMS,
    IAP_35_GEMS,
    IAP_125_GEMS,
    IAP_300_GEMS,
    IAP_1000_GEMS,
    IAP_2500_GEMS,
    IAP_2500_COINS,
    IAP_5000_COINS,
    IAP_15000_COINS,
    IAP_30000_COINS,
    IAP_50000_COINS,
    IAP_100000_COINS,
    IAP_STARTERPARK,
    IAP_STARTERPARK_SALESOFF,
    IAP_BONUS,
    IAP_CHEF_COMBO_PACK,
    IAP_Sous_Chef_Pack,
    IAP_Apprentice_Pack,
}
