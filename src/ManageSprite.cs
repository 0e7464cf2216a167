using UnityEngine;

/// <summary>
/// Sprites and prefabs of the food held in the waiter's hands and on the pans. LoadSprite fills
/// them for the restaurant being entered: the burger art comes from its downloaded bundle when it
/// is loaded, everything else from Resources.
/// </summary>
public static class ManageSprite
{
    // Burger: indexes 4-7 are the served dishes, so at least 8 entries.
    public static Sprite[] LstSprBurger;
    public static Sprite[] LstSprHotdog;
    public static Sprite[] LstSprCoffee;
    public static Sprite SprPotato;
    public static Sprite SprMuffin;
    public static Sprite SprSnack;
    // BBQ: meat and shrimp use index 3 for the cooked piece; beer index 1 is the full glass.
    public static Sprite[] LstSprBBQMeat;
    public static Sprite[] LstSprBBQShirmp;
    public static Sprite[] LstSprBBQBeer;
    public static Sprite BBQSprSoup;
    public static Sprite BBQSprCheese;
    // Dish prefabs for food ids 2-8, at index id - 2.
    public static GameObject[] LstFoodPrefab;

    public static void LoadSprite(int idRestaurant)
    {
        if (idRestaurant == 2 && GameSetting.myBundleBurger == null)
        {
            GameSetting.LoadBundleBurger("burger");
        }
        // Both families are filled whatever the restaurant, so no kitchen meets an empty list.
        LstSprBBQMeat = LoadSprites("BBQ/Hand/Meat", 4);
        LstSprBBQShirmp = LoadSprites("BBQ/Hand/Shirmp", 4);
        LstSprBBQBeer = LoadSprites("BBQ/Hand/Beer", 2);
        BBQSprSoup = LoadSprite("BBQ/Hand/Soup");
        BBQSprCheese = LoadSprite("BBQ/Hand/Cheese");
        LstFoodPrefab = LoadPrefabs("BBQ/Hand/Food", 7);
        LstSprBurger = LoadSprites("Burger/Hand/Burger", 8);
        LstSprHotdog = LoadSprites("Burger/Hand/Hotdog", 7);
        LstSprCoffee = LoadSprites("Burger/Hand/Coffee", 2);
        SprPotato = LoadSprite("Burger/Hand/Potato");
        SprMuffin = LoadSprite("Burger/Hand/Muffin");
        SprSnack = LoadSprite("Burger/Hand/Snack");
    }

    static Sprite[] LoadSprites(string path, int count)
    {
        Sprite[] list = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = LoadSprite(path + i);
        }
        return list;
    }

    static Sprite LoadSprite(string path)
    {
        // The burger bundle holds its sprites by file name; without it they come from Resources.
        if (GameSetting.myBundleBurger != null && path.StartsWith("Burger/"))
        {
            Sprite spr = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, path.Substring(path.LastIndexOf('/') + 1));
            if (spr != null)
                return spr;
        }
        return Resources.Load<Sprite>(path);
    }

    static GameObject[] LoadPrefabs(string path, int count)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Resources.Load<GameObject>(path + (i + 2));
        }
        return list;
    }
}
