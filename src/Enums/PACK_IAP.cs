/// <summary>
/// Reward pack a GroupRewardIAP hands out.
/// </summary>
public enum PACK_IAP
{
    COINS_PACK1,
    COINS_PACK2,
    COINS_PACK3,
    COINS_PACK4,
    COINS_PACK5,
    COINS_PACK6,
    GEMS_PACK1,
    GEMS_PACK2,
    GEMS_PACK3,
    GEMS_PACK4,
    GEMS_PACK5,
    GEMS_PACK6,
    STARTERPACK,
    SPECIAL_OFFER,
    COMBO_PACK1,
    COMBO_PACK2,
    COMBO_PACK3,
    COMBO_PACK4,
}
