/*
 * Drives the Spine effect of one food item. Animation names join a prefix with an upgrade level
 * read from GameSetting, and GameSetting.IDRestaurant picks which level table is used. Start fills
 * a missing prefix from itemType and sets the starting animation. The public Play and Stop methods
 * then switch track 0 to click, potato, beer, coffee or cola clips. Each of them returns early
 * when itemEffect is unassigned.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class ItemSpine : MonoBehaviour
{
    public  SkeletonGraphic        itemEffect;
    public  string animPrefix;
    public  FoodType itemType;

    // Start is called before the first frame update
    void Start()
    {
        // Only a null or empty prefix is replaced. For BREAD the derived prefix is also empty, so
        // the starting animation is just the level, "1".
        if(animPrefix == null || animPrefix.Equals("")) {
            animPrefix = GetPrefixAnimationName();
        }
        InitStartingAnim();
        // GetPrefixAnimationName never returns "beer", so this runs only for a prefix set in the
        // inspector. It also applies to FRIED_UP and COFFEE_UP items, which InitStartingAnim
        // skips.
        if(animPrefix == "beer") {
            itemEffect.startingAnimation = animPrefix + GetCurrentItemLevel();
            itemEffect.Initialize(true);
        }
    }

    /// <summary>
    /// Returns 1 for BREAD, for a restaurant id other than 1 or 2, and for a type missing from the
    /// matching switch, such as COFFEE_UP. Otherwise it returns that type's GameSetting counter for
    /// that restaurant.
    /// </summary>
    private  int GetCurrentItemLevel() {
        if (itemType == FoodType.BREAD) {
            return 1;
        }
         else if(GameSetting.IDRestaurant == 2) {
            switch(itemType) {
                case FoodType.MEAT: 
                            return GameSetting.Meat_Up;
                case  FoodType.BURGER:
                            return GameSetting.Bun_Burger_Up;
                case FoodType.LECTURE:
                            return GameSetting.Lectuce_Up;
                case FoodType.TOMATO:
                            return GameSetting.Tomato_Up;
                case FoodType.SAUSAGE:
                            return GameSetting.Sausage_Up;
                case FoodType.BUN_HOTDOG: 
                            return GameSetting.Bun_Hotdog_Up;
                case FoodType.CHETKUP:
                            return GameSetting.Chetkup_Up;
                // In restaurant 2, FRIED_UP stays at level 1, while restaurant 1 reads BBQBeer_Up
                // for it.
                case FoodType.FRIED_UP:
                            return 1;
            }
        }
        else if(GameSetting.IDRestaurant == 1) {
            switch(itemType) {
                case FoodType.MEAT: 
                            return GameSetting.BBQMeat_Up;
                case FoodType.BURGER:
                            return GameSetting.BBQCorn_Up;
                case FoodType.LECTURE:
                            return GameSetting.BBQChili_Up;
                case FoodType.TOMATO:
                            return GameSetting.BBQSuppose_Up;
                case FoodType.SAUSAGE:
                            return GameSetting.BBQShirmp_Up;
                case FoodType.BUN_HOTDOG:
                            return GameSetting.BBQCucumber_Up;
                case FoodType.CHETKUP:
                            return GameSetting.BBQLemon_Up;
                case FoodType.FRIED_UP:
                            return GameSetting.BBQBeer_Up;
            }
        }

        return 1; 
        
    }

    /// <summary>
    /// Any unlisted type falls back to "B", as MEAT and BURGER do. Example: TOMATO gives "t", so
    /// with Tomato_Up at 3 in restaurant 2 the animation is "t3".
    /// </summary>
    private string GetPrefixAnimationName() {
        if (itemType == FoodType.BREAD) {
            return "";
        }
        switch(itemType) {
            case FoodType.MEAT: 
                        return "B";
            case  FoodType.BURGER:
                        return "B";
            case FoodType.LECTURE:
                        return "v";
            case FoodType.TOMATO:
                        return "t";
            case FoodType.SAUSAGE:
                        return "S";
            case FoodType.BUN_HOTDOG: 
                        return "H";
            case FoodType.CHETKUP:
                        return "k";
            case FoodType.FRIED_UP:
                        return "potato";
            default:
                return "B";
        }
    }

    public void PlayItemClickEffect() {
        if(itemEffect == null) { 
            return;
        }
        // Plays once without looping. The level is read at click time, so an upgrade made after
        // Start picks the new clip.
        itemEffect.AnimationState.SetAnimation(0, animPrefix + GetCurrentItemLevel(), false);
    }

    private  void InitStartingAnim() {
        // FRIED_UP and COFFEE_UP keep the skeleton's own starting animation.
        if(itemEffect == null || itemType == FoodType.FRIED_UP || itemType == FoodType.COFFEE_UP) { 
            return;
        }
        itemEffect.startingAnimation = animPrefix + GetCurrentItemLevel();
        itemEffect.Initialize(true);
    }


    public  void PlayPotatoEffect(int num) {
        if(itemEffect == null) { 
            return;
        }
        // A num of 0 plays "khay". Otherwise the name joins Fried_Up and num: Fried_Up 2 with num
        // 3 gives "potato2-3".
        if(num == 0 ) {
            itemEffect.AnimationState.SetAnimation(0, "khay", false);
        }
        else {
         itemEffect.AnimationState.SetAnimation(0, "potato" +  GameSetting.Fried_Up + "-" + num, false);
        }
    }

    public  void PlayBeerEffect() {
        if(itemEffect == null) { 
            return;
        }
      TrackEntry trackEntry =   itemEffect.AnimationState.SetAnimation(0, "beer" + GameSetting.BBQBeer_Up, false);
     // Speed scales with the cook time. With BBQTimeCookBeer at 7, timeScale is 1 / (7 / 2.333) ≈
     // 0.333, a third of normal speed; a shorter cook time plays it faster.
     trackEntry.timeScale = 1f / (Common.BBQTimeCookBeer/ 2.333f );

    }

    public  void StopBeerEffect() {
        if(itemEffect == null) { 
            return;
        }
        // Switches to the "-idle" clip of the same beer level, also without looping.
        itemEffect.AnimationState.SetAnimation(0, "beer" + GameSetting.BBQBeer_Up + "-idle", false);
    }

    public  void PlayCoffeeEffect(bool isopen) {
        if(itemEffect == null) { 
            return;
        }
        // isopen is also the loop flag: the closed idle clip plays once, and the open clip loops.
        if(!isopen) {
            itemEffect.AnimationState.SetAnimation(0, "may" + GameSetting.Machine_Coffee_Up + "-idle", isopen);
        }
        else {
             itemEffect.AnimationState.SetAnimation(0, "may" + GameSetting.Machine_Coffee_Up, isopen);
        }
    }

    public  void PlayColaEffect() {
        if(itemEffect == null) { 
            return;
        }
        TrackEntry trackEntry =  itemEffect.AnimationState.SetAnimation(0, "coc" + GameSetting.Coffee_Up, false);
        // With TimeCookCoffee at 4, timeScale is 1 / (4 / 2) = 0.5. The float 2f keeps this from
        // being integer division.
        trackEntry.timeScale = 1 / (Common.TimeCookCoffee/ 2f);
    }

    public void StopColaEffect() {
        if(itemEffect == null) { 
            return;
        }
         itemEffect.AnimationState.SetAnimation(0, "coc" + GameSetting.Coffee_Up + "-idle-empty", false);
    }
}
