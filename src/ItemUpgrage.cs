/*
 * Plays one-off upgrade animations when its panel is enabled. RunAnimation reads the static
 * GameSetting upgrade flags. For each set flag it hides the item's normal skeleton, shows its
 * upgrade skeleton with an animation named from a letter and the new level, and starts Wait. After
 * 2.4 seconds Wait swaps the normal skeleton back with its own level animation. Each flag is
 * cleared after use, so the animation plays once per upgrade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class ItemUpgrage : MonoBehaviour
{
    public SkeletonGraphic ItemMeat;
    public SkeletonGraphic ItemPanburger;
    public SkeletonGraphic ItemBunburger;
    public SkeletonGraphic ItemLecture;
    public SkeletonGraphic ItemTomato;
    public SkeletonGraphic ItemSauce;
    public SkeletonGraphic ItemPanHotDog;
    public SkeletonGraphic ItemBunHotDog;
    public SkeletonGraphic ItemKetChup;
    public SkeletonGraphic ItemCoffe;
    public SkeletonGraphic MeatUpgrade;
    public SkeletonGraphic PanburgerUpgrade;
    public SkeletonGraphic BunburgerUpgrade;
    public SkeletonGraphic LectureUpgrade;
    public SkeletonGraphic TomatoUpgrade;
    public SkeletonGraphic SauceUpgrade;
    public SkeletonGraphic PanHotDogUpgrade;
    public SkeletonGraphic BunHotDogUpgrade;
    public SkeletonGraphic KetChupUpgrade;
    public SkeletonGraphic CoffeUpgrade;
    /// <summary>
    /// Holds the swaps whose wait has not ended. Wait removes its own entry before running it, so
    /// each swap runs once, either when the wait ends or in OnDisable.
    /// </summary>
    private List<System.Action> pendingSwaps = new List<System.Action>();
    void Start()
    {

    }
    void OnEnable()
    {
        RunAnimation();
    }
    /// <summary>
    /// A wait cut short by the panel closing still swaps its item back in.
    /// </summary>
    void OnDisable()
    {
        foreach (System.Action swap in pendingSwaps)
        {
            swap();
        }
        // Cleared after the loop, not inside it, because removing from a List during foreach
        // throws.
        pendingSwaps.Clear();
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Hides Item and shows ItemUpgrade. Initialize(true) rebuilds the upgrade skeleton so the new
    /// starting animation takes effect.
    /// </summary>
    void SetAnimation(SkeletonGraphic Item, SkeletonGraphic ItemUpgrade, string NameAnimation)
    {
        Item.gameObject.SetActive(false);
        ItemUpgrade.gameObject.SetActive(true);
        ItemUpgrade.startingAnimation = NameAnimation;
        ItemUpgrade.Initialize(true);
    }
    void RunAnimation()
    {
        // Example: with Meat_Up at 3, the upgrade skeleton plays "m3", and 2.4 seconds later
        // ItemMeat returns showing "B3".
        if (GameSetting.isUpgradeMeat)
        {
            SetAnimation(ItemMeat, MeatUpgrade, "m" + GameSetting.Meat_Up);
            StartCoroutine(Wait(ItemMeat, MeatUpgrade, "B" + GameSetting.Meat_Up));
            GameSetting.isUpgradeMeat = false;
        }
        // The pan burger, pan hotdog, coffee and fried flags are only cleared, with no animation.
        if (GameSetting.isUpgradePanburger)
        {
            GameSetting.isUpgradePanburger = false;
        }
        if (GameSetting.isUpgradeBunBurger)
        {
            SetAnimation(ItemBunburger, BunburgerUpgrade, "b" + GameSetting.Bun_Burger_Up);
            StartCoroutine(Wait(ItemBunburger, BunburgerUpgrade, "B" + GameSetting.Bun_Burger_Up));
            GameSetting.isUpgradeBunBurger = false;
        }
        if (GameSetting.isUpgradeLectuce)
        {
            SetAnimation(ItemLecture, LectureUpgrade, "v" + GameSetting.Lectuce_Up);
            StartCoroutine(Wait(ItemLecture, LectureUpgrade, "v" + GameSetting.Lectuce_Up));
            GameSetting.isUpgradeLectuce = false;
        }
        if (GameSetting.isUpgradeTomato)
        {
            SetAnimation(ItemTomato, TomatoUpgrade, "t" + GameSetting.Tomato_Up);
            StartCoroutine(Wait(ItemTomato, TomatoUpgrade, "t" + GameSetting.Tomato_Up));
            GameSetting.isUpgradeTomato = false;
        }
        if (GameSetting.isUpgradeSauce)
        {
            // The upgrade name uses lowercase "s" while the returning item uses "S". The bun
            // hotdog likewise pairs "sb" with "H", so both names must exist in their skeletons.
            SetAnimation(ItemSauce, SauceUpgrade, "s" + GameSetting.Sausage_Up);
            StartCoroutine(Wait(ItemSauce, SauceUpgrade, "S" + GameSetting.Sausage_Up));
            GameSetting.isUpgradeSauce = false;
        }
        if (GameSetting.isUpgradePanHotdog)
        {
            GameSetting.isUpgradePanHotdog = false;
        }
        if (GameSetting.isUpgradeBunHotdog)
        {
            SetAnimation(ItemBunHotDog, BunHotDogUpgrade, "sb" + GameSetting.Bun_Hotdog_Up);
            StartCoroutine(Wait(ItemBunHotDog, BunHotDogUpgrade, "H" + GameSetting.Bun_Hotdog_Up));
            GameSetting.isUpgradeBunHotdog = false;
        }
        if (GameSetting.isUpgradeKetchup)
        {
            SetAnimation(ItemKetChup, KetChupUpgrade, "k" + GameSetting.Chetkup_Up);
            StartCoroutine(Wait(ItemKetChup, KetChupUpgrade, "k" + GameSetting.Chetkup_Up));
            GameSetting.isUpgradeKetchup = false;
        }
        if (GameSetting.isUpgradeCoffee)
        {
            GameSetting.isUpgradeCoffee = false;
        }
        if (GameSetting.isUpgradeFried)
        {
            GameSetting.isUpgradeFried = false;
        }
    }
    IEnumerator Wait(SkeletonGraphic Item, SkeletonGraphic ItemUpgrade, string Animation)
    {
        // The swap is built and registered before the yield, so OnDisable can finish it if the
        // wait is cut short.
        System.Action swap = () =>
        {
            ItemUpgrade.gameObject.SetActive(false);
            Item.gameObject.SetActive(true);
            Item.startingAnimation = Animation;
            Item.Initialize(true);
        };
        pendingSwaps.Add(swap);
        yield return new WaitForSeconds(2.4f);
        pendingSwaps.Remove(swap);
        swap();

    }
}
