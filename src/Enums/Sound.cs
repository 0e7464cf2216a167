/// <summary>
/// Slots of AudioManage.LstSounds. Some callers index the list with the bare numbers: 0 coin
/// reward, 9 map music, 16 coin count, 19 spin reward.
/// </summary>
public enum Sound
{
    COIN = 0,
    BUTTON_CLICK = 1,
    SLIDE = 2,
    UPGRADE = 3,
    TRASH = 4,
    MEAT_DONE = 5,
    CONGRAT = 6,
    TIME_UP = 7,
    SHOW_ERROR = 8,
    MUSIC_MAP = 9,
    ORDER_FINISH = 10,
    IAP = 11,
    DRINK_FINISH = 12,
    TIME_CLOCK = 13,
    LEVEL_START = 14,
    UNLOCK = 15,
    COUNT_COIN = 16,
    COMBO3 = 17,
    MUSIC_SINGLE = 18,
    REWARD = 19,
    COMBO4 = 20,
    COMBO5 = 21,
    FOOD = 22,
    CHAR_HAPPY = 23,
    FRY_END = 24,
    MEAT_BURN = 25,
    SHOW_BUBBLE = 26,
    CAMERA = 27,
}
