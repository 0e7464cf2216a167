/*
 * Handles one waiter arrival in the seafood restaurant by working out which station he reached and
 * applying that station's effect to the shared hand state and to the station object. The last node
 * of LstPositionMove picks an area, and the first entry of GameManage.ListTypePos picks the
 * station inside it. The hand state is isHandLeft and isHandRight, idfoodL and idfoodR, and the
 * _handFood visuals. Pans reserve a slot or hand over a cooked item, prep points move an id one
 * stage along, machines and the soup tray give one item, holding bars swap one item, the bin
 * discards for coins, and seats go to ServeCusSeafood. Tutorial steps advance through TutorialHC
 * for matching levels. Two parallel switches cover the iPad and phone node numbers, and every
 * arrival ends in StateCharDone.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class CharacterObject : MonoBehaviour
{
    /// <summary>
    /// Reacts to the waiter reaching a station in the seafood restaurant. Only Target.PAYMENT is
    /// handled, so any other MoveTarget leaves all state as it was and skips StateCharDone. Hand
    /// ids: 0 empty, 1 soda, 2 to 4 the fish stages, 5 to 7 the lobster-pan stages (typed SHRIMP),
    /// 8 soup, 9 from BANHKEM1, 10 snack. Pickups always fill the left hand before the right.
    /// </summary>
    void CheckTargetActionSeafood()
    {
        // The whole method is a single switch on MoveTarget, and this method never assigns
        // MoveTarget itself. What an arrival does therefore depends only on the target set before
        // the call, together with the path, ListTypePos and the station objects read below.
        switch (MoveTarget)
        {
            // Every station in this restaurant is reached under the PAYMENT target, kitchen points
            // and seats alike. Which station it is comes from the path's last node and the chosen
            // TypeMovePos, not from MoveTarget.
            case Target.PAYMENT:
                // The last node of the move path identifies where the waiter stopped. Each case
                // below is a node number on the current layout, and IndexPos records which of six
                // areas (1 to 6) he now stands in. LstPositionMove must not be empty, or the index
                // -1 throws.
                var endNode = LstPositionMove[LstPositionMove.Length - 1];
                // ListTypePos[0] is the station chosen for this arrival. Several stations share
                // one node, so the node selects the area and curPos selects the station within it.
                var curPos = Singleton<GameManage>.Instance.ListTypePos[0];
                // The iPad and phone scenes use different node numbers for the same areas: 39/38
                // for area 1, 44/45 for area 4, 124/125 for area 5 and 130/131 for area 6. Nodes
                // 41 and 13 are shared. A station added or moved in one switch has to be mirrored
                // in the other with that layout's node number.
                if (GameSetting.isSceneIPAD)
                {
                    // iPad nodes matched here are 39, 41, 13, 44, 124 and 130. Within each node,
                    // an if-else chain compares curPos with that area's stations in order, so at
                    // most one station branch runs per arrival.
                    switch (endNode)
                    {
                        // On iPad, area 1 groups the two bar seats, the fish pan with its pickup
                        // point and two prep points, the soup pot, the soup tray and the recycle
                        // bin.
                        case 39:
                            // IndexPos is assigned before any station test. It therefore records
                            // the area even when curPos names a station that is not in this area
                            // and no branch below matches.
                            IndexPos = 1;

                            if (curPos == TypeMovePos.BAR1)
                            {
                                // LstItemClick 16 and 17 are the two bar seats. Bar customers are
                                // served with the first argument false, table and chair customers
                                // with true.
                                _itemClick = LstItemClick[16];
                                // The seat highlight is hidden before any test. It disappears even
                                // when the tutorial branch is skipped and the seat turns out to
                                // have nothing to serve.
                                _itemClick.CheckClick.SetActive(false);
                                // While the restaurant-3 tutorial runs, reaching bar seat 1 serves
                                // right away, without the lock, customer and order checks used
                                // otherwise, and then ends the tutorial.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // The tutorial branch calls ServeCusSeafood without testing
                                    // IsLock, the customer or the order list. The seat is passed
                                    // in whatever state the tutorial has set up.
                                    ServeCusSeafood(false, _itemClick);
                                    // The tutorial object is hidden first because the next
                                    // statement clears TutorialHC.Instance. After that, this
                                    // object can no longer be reached through Instance.
                                    TutorialHC.Instance.gameObject.SetActive(false);
                                    // Instance is cleared after hiding, so every later
                                    // TutorialHC.Instance != null test in this class treats the
                                    // tutorial as over. ServeCusSeafood has already run while it
                                    // was still set.
                                    TutorialHC.Instance = null;
                                    // Each tutorial level writes its own persisted key and then
                                    // sends a matching completion event. Levels other than 1, 2,
                                    // 3, 4, 7 and 8 still close the tutorial but record nothing.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        // Each case writes a key made of the prefix Tutorial_3_
                                        // and the level number, then reports the same string to
                                        // MyFirebaseTracking. The stored flag and the tracked
                                        // event therefore carry identical names for every listed
                                        // level.
                                        case 1:
                                            UserDataUtils.SetString("Tutorial_3_1", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_1");
                                            break;
                                        case 3:
                                            UserDataUtils.SetString("Tutorial_3_3", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_3");
                                            break;
                                        case 7:
                                            UserDataUtils.SetString("Tutorial_3_7", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_7");
                                            break;
                                        case 2:
                                            UserDataUtils.SetString("Tutorial_3_2", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_2");
                                            break;
                                        case 4:
                                            UserDataUtils.SetString("Tutorial_3_4", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_4");
                                            break;
                                        case 8:
                                            UserDataUtils.SetString("Tutorial_3_8", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_8");
                                            break;
                                    }
                                }
                                else if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    // The three tests are joined with && and short-circuit from
                                    // left to right. ObjCustomerCurrent is tested for null before
                                    // its ProductID list is read, and a customer whose list is
                                    // empty is not served.
                                    ServeCusSeafood(false, _itemClick);
                                }
                            }
                            else if (curPos == TypeMovePos.BAR2)
                            {
                                // Bar seat 2 has no tutorial branch. The restaurant-3 tutorial can
                                // be closed at this node only by a BAR1 arrival.
                                _itemClick = LstItemClick[17];
                                _itemClick.CheckClick.SetActive(false);

                                // Bar seat 2 uses the same lock, customer and non-empty order
                                // guard as the normal path of bar seat 1. A failed guard leaves
                                // only the hidden highlight as an effect.
                                if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(false, _itemClick);
                                }
                            }
                            else if (curPos == TypeMovePos.POINT1)
                            {
                                // The pan logic lives on LstItemClick[2], but the highlight
                                // cleared here belongs to LstItemClick[1], the point the waiter
                                // walks to for raw fish.
                                _itemClick = LstItemClick[2];
                                // Only the highlight on LstItemClick[1] is hidden here. The pan's
                                // own highlight on LstItemClick[2] stays as it is until a POINT2
                                // arrival, which hides it.
                                LstItemClick[1].CheckClick.SetActive(false);
                                // With Pan_Fish_Up equal to 1 only slot 0 is used. Any other value
                                // lets slot 1 take the next fish once slot 0 is marked. When every
                                // usable slot already has isNull set, no fish is added.
                                if (GameSetting.Pan_Fish_Up == 1)
                                {
                                    // Example with Pan_Fish_Up 1: slot 0 is free, so it is marked
                                    // and the pan opens. On the next POINT1 arrival slot 0 is
                                    // still marked, so this branch adds nothing while that flag
                                    // stays set.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        // The slot is marked before OpenPanFish runs, so the
                                        // checks above will not pick it again on the next arrival.
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        // OpenPanFish takes no argument, so the slot just reserved
                                        // is not passed to it. Only the isNull flag set on the
                                        // line above records which slot was chosen.
                                        OpenPanFish();
                                    }
                                }
                                else
                                {
                                    // Example with Pan_Fish_Up 2: the first arrival marks slot 0
                                    // and the second marks slot 1. A third arrival finds both
                                    // flags set and opens nothing. At most one slot is reserved
                                    // per arrival.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanFish();
                                    }
                                    else if (_itemClick._controPan.LstClock[1].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[1].isNull = true;
                                        OpenPanFish();
                                    }
                                }
                                // Step 3 is set whenever any tutorial is active, with no
                                // restaurant check, and even when no slot was free.
                                if (TutorialHC.Instance != null)
                                {
                                    // SetStep(3) runs after the slot logic. The tutorial advances
                                    // even when every usable slot was already reserved and
                                    // OpenPanFish was not called.
                                    TutorialHC.Instance.SetStep(3);
                                }
                            }
                            else if (curPos == TypeMovePos.POINT2)
                            {
                                _itemClick = LstItemClick[2];
                                // Here the pan's own highlight, LstItemClick[2], is hidden. This
                                // is the same object whose two slots are read below.
                                _itemClick.CheckClick.SetActive(false);
                                // One cooked fish is taken per arrival. When both slots are done,
                                // the slot with the larger time is emptied first, and a tie picks
                                // slot 1. Example: times 4 and 2 take slot 0 and leave slot 1 for
                                // the next trip; times 3 and 3 take slot 1.
                                if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // The slot times are compared only when both slots report
                                    // isComplete. With a single ready slot, the branches further
                                    // down choose by isComplete alone and never read time.
                                    if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
                                    {
                                        // The left hand is filled first and the right only when
                                        // the left is busy. The bin and holding-bar code treats
                                        // the right hand as the second slot and relies on this
                                        // order.
                                        if (isHandLeft == false)
                                        {
                                            // In this method checkFood1L is raised only by pan
                                            // pickups. Prep points, soda machines, the soup tray,
                                            // snack and cake fill the left hand without touching
                                            // it.
                                            checkFood1L = true;
                                            // Id 2 is the first fish stage. POINT3 accepts exactly
                                            // 2 and POINT4 exactly 3, so this value is what lets
                                            // the fish enter the prep chain.
                                            idfoodL = 2;
                                            // InitFoodLeft draws the item from its id, and
                                            // TypeLeft is set separately on the next line. Both
                                            // are needed, because the bin test reads TypeLeft and
                                            // TypeRight rather than the ids.
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.FISH;
                                            // isHandLeft becomes true only after the hand has been
                                            // drawn and typed. Later pickups in this method test
                                            // this flag, not idfoodL, to find a free hand.
                                            isHandLeft = true;
                                            // GetFood is called only after a hand has accepted the
                                            // fish, so with both hands full the slot keeps its
                                            // food.
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            // The right-hand pickup mirrors the left one: it sets
                                            // its own check flag, id 2, the FISH type and the
                                            // occupied flag, then the same slot is emptied.
                                            checkFood1R = true;
                                            idfoodR = 2;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.FISH;
                                            isHandRight = true;
                                            // Slot 0 is emptied whichever hand took the fish,
                                            // because the slot was chosen from the two times
                                            // before the hands were looked at.
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else
                                        {
                                            // Both hands full: CheckFullHand(0) is the only
                                            // effect, and the pan is not touched.
                                            CheckFullHand(0);
                                        }
                                    }
                                    else
                                    {
                                        // This branch covers both slots complete with slot 1's
                                        // time greater than or equal to slot 0's, so slot 1 is the
                                        // one handed over.
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            idfoodL = 2;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.FISH;
                                            isHandLeft = true;
                                            // Only slot 1 is emptied here, so slot 0 stays
                                            // complete and can be collected on a later POINT2
                                            // arrival.
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 2;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.FISH;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else
                                        {
                                            // As in the slot 0 branch, full hands leave slot 1
                                            // complete and untouched. The only effect is the
                                            // CheckFullHand(0) call.
                                            CheckFullHand(0);
                                        }
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[0].isComplete)
                                {
                                    // CurrentIndexTemp is set to 5 only when exactly one slot is
                                    // ready. The both-ready path leaves it unchanged.
                                    CurrentIndexTemp = 5;
                                    // CurrentIndexTemp was set just above, so it keeps the value 5
                                    // even when this hand check ends in CheckFullHand(0) and no
                                    // fish is taken.
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 2;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.FISH;
                                        isHandLeft = true;
                                        // Only slot 0 is complete in this branch, so it is the one
                                        // emptied and slot 1 is left in whatever state it is in.
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 2;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.FISH;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // This branch runs only when slot 0 is not complete. A lone
                                    // ready slot 1 is handled exactly like a lone ready slot 0,
                                    // including the CurrentIndexTemp assignment.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 2;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.FISH;
                                        isHandLeft = true;
                                        // Slot 1 is emptied only after the left hand has been
                                        // filled, drawn and typed, matching the order used for
                                        // slot 0.
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 2;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.FISH;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else
                                    {
                                        // With both hands full, the only effect is
                                        // CheckFullHand(0). CurrentIndexTemp has already been
                                        // changed by then.
                                        CheckFullHand(0);
                                    }
                                }
                                // Steps follow the level: level 1 moves to step 7 after picking
                                // fish, and levels 3 and 7 move to step 5. This runs even if no
                                // fish was taken. Other levels keep the current step.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Levels without a case here, including 2, 4 and 8, keep their
                                    // current step at this station.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 1:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 3:
                                        case 7:
                                            TutorialHC.Instance.SetStep(5);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT3)
                            {
                                // LstItemClick[3] is both the station whose highlight is hidden
                                // and the one held in _itemClick. No state on it is read; only the
                                // hand ids decide the outcome.
                                _itemClick = LstItemClick[3];
                                _itemClick.CheckClick.SetActive(false);
                                // Each prep station upgrades one matching item per visit, left
                                // hand first: id 2 becomes 3 and the hand type stays FISH. If both
                                // hands hold 2, only the left changes and the right needs another
                                // visit. Holding no id 2 at all gets the same CheckFullHand(0)
                                // response as full hands.
                                if (idfoodL == 2)
                                {
                                    // Example: left 2 and right 2 become left 3 and right 2. A
                                    // second visit then gives left 3 and right 3.
                                    idfoodL = 3;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 2)
                                {
                                    idfoodR = 3;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // This also fires when a hand holds an item from another
                                    // chain, such as lobster 5 or soda 1, because only id 2 is
                                    // accepted at this point.
                                    CheckFullHand(0);
                                }
                                // Level 3 finishes its walkthrough at step 7 here, while level 7
                                // continues to step 6.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Levels 1, 2, 4 and 8 have no case here, so their tutorial
                                    // step does not move at the first fish prep point.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 3:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 7:
                                            TutorialHC.Instance.SetStep(6);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT4)
                            {
                                // At the second fish prep point, LstItemClick[4] is put in
                                // _itemClick and its highlight is hidden, whatever the hands hold.
                                _itemClick = LstItemClick[4];
                                _itemClick.CheckClick.SetActive(false);
                                // Same rule one stage further: 3 becomes 4. An item still at 2
                                // must pass POINT3 first, because nothing here accepts it.
                                if (idfoodL == 3)
                                {
                                    // Example: left 3 and right 2 become left 4 and right 2. The
                                    // right item still has to visit POINT3 before this station
                                    // will take it.
                                    idfoodL = 4;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 3)
                                {
                                    idfoodR = 4;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // Ids 2 and 4 both end here: 2 has not yet been through
                                    // POINT3, and 4 has already passed this stage.
                                    CheckFullHand(0);
                                }
                                // Only level 7 reaches step 7 at this station.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Only level 7 has a case in this switch, so for every other
                                    // level the tutorial step stays as it was at POINT4.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 7:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.SOUP)
                            {
                                // The pot and its tray are separate entries. The pot is
                                // LstItemClick[9], and ready bowls are collected from
                                // LstItemClick[10]'s clock at TRAYSOUP.
                                _itemClick = LstItemClick[9];
                                _itemClick.CheckClick.SetActive(false);
                                // Reaching the soup pot only shows its clock while the batch is
                                // not complete. A complete batch is collected at TRAYSOUP instead.
                                if (_itemClick._clock.isComplete != true)
                                {
                                    // Only the pot's clock object is shown. No hand state or id
                                    // changes at the pot, so this arrival never fills a hand.
                                    _itemClick._clock.gameObject.SetActive(true);
                                }
                            }
                            else if (curPos == TypeMovePos.TRAYSOUP)
                            {
                                // The tray is LstItemClick[10]. Its own clock holds the bowls in
                                // LstCoffee and their sprites in FriedFood, indexed together.
                                _itemClick = LstItemClick[10];
                                _itemClick.CheckClick.SetActive(false);
                                // Only the first Pan_Soup_Up entries of LstCoffee are scanned, and
                                // a non-zero entry is a ready bowl. One bowl is taken per visit,
                                // and the first ready bowl ends the loop even when both hands are
                                // full. With no ready bowl nothing happens.
                                for (int i = 0; i < GameSetting.Pan_Soup_Up; i++)
                                {
                                    // The loop reads LstCoffee from index 0 upward, so the lowest
                                    // ready index is served first. Example: Pan_Soup_Up 3 with
                                    // entries 0, 4 and 4 takes index 1 and leaves index 2 for the
                                    // next visit.
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            // The entry is cleared and its bowl sprite hidden
                                            // before the hand is filled. LstCoffee and FriedFood
                                            // stay in step for the same index.
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            // Soup is id 8 and typed SOUP. No station in this
                                            // method changes it further, so it stays 8 until it is
                                            // served, binned or put on a holding bar.
                                            idfoodL = 8;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SOUP;
                                            // isComplete is cleared after any bowl is taken, even
                                            // if further entries are still non-zero.
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            // The right hand receives the bowl only when the left
                                            // is occupied. The tray entry and sprite are cleared
                                            // first, as in the left-hand branch.
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 8;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SOUP;
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            // The loop breaks here even with both hands full. One
                                            // CheckFullHand(0) call happens however many bowls are
                                            // ready, and all of them stay on the tray.
                                            CheckFullHand(0);
                                            break;
                                        }

                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.RECYCLE)
                            {
                                // The bin is LstItemClick[15]. Its highlight is hidden on every
                                // arrival, and its EffectMinusCoin plays only when something is
                                // actually discarded.
                                _itemClick = LstItemClick[15];
                                _itemClick.CheckClick.SetActive(false);
                                // Nothing is binned while either hand holds an item typed RECYCLE.
                                if (_handFood.TypeLeft != TypeFoodLeft.RECYCLE && _handFood.TypeRight != TypeFoodRight.RECYCLE)
                                {
                                    // The right hand is tested first. Because pickups fill the
                                    // left before the right, isHandRight true normally means both
                                    // hands are loaded.
                                    if (isHandRight == true)
                                    {
                                        // The coin effect, the Current_Coins deduction and the
                                        // top-bar refresh all come before the hand changes, so the
                                        // charge is the same whichever hand is emptied.
                                        _itemClick.EffectMinusCoin();
                                        // Fixed penalty of 3 coins per binned item, for example 10
                                        // coins drop to 7. The top bar is refreshed straight
                                        // after.
                                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                                        TopBar.instance.updateProgressCoin();
                                        // With the right hand occupied, the left-hand item is the
                                        // one thrown away. idfoodL is overwritten by the
                                        // right-hand id, the right hand is emptied, and its food
                                        // is redrawn on the left, so the left hand stays occupied
                                        // and isHandLeft stays true. Example: left 4 and right 8
                                        // become left 8 and right 0.
                                        idfoodL = idfoodR;
                                        // The right id is zeroed only after it has been copied
                                        // into idfoodL. Swapping these two lines would copy 0 into
                                        // the left hand.
                                        idfoodR = 0;
                                        isHandRight = false;
                                        // RemoveFoodRight clears the right sprite, and
                                        // InitFoodLeft then redraws the left hand from the copied
                                        // id. On screen, the right item appears to move into the
                                        // left hand.
                                        _handFood.RemoveFoodRight();
                                        _handFood.InitFoodLeft(idfoodL);
                                        // StateChangeHandAnimation gets true because one hand
                                        // still holds food after the discard.
                                        StateChangeHandAnimation(true);
                                        AudioManage.instance.PlaySoundTrash();
                                        // isItemRecebin is set on every binning, whichever hand
                                        // was emptied.
                                        GameSetting.isItemRecebin = true;
                                    }
                                    else if (isHandLeft == true)
                                    {
                                        // This branch is reached only when the right hand is empty
                                        // and the left is full. The single item is dropped,
                                        // idfoodL becomes 0, and the animation gets false. With
                                        // both hands empty neither branch runs and no coins are
                                        // taken.
                                        _itemClick.EffectMinusCoin();
                                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                                        TopBar.instance.updateProgressCoin();
                                        idfoodL = 0;
                                        _handFood.RemoveFoodLeft();
                                        StateChangeHandAnimation(false);
                                        AudioManage.instance.PlaySoundTrash();
                                        GameSetting.isItemRecebin = true;
                                    }
                                }
                            }
                            // Every area case ends in the idle animation, whether or not any
                            // station in it matched.
                            StateIdleAnimation();
                            // Only this break leaves the node case. The idle animation above runs
                            // for every BAR1 to RECYCLE outcome, including arrivals that matched
                            // no station.
                            break;


                        // On iPad, area 2 holds only the snack station. On phones, snack belongs
                        // to area 4 and node 41 only sets IndexPos and idles.
                        case 41:
                            // IndexPos becomes 2 whether or not curPos is SNACK. Any other station
                            // name at this node only idles.
                            IndexPos = 2;

                            if (curPos == TypeMovePos.SNACK)
                            {
                                // LstItemClick[14] is used only for its highlight. No stock or
                                // clock on it is read or changed, so the station never runs out.
                                _itemClick = LstItemClick[14];
                                _itemClick.CheckClick.SetActive(false);
                                if (isHandLeft == false)
                                {
                                    // Snack comes from an endless source: only a free hand is
                                    // filled and no station state changes. With both hands full,
                                    // CheckFullHand(0) is the only effect.
                                    idfoodL = 10;
                                    _handFood.InitFoodLeft(idfoodL);
                                    isHandLeft = true;
                                }
                                else if (isHandRight == false)
                                {
                                    idfoodR = 10;
                                    _handFood.InitFoodRight(idfoodR);
                                    isHandRight = true;
                                }
                                else
                                {
                                    CheckFullHand(0);
                                }
                            }
                            // The idle animation follows the snack pickup, or follows nothing at
                            // all when curPos is some other station.
                            StateIdleAnimation();

                            break;
                        // Node 13 has the same number on both layouts. It is area 3, the two
                        // one-item holding bars.
                        case 13:
                            IndexPos = 3;

                            // BARWAIT1 is a one-item holding slot. isFull decides whether this
                            // visit drops food off or picks it up; a visit never does both.
                            if (curPos == TypeMovePos.BARWAIT1)
                            {
                                // LstItemClick[18] keeps the held item only as its idFood field.
                                // isFull tells whether that field is currently in use.
                                _itemClick = LstItemClick[18];
                                _itemClick.CheckClick.SetActive(false);
                                // A drop-off happens only while the bar is empty. If neither hand
                                // holds an id above 0, neither drop-off branch runs and the bar
                                // stays empty with no feedback on this layout.
                                if (_itemClick.isFull != true)
                                {
                                    // Drop-off prefers the right hand, the reverse of the pickup
                                    // order, and a hand is used only if its id is above 0.
                                    if (isHandRight == true && idfoodR > 0)
                                    {
                                        // The right sprite is removed before idFood is written,
                                        // and the bar then draws the same id with InitFoodBar.
                                        _handFood.RemoveFoodRight();
                                        _itemClick.idFood = idfoodR;
                                        _itemClick.InitFoodBar(idfoodR);
                                        // The bool passed to StateChangeHandAnimation tells
                                        // whether a hand still holds food after the change. It is
                                        // true here because the left hand is still loaded.
                                        StateChangeHandAnimation(true);
                                        // idfoodR is cleared after the animation call, while the
                                        // left hand still holds its item.
                                        idfoodR = 0;
                                        _itemClick.isFull = true;
                                    }
                                    else if (isHandLeft == true && idfoodL > 0)
                                    {
                                        // The left-hand drop-off runs only when the right branch
                                        // did not, that is when the right hand is empty or holds
                                        // id 0.
                                        _handFood.RemoveFoodLeft();
                                        _itemClick.idFood = idfoodL;
                                        _itemClick.InitFoodBar(idfoodL);
                                        // idfoodL is set to 0 before ChangeFoodHand runs and
                                        // before the animation state is chosen.
                                        idfoodL = 0;
                                        // When the left item is dropped while the right still
                                        // holds food, ChangeFoodHand moves the right item across
                                        // so the left remains the first occupied hand. Otherwise
                                        // both hands are now empty.
                                        if (isHandRight == true)
                                        {
                                            ChangeFoodHand();
                                            StateChangeHandAnimation(true);
                                        }
                                        else
                                        {
                                            StateChangeHandAnimation(false);
                                        }
                                        // isFull is set last, after the hand has been updated, so
                                        // the next arrival at this bar takes the pickup path.
                                        _itemClick.isFull = true;
                                    }
                                }
                                else
                                {
                                    // CheckFullHand(0) runs on every pickup attempt at a full bar,
                                    // before the hands are looked at, and a second time if both
                                    // hands turn out to be occupied.
                                    CheckFullHand(0);
                                    // The first CheckFullHand(0) has already run. Now the left
                                    // hand is tried first, matching the pickup order used
                                    // everywhere else in this method.
                                    if (isHandLeft != true)
                                    {
                                        // isHandLeft is set before the id is copied. The bar item
                                        // is then rebuilt in the hand from idFood alone.
                                        isHandLeft = true;
                                        // The bar keeps only the id, so the hand is rebuilt from
                                        // it. RemoveFoodBar and hiding Img1 clear the bar's
                                        // visuals, and CheckFoodIDSeafood receives the side (true
                                        // for left) together with the id. isFull is reset last,
                                        // freeing the slot for the next drop-off.
                                        idfoodL = _itemClick.idFood;
                                        // idFood is read into idfoodL before RemoveFoodBar and
                                        // before Img1 is hidden, so the id is captured before the
                                        // bar's visuals are cleared.
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodLeft(idfoodL);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        // CheckFoodIDSeafood receives the side and the id just
                                        // restored, so the hand can be set up again from the id
                                        // alone.
                                        CheckFoodIDSeafood(true, idfoodL);
                                        _itemClick.isFull = false;
                                    }
                                    else if (isHandRight != true)
                                    {
                                        // The right hand is used only when the left is already
                                        // occupied. The id and visuals are restored in the same
                                        // order as for the left.
                                        isHandRight = true;
                                        idfoodR = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodRight(idfoodR);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(false, idfoodR);
                                        _itemClick.isFull = false;
                                    }
                                    else
                                    {
                                        // With both hands occupied, this second CheckFullHand(0)
                                        // is the only further effect. idFood, the bar sprite and
                                        // isFull are left as they were.
                                        CheckFullHand(0);
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.BARWAIT2)
                            {
                                // Holding bar 2 is LstItemClick[19]. On this layout it repeats bar
                                // 1's logic step for step, using its own isFull and idFood.
                                _itemClick = LstItemClick[19];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.isFull != true)
                                {
                                    // The right hand goes onto the bar first, as at bar 1. The
                                    // right id is cleared after the animation call.
                                    if (isHandRight == true && idfoodR > 0)
                                    {
                                        _handFood.RemoveFoodRight();
                                        _itemClick.idFood = idfoodR;
                                        _itemClick.InitFoodBar(idfoodR);
                                        StateChangeHandAnimation(true);
                                        idfoodR = 0;
                                        _itemClick.isFull = true;
                                    }
                                    else if (isHandLeft == true && idfoodL > 0)
                                    {
                                        // The left-hand drop-off at bar 2 clears idfoodL before
                                        // deciding whether the right item has to move across.
                                        _handFood.RemoveFoodLeft();
                                        _itemClick.idFood = idfoodL;
                                        _itemClick.InitFoodBar(idfoodL);
                                        idfoodL = 0;
                                        if (isHandRight == true)
                                        {
                                            ChangeFoodHand();
                                            StateChangeHandAnimation(true);
                                        }
                                        else
                                        {
                                            StateChangeHandAnimation(false);
                                        }
                                        _itemClick.isFull = true;
                                    }
                                }
                                else
                                {
                                    // Pickup from a full bar 2 begins with CheckFullHand(0),
                                    // before either hand is tested.
                                    CheckFullHand(0);
                                    if (isHandLeft != true)
                                    {
                                        isHandLeft = true;
                                        // Bar 2's stored id moves into the left hand.
                                        // RemoveFoodBar and hiding Img1 then clear the bar's
                                        // visuals.
                                        idfoodL = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodLeft(idfoodL);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(true, idfoodL);
                                        _itemClick.isFull = false;
                                    }
                                    else if (isHandRight != true)
                                    {
                                        isHandRight = true;
                                        idfoodR = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodRight(idfoodR);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(false, idfoodR);
                                        _itemClick.isFull = false;
                                    }
                                    else
                                    {
                                        // Both hands full at bar 2 on iPad: a second
                                        // CheckFullHand(0) runs, and the bar keeps its item.
                                        CheckFullHand(0);
                                    }
                                }
                            }
                            StateIdleAnimation();

                            break;
                        // On iPad, node 44 is area 4: the lobster pan with its pickup point and
                        // two later points, four soda machines and the cake station.
                        case 44:
                            IndexPos = 4;

                            if (curPos == TypeMovePos.POINT5)
                            {
                                // Lobster follows the same split as fish. The pan logic is on
                                // LstItemClick[6], while POINT5 is the raw-lobster point whose
                                // highlight is hidden.
                                _itemClick = LstItemClick[6];
                                // The lobster pan is LstItemClick[6], and the highlight cleared
                                // belongs to LstItemClick[5], the raw-lobster point.
                                LstItemClick[5].CheckClick.SetActive(false);
                                // Same slot rule as the fish pan, driven by Pan_Lobster_Up: a
                                // value of 1 allows slot 0 only, any other value allows slots 0
                                // then 1.
                                if (GameSetting.Pan_Lobster_Up == 1)
                                {
                                    // Example with Pan_Lobster_Up 1: only slot 0 can be reserved.
                                    // With slot 0 already marked, an arrival neither marks a slot
                                    // nor calls OpenPanLobster.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        // OpenPanLobster is called only after the slot flag is
                                        // set, and it receives no slot index.
                                        OpenPanLobster();
                                    }
                                }
                                else
                                {
                                    // Any Pan_Lobster_Up other than 1 tries slot 0 first, then
                                    // slot 1, reserving at most one slot per arrival.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanLobster();
                                    }
                                    else if (_itemClick._controPan.LstClock[1].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[1].isNull = true;
                                        OpenPanLobster();
                                    }
                                }
                                if (TutorialHC.Instance != null)
                                {
                                    // Step 9 is set whenever any tutorial is active, with no
                                    // restaurant check.
                                    TutorialHC.Instance.SetStep(9);
                                }
                            }
                            else if (curPos == TypeMovePos.POINT6)
                            {
                                // The lobster pickup point clears the highlight on the pan itself,
                                // LstItemClick[6], the object whose slots are read below.
                                _itemClick = LstItemClick[6];
                                _itemClick.CheckClick.SetActive(false);
                                // Lobster pickup follows the fish rule: the larger time is taken
                                // first, a tie goes to slot 1, and the hand receives id 5 typed
                                // SHRIMP.
                                if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // The slot times are compared only when both lobster slots are
                                    // complete. The comparison is strict, so equal times take slot
                                    // 1.
                                    if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            // Lobster starts at id 5, typed SHRIMP. POINT7 turns 5
                                            // into 6 and POINT8 turns 6 into 7, so the id set here
                                            // is the entry to that chain.
                                            idfoodL = 5;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                            isHandLeft = true;
                                            // Slot 0 is emptied only after the left hand has been
                                            // filled, drawn and typed.
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 5;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else
                                        {
                                            // With both hands full, both lobster slots remain
                                            // complete and the only effect is CheckFullHand(0).
                                            CheckFullHand(0);
                                        }
                                    }
                                    else
                                    {
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            idfoodL = 5;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                            isHandLeft = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 5;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                        }
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[0].isComplete)
                                {
                                    // As with fish, CurrentIndexTemp becomes 5 only when a single
                                    // slot is ready.
                                    CurrentIndexTemp = 5;
                                    // CurrentIndexTemp is already 5 at this point, whichever way
                                    // the hand check below turns out.
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 5;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                        isHandLeft = true;
                                        // Only slot 0 is ready in this branch, so only it is
                                        // emptied. Slot 1 keeps whatever state it had.
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 5;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // This branch runs only when slot 0 is not complete and slot 1
                                    // is.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 5;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                        isHandLeft = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 5;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else
                                    {
                                        // Full hands leave the ready slot 1 untouched;
                                        // CheckFullHand(0) is the only further effect.
                                        CheckFullHand(0);
                                    }
                                }
                                // Level 2 moves to step 7 after taking lobster, and levels 4 and 8
                                // move to step 11. The step changes even when the hands were full.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // The step switch runs after the pickup whether or not any
                                    // lobster was taken. Levels 1, 3 and 7, which use the fish
                                    // chain, have no case here.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 2:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 4:
                                        case 8:
                                            TutorialHC.Instance.SetStep(11);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT7)
                            {
                                // The first lobster prep point is LstItemClick[7]. Its highlight
                                // is hidden on arrival whatever the hands hold.
                                _itemClick = LstItemClick[7];
                                _itemClick.CheckClick.SetActive(false);
                                // Lobster id 5 becomes 6, left hand first and one item per visit.
                                // Holding no id 5 ends in CheckFullHand(0).
                                if (idfoodL == 5)
                                {
                                    // Example: left 5 and right 5 become left 6 and right 5. A
                                    // second visit turns the right item into 6.
                                    idfoodL = 6;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 5)
                                {
                                    idfoodR = 6;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // Fish ids such as 2 or 3, and lobster already at 6 or 7, all
                                    // fall through to CheckFullHand(0) here.
                                    CheckFullHand(0);
                                }
                                // Level 4 ends at step 7 here, while level 8 goes on to step 12.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Only levels 4 and 8 have cases here. Level 2 keeps its
                                    // current step at this point.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 4:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 8:
                                            TutorialHC.Instance.SetStep(12);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT8)
                            {
                                // The final lobster point is LstItemClick[8]. Nothing on it is
                                // read; only the hand ids decide.
                                _itemClick = LstItemClick[8];
                                _itemClick.CheckClick.SetActive(false);
                                // Final lobster stage: id 6 becomes 7. An item at 5 must visit
                                // POINT7 first.
                                if (idfoodL == 6)
                                {
                                    // Example: left 6 and right 5 become left 7 and right 5. The
                                    // right item still needs POINT7 first.
                                    idfoodL = 7;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 6)
                                {
                                    idfoodR = 7;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // A lobster still at 5, or one already at 7, is not accepted
                                    // here and ends in CheckFullHand(0).
                                    CheckFullHand(0);
                                }
                                // Only level 8 reaches step 7 at this station.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 8:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE)
                            {
                                // The first soda machine is LstItemClick[11], and cups are taken
                                // from its own clock.
                                _itemClick = LstItemClick[11];
                                _itemClick.CheckClick.SetActive(false);
                                // Arriving at COFFEE also clears the highlight on
                                // LstItemClick[12].
                                LstItemClick[12].CheckClick.SetActive(false);
                                // Only the first Machine_Soda_Up entries of LstCoffee are scanned.
                                // One cup is taken per visit, and the first ready cup ends the
                                // loop even if both hands are full.
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    // Example: Machine_Soda_Up 2 with LstCoffee entries 0 and 1
                                    // skips index 0 and hands over index 1. Entries beyond the
                                    // bound are never read, even if non-zero.
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            // Soda is id 1, typed SODA. No station in this method
                                            // changes it further.
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            // After a cup is taken the machine clock is shown
                                            // again and isComplete is cleared. Unlike the soup
                                            // tray, this happens on the same object the cup came
                                            // from.
                                            _itemClick._clock.gameObject.SetActive(true);
                                            // isComplete is cleared on the machine after any
                                            // single cup is taken, even if later entries still
                                            // hold cups.
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            // With both hands full, the first ready cup ends the
                                            // loop after one CheckFullHand(0), and every cup stays
                                            // in the machine.
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE1)
                            {
                                // Same cup rule for this machine: one ready cup into the first
                                // free hand, then the clock is shown and isComplete reset.
                                _itemClick = LstItemClick[12];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            // The cup entry is cleared and its sprite hidden
                                            // before the hand is filled, keeping the two lists in
                                            // step for index i.
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            // The loop ends here with both hands full, leaving all
                                            // of this machine's cups in place.
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE2)
                            {
                                // COFFEE2 works on LstItemClick[19], the entry that BARWAIT2 uses
                                // as holding bar 2, so it hides that entry's highlight and reads
                                // that entry's clock.
                                _itemClick = LstItemClick[19];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            // The first ready cup at index i is zeroed, its sprite
                                            // is hidden, and it becomes soda id 1 in the left
                                            // hand.
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE3)
                            {
                                // Same cup rule on LstItemClick[24]: the loop bound is
                                // Machine_Soda_Up and one cup is taken per visit.
                                _itemClick = LstItemClick[24];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            // The left hand is filled from the first non-zero
                                            // entry, and the machine's clock is then shown and
                                            // reset, as at the other soda machines.
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.BANHKEM1)
                            {
                                // The cake station is LstItemClick[13]. Only its highlight is
                                // touched; no stock or clock is read.
                                _itemClick = LstItemClick[13];
                                _itemClick.CheckClick.SetActive(false);
                                // Cake works like snack: id 9 goes into the first free hand, and
                                // no stock is tracked.
                                if (isHandLeft == false)
                                {
                                    // Cake is id 9 with no type assignment in this branch. The
                                    // hand type keeps whatever value it had before.
                                    idfoodL = 9;
                                    _handFood.InitFoodLeft(idfoodL);
                                    isHandLeft = true;
                                }
                                else if (isHandRight == false)
                                {
                                    idfoodR = 9;
                                    _handFood.InitFoodRight(idfoodR);
                                    isHandRight = true;
                                }
                                else
                                {
                                    // Both hands full at the cake station: CheckFullHand(0) is the
                                    // only effect, and the cake source is not changed.
                                    CheckFullHand(0);
                                }
                            }
                            // The idle animation runs after any area 4 arrival, including one
                            // whose curPos matched none of the listed stations.
                            StateIdleAnimation();

                            break;
                        // On iPad, node 124 is area 5: table 1 and its two chairs, which are
                        // LstItemClick 20 and 21.
                        case 124:
                            IndexPos = 5;

                            // A table arrival needs food in at least one hand and serves exactly
                            // one seat of the pair 20/21. Unlike a chair arrival, it clears no
                            // highlight and does not check the pending order count. A locked seat
                            // with no customer is never served.
                            if (curPos == TypeMovePos.TABLE1)
                            {
                                // Food in either hand is enough to continue. The held ids are not
                                // compared with either customer's order at this point.
                                if (idfoodL > 0 || idfoodR > 0)
                                {
                                    // Both seats locked: the customer fields decide. If neither
                                    // seat has a customer, nothing is served even though food is
                                    // in hand.
                                    if (LstItemClick[20].IsLock == true && LstItemClick[21].IsLock == true)
                                    {
                                        // Only customers that are present count. A locked seat
                                        // whose ObjCustomerCurrent is null is skipped by the
                                        // branches below.
                                        if (LstItemClick[20].ObjCustomerCurrent != null && LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            // With both seats locked and occupied, the customer
                                            // with the smaller timeTemp is served, and the other
                                            // seat is passed as the second argument. Example: seat
                                            // 20 at 8 and seat 21 at 3 serve seat 21 with seat 20
                                            // passed along. A tie serves seat 20.
                                            if (LstItemClick[20].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[21].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
                                            {
                                                // _itemClick is set to the seat being served before
                                                // the call, so afterwards it still refers to that
                                                // seat.
                                                _itemClick = LstItemClick[21];
                                                // The three-argument form also passes the other
                                                // locked, occupied seat. The two-argument calls
                                                // below are used whenever only one seat qualifies.
                                                ServeCusSeafood(true, _itemClick, LstItemClick[20]);
                                            }
                                            else
                                            {
                                                _itemClick = LstItemClick[20];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[21]);
                                            }
                                        }
                                        else if (LstItemClick[20].ObjCustomerCurrent != null)
                                        {
                                            // Both seats locked but only seat 20 occupied: seat 20
                                            // is served alone, and its pending order count is not
                                            // checked first.
                                            _itemClick = LstItemClick[20];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                        else if (LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[21];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[20].IsLock == true)
                                    {
                                        // Only seat 20 locked: seat 21's customer field is not
                                        // read in this branch.
                                        if (LstItemClick[20].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[20];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[21].IsLock == true)
                                    {
                                        // Only seat 21 locked: it is served when it has a
                                        // customer, regardless of seat 20.
                                        if (LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[21];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR1)
                            {
                                // Chair arrivals go straight to one seat and need a lock, a
                                // customer and at least one pending product. Unlike the table,
                                // they do not check that a hand holds food.
                                _itemClick = LstItemClick[20];
                                // A chair arrival hides its own seat's highlight first, even when
                                // the guard below then fails.
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR2)
                            {
                                // CHAIR2 goes straight to seat 21 and applies the same three-part
                                // guard as CHAIR1.
                                _itemClick = LstItemClick[21];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }
                            }
                            // The idle animation runs after any area 5 arrival, served or not.
                            StateIdleAnimation();

                            break;
                        // On iPad, node 130 is area 6: table 2 and its chairs, which are
                        // LstItemClick 22 and 23.
                        case 130:
                            IndexPos = 6;

                            if (curPos == TypeMovePos.TABLE2)
                            {
                                // Table 2 uses seats 22 and 23 under the same rule: food must be
                                // in hand, the smaller timeTemp is served first, a tie goes to
                                // seat 22, and the other seat is passed along.
                                if (idfoodL > 0 || idfoodR > 0)
                                {
                                    // Both seats of table 2 locked: the customer fields decide,
                                    // and if neither seat has a customer nothing is served despite
                                    // the food in hand.
                                    if (LstItemClick[22].IsLock == true && LstItemClick[23].IsLock == true)
                                    {
                                        if (LstItemClick[22].ObjCustomerCurrent != null && LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            // Example: seat 22 at 5 and seat 23 at 9 serve seat 22
                                            // with seat 23 as the second argument.
                                            if (LstItemClick[22].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[23].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
                                            {
                                                // Seat 23 is served here because seat 22's timeTemp
                                                // is strictly greater, and seat 22 is passed as the
                                                // second seat.
                                                _itemClick = LstItemClick[23];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[22]);
                                            }
                                            else
                                            {
                                                _itemClick = LstItemClick[22];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[23]);
                                            }
                                        }
                                        else if (LstItemClick[22].ObjCustomerCurrent != null)
                                        {
                                            // Only seat 22 occupied while both seats are locked:
                                            // it is served alone with no order count check.
                                            _itemClick = LstItemClick[22];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                        else if (LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[23];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[22].IsLock == true)
                                    {
                                        // Only seat 22 locked: it is served if occupied, and seat
                                        // 23 is not looked at.
                                        if (LstItemClick[22].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[22];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[23].IsLock == true)
                                    {
                                        // Only seat 23 locked: it is served if occupied.
                                        if (LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[23];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR3)
                            {
                                // Seat 22 is served directly only when locked, occupied and with a
                                // non-empty order.
                                _itemClick = LstItemClick[22];
                                // CHAIR3 hides seat 22's highlight on arrival before the guard is
                                // tested.
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }

                            }
                            else if (curPos == TypeMovePos.CHAIR4)
                            {
                                // Seat 23 uses the same three conditions as the other chairs.
                                _itemClick = LstItemClick[23];
                                // CHAIR4 hides seat 23's highlight before applying the same guard.
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }

                            }
                            // The idle animation ends every area 6 arrival, whichever seat branch
                            // ran.
                            StateIdleAnimation();

                            break;
                    }
                }
                else
                {
                    // Phone nodes matched here are 38, 41, 13, 45, 125 and 131. The station
                    // branches mostly mirror the iPad switch; the differences are at node 41,
                    // holding bar 2, the lobster tutorial and the snack station.
                    switch (endNode)
                    {
                        // On phone, node 38 is area 1 and holds the same stations as iPad node 39.
                        case 38:
                            // IndexPos is set first here too, so area 1 is recorded even when no
                            // station branch below matches.
                            IndexPos = 1;

                            if (curPos == TypeMovePos.BAR1)
                            {
                                _itemClick = LstItemClick[16];
                                // As on iPad, the bar seat highlight is hidden before the tutorial
                                // or guard tests.
                                _itemClick.CheckClick.SetActive(false);
                                // Phone counterpart of the tutorial finish: the serve happens
                                // first, then the tutorial is hidden and its Instance cleared so
                                // later checks see it as over.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // As on iPad, the tutorial serve skips the lock, customer and
                                    // order guard.
                                    ServeCusSeafood(false, _itemClick);
                                    TutorialHC.Instance.gameObject.SetActive(false);
                                    TutorialHC.Instance = null;
                                    // Same level-to-key mapping as on iPad. The stored value is
                                    // written before the event is sent, and unlisted levels record
                                    // nothing.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        // These level cases match the iPad list, so a level added
                                        // to one list needs the same key and event in the other.
                                        case 1:
                                            UserDataUtils.SetString("Tutorial_3_1", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_1");
                                            break;
                                        case 3:
                                            UserDataUtils.SetString("Tutorial_3_3", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_3");
                                            break;
                                        case 7:
                                            UserDataUtils.SetString("Tutorial_3_7", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_7");
                                            break;
                                        case 2:
                                            UserDataUtils.SetString("Tutorial_3_2", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_2");
                                            break;
                                        case 4:
                                            UserDataUtils.SetString("Tutorial_3_4", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_4");
                                            break;
                                        case 8:
                                            UserDataUtils.SetString("Tutorial_3_8", "Ok");
                                            MyFirebaseTracking.CompleteTutorial("Tutorial_3_8");
                                            break;
                                    }
                                }
                                else if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    // The normal bar serve on phone uses the same short-circuit
                                    // guard: lock, then a non-null customer, then a non-empty
                                    // ProductID list.
                                    ServeCusSeafood(false, _itemClick);
                                }
                            }
                            else if (curPos == TypeMovePos.BAR2)
                            {
                                // Bar seat 2 on phone has no tutorial branch and only the guarded
                                // serve.
                                _itemClick = LstItemClick[17];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(false, _itemClick);
                                }

                            }
                            else if (curPos == TypeMovePos.POINT1)
                            {
                                // Phone POINT1 hides only LstItemClick[1]'s highlight. The pan on
                                // LstItemClick[2] keeps its own highlight.
                                _itemClick = LstItemClick[2];
                                LstItemClick[1].CheckClick.SetActive(false);
                                // Phone fish pan: slot 0 only when Pan_Fish_Up is 1, otherwise the
                                // first slot without isNull set. The slot is marked before the pan
                                // opens.
                                if (GameSetting.Pan_Fish_Up == 1)
                                {
                                    // With Pan_Fish_Up 1, slot 0 is the only slot that can be
                                    // reserved on this layout too.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanFish();
                                    }
                                }
                                else
                                {
                                    // Any other Pan_Fish_Up allows slot 0 first, then slot 1, with
                                    // at most one reservation per arrival.
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanFish();
                                    }
                                    else if (_itemClick._controPan.LstClock[1].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[1].isNull = true;
                                        OpenPanFish();
                                    }
                                }
                                // As on iPad, step 3 is set for any active tutorial regardless of
                                // restaurant.
                                if (TutorialHC.Instance != null)
                                {
                                    // SetStep(3) runs whether or not a slot was reserved on this
                                    // arrival.
                                    TutorialHC.Instance.SetStep(3);
                                }
                            }
                            else if (curPos == TypeMovePos.POINT2)
                            {
                                // Phone POINT2 hides the pan's own highlight before any slot is
                                // read.
                                _itemClick = LstItemClick[2];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone fish pickup: one slot per arrival, the larger time first,
                                // a tie goes to slot 1, and the slot is emptied only if a hand
                                // takes the fish.
                                if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // Times are compared only when both fish slots are complete.
                                    // Equal times fall to the else branch and slot 1.
                                    if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            // checkFood1L is raised for a pan pickup into the left
                                            // hand, as on iPad.
                                            checkFood1L = true;
                                            idfoodL = 2;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.FISH;
                                            isHandLeft = true;
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 2;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.FISH;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else
                                        {
                                            // Both hands full: slot 0 stays complete and only
                                            // CheckFullHand(0) runs.
                                            CheckFullHand(0);
                                        }
                                    }
                                    else
                                    {
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            idfoodL = 2;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.FISH;
                                            isHandLeft = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 2;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.FISH;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else
                                        {
                                            // Both hands full: slot 1 stays complete and only
                                            // CheckFullHand(0) runs.
                                            CheckFullHand(0);
                                        }
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[0].isComplete)
                                {
                                    // With only slot 0 ready, CurrentIndexTemp becomes 5 before
                                    // the hands are checked.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 2;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.FISH;
                                        isHandLeft = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 2;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.FISH;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // With only slot 1 ready, CurrentIndexTemp also becomes 5
                                    // before the hand check.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 2;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.FISH;
                                        isHandLeft = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 2;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.FISH;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                // Same step table as iPad: level 1 moves to 7, levels 3 and 7 move
                                // to 5.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Levels without a case, including the lobster levels 2, 4 and
                                    // 8, keep their step here.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 1:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 3:
                                        case 7:
                                            TutorialHC.Instance.SetStep(5);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT3)
                            {
                                // The phone fish prep point is LstItemClick[3]. Its highlight is
                                // hidden on arrival and only the hand ids decide the outcome.
                                _itemClick = LstItemClick[3];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone prep station: one id-2 item becomes 3, left hand first.
                                if (idfoodL == 2)
                                {
                                    // Example: left 3 and right 2 give right 3 here, because the
                                    // left item no longer matches id 2.
                                    idfoodL = 3;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 2)
                                {
                                    idfoodR = 3;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // Any hand without id 2 ends here, including empty hands.
                                    CheckFullHand(0);
                                }
                                // As on iPad, level 3 ends at step 7 and level 7 moves to step 6
                                // at this point.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 3:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 7:
                                            TutorialHC.Instance.SetStep(6);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT4)
                            {
                                // The second phone fish prep point is LstItemClick[4].
                                _itemClick = LstItemClick[4];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone garnish station: one id-3 item becomes 4, left hand first.
                                if (idfoodL == 3)
                                {
                                    // Example: left 3 and right 3 become left 4 and right 3, so
                                    // one item is upgraded per visit.
                                    idfoodL = 4;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 3)
                                {
                                    idfoodR = 4;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    // Ids other than 3 in both hands end here, and the hands are
                                    // left unchanged.
                                    CheckFullHand(0);
                                }
                                // Only level 7 has a step at this station.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 7:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.SOUP)
                            {
                                // The phone soup pot is LstItemClick[9]. Only its clock visibility
                                // can change here.
                                _itemClick = LstItemClick[9];
                                _itemClick.CheckClick.SetActive(false);
                                // The pot's clock is shown only while its batch is not complete. A
                                // complete batch leaves the pot untouched and waits for TRAYSOUP.
                                if (_itemClick._clock.isComplete != true)
                                {
                                    _itemClick._clock.gameObject.SetActive(true);
                                }
                            }
                            else if (curPos == TypeMovePos.TRAYSOUP)
                            {
                                // The phone soup tray is LstItemClick[10], whose clock holds the
                                // ready bowls.
                                _itemClick = LstItemClick[10];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone soup tray: the first ready bowl within Pan_Soup_Up is
                                // taken, one per visit, and the tray's isComplete is reset.
                                for (int i = 0; i < GameSetting.Pan_Soup_Up; i++)
                                {
                                    // Bowls are scanned from index 0 up to Pan_Soup_Up minus 1,
                                    // and the first non-zero entry is the one used.
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 8;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SOUP;
                                            // The tray's isComplete is cleared after this single
                                            // bowl is taken, whatever later entries hold.
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 8;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SOUP;
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            // Both hands full: the loop ends after one
                                            // CheckFullHand(0) and every bowl stays on the tray.
                                            CheckFullHand(0);
                                            break;
                                        }

                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.RECYCLE)
                            {
                                // The phone bin is LstItemClick[15]. Its highlight is hidden on
                                // every arrival.
                                _itemClick = LstItemClick[15];
                                _itemClick.CheckClick.SetActive(false);
                                // Binning is skipped while either hand holds a RECYCLE-typed item.
                                // Each discard costs 3 coins.
                                if (_handFood.TypeLeft != TypeFoodLeft.RECYCLE && _handFood.TypeRight != TypeFoodRight.RECYCLE)
                                {
                                    // The right hand is tested before the left, so a loaded right
                                    // hand means the two-hand discard path below.
                                    if (isHandRight == true)
                                    {
                                        // The coin effect, the coinRecycleBin deduction and the
                                        // top-bar refresh all run before the hands change.
                                        _itemClick.EffectMinusCoin();
                                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                                        TopBar.instance.updateProgressCoin();
                                        // As on iPad, binning with the right hand full discards
                                        // the left-hand item and shifts the right-hand id into the
                                        // left slot. Example: left 7 and right 1 become left 1 and
                                        // right 0.
                                        idfoodL = idfoodR;
                                        idfoodR = 0;
                                        isHandRight = false;
                                        _handFood.RemoveFoodRight();
                                        _handFood.InitFoodLeft(idfoodL);
                                        StateChangeHandAnimation(true);
                                        AudioManage.instance.PlaySoundTrash();
                                        GameSetting.isItemRecebin = true;
                                    }
                                    else if (isHandLeft == true)
                                    {
                                        // Left hand only: its item is discarded, idfoodL becomes 0
                                        // and the animation gets false. Empty hands skip both
                                        // branches and keep their coins.
                                        _itemClick.EffectMinusCoin();
                                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                                        TopBar.instance.updateProgressCoin();
                                        idfoodL = 0;
                                        _handFood.RemoveFoodLeft();
                                        StateChangeHandAnimation(false);
                                        AudioManage.instance.PlaySoundTrash();
                                        GameSetting.isItemRecebin = true;
                                    }
                                }
                            }
                            // The idle animation closes every phone area 1 arrival, matched or
                            // not.
                            StateIdleAnimation();

                            break;

                        // Phone node 41 has no station; its snack point is reached through node 45
                        // instead.
                        case 41:
                            // Only IndexPos changes here. A SNACK curPos arriving at this node
                            // does nothing but idle.
                            IndexPos = 2;

                            StateIdleAnimation();

                            break;
                        case 13:
                            // Node 13 is area 3 on phone as well, with the same two holding bars.
                            IndexPos = 3;

                            // Phone holding slot 1 follows the iPad rules: drop off right hand
                            // first, pick up into the left hand first, and keep the left hand
                            // occupied whenever the right is.
                            if (curPos == TypeMovePos.BARWAIT1)
                            {
                                // Phone holding bar 1 is LstItemClick[18], with idFood as its
                                // one-item store and isFull as its occupied flag.
                                _itemClick = LstItemClick[18];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.isFull != true)
                                {
                                    // The right hand goes onto the empty bar first, provided its
                                    // id is above 0.
                                    if (isHandRight == true && idfoodR > 0)
                                    {
                                        _handFood.RemoveFoodRight();
                                        _itemClick.idFood = idfoodR;
                                        _itemClick.InitFoodBar(idfoodR);
                                        StateChangeHandAnimation(true);
                                        idfoodR = 0;
                                        _itemClick.isFull = true;
                                    }
                                    else if (isHandLeft == true && idfoodL > 0)
                                    {
                                        _handFood.RemoveFoodLeft();
                                        _itemClick.idFood = idfoodL;
                                        _itemClick.InitFoodBar(idfoodL);
                                        idfoodL = 0;
                                        // When the left item has gone and the right still holds
                                        // food, ChangeFoodHand runs before the animation is set to
                                        // true.
                                        if (isHandRight == true)
                                        {
                                            ChangeFoodHand();
                                            StateChangeHandAnimation(true);
                                        }
                                        else
                                        {
                                            StateChangeHandAnimation(false);
                                        }
                                        _itemClick.isFull = true;
                                    }
                                }
                                else
                                {
                                    // Pickup from a full phone bar 1 begins with CheckFullHand(0),
                                    // before the hands are tested.
                                    CheckFullHand(0);
                                    if (isHandLeft != true)
                                    {
                                        isHandLeft = true;
                                        // The bar's idFood becomes the left hand's id before the
                                        // bar's visuals are cleared.
                                        idfoodL = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodLeft(idfoodL);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(true, idfoodL);
                                        _itemClick.isFull = false;
                                    }
                                    else if (isHandRight != true)
                                    {
                                        isHandRight = true;
                                        idfoodR = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodRight(idfoodR);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(false, idfoodR);
                                        _itemClick.isFull = false;
                                    }
                                    else
                                    {
                                        // Both hands full at phone bar 1: a second
                                        // CheckFullHand(0) runs, and the bar keeps its item.
                                        CheckFullHand(0);
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.BARWAIT2)
                            {
                                // Phone holding bar 2 is LstItemClick[19].
                                _itemClick = LstItemClick[19];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.isFull != true)
                                {
                                    // The right hand goes onto the empty bar first, as at bar 1.
                                    if (isHandRight == true && idfoodR > 0)
                                    {
                                        _handFood.RemoveFoodRight();
                                        _itemClick.idFood = idfoodR;
                                        _itemClick.InitFoodBar(idfoodR);
                                        StateChangeHandAnimation(true);
                                        idfoodR = 0;
                                        _itemClick.isFull = true;
                                    }
                                    else if (isHandLeft == true && idfoodL > 0)
                                    {
                                        _handFood.RemoveFoodLeft();
                                        _itemClick.idFood = idfoodL;
                                        _itemClick.InitFoodBar(idfoodL);
                                        idfoodL = 0;
                                        if (isHandRight == true)
                                        {
                                            ChangeFoodHand();
                                            StateChangeHandAnimation(true);
                                        }
                                        else
                                        {
                                            StateChangeHandAnimation(false);
                                        }
                                        _itemClick.isFull = true;
                                    }
                                    else
                                    {
                                        // Only on phone bar 2 does an empty bar with no food in
                                        // either hand call CheckFullHand(0); bar 1 on both layouts
                                        // and iPad bar 2 do nothing in that case.
                                        CheckFullHand(0);
                                    }
                                }
                                else
                                {
                                    // On phone bar 2, CheckFullHand(0) runs once per pickup
                                    // attempt. There is no second call when both hands are full,
                                    // so a full-handed visit leaves the bar as it is.
                                    CheckFullHand(0);
                                    if (isHandLeft != true)
                                    {
                                        isHandLeft = true;
                                        // The stored id moves into the left hand, then the bar
                                        // sprite and Img1 are cleared and isFull is reset.
                                        idfoodL = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodLeft(idfoodL);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(true, idfoodL);
                                        _itemClick.isFull = false;
                                    }
                                    else if (isHandRight != true)
                                    {
                                        isHandRight = true;
                                        idfoodR = _itemClick.idFood;
                                        _itemClick.RemoveFoodBar();
                                        _handFood.InitFoodRight(idfoodR);
                                        _itemClick.Img1.gameObject.SetActive(false);
                                        CheckFoodIDSeafood(false, idfoodR);
                                        _itemClick.isFull = false;
                                    }
                                }
                            }
                            StateIdleAnimation();

                            break;
                        // On phone, node 45 is area 4 and holds the lobster chain, the four soda
                        // machines, cake and also snack.
                        case 45:
                            IndexPos = 4;

                            if (curPos == TypeMovePos.POINT5)
                            {
                                // The phone lobster pan is LstItemClick[6], while the highlight
                                // hidden belongs to the raw-lobster point LstItemClick[5].
                                _itemClick = LstItemClick[6];
                                LstItemClick[5].CheckClick.SetActive(false);
                                // Phone lobster pan follows the iPad slot rule under
                                // Pan_Lobster_Up.
                                if (GameSetting.Pan_Lobster_Up == 1)
                                {
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanLobster();
                                    }
                                }
                                else
                                {
                                    if (_itemClick._controPan.LstClock[0].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[0].isNull = true;
                                        OpenPanLobster();
                                    }
                                    else if (_itemClick._controPan.LstClock[1].isNull != true)
                                    {
                                        _itemClick._controPan.LstClock[1].isNull = true;
                                        OpenPanLobster();
                                    }
                                }
                                // Step 9 is set for any active tutorial here too.
                                if (TutorialHC.Instance != null)
                                {
                                    // SetStep(9) runs whether or not a lobster slot was reserved
                                    // on this arrival.
                                    TutorialHC.Instance.SetStep(9);
                                }
                            }
                            else if (curPos == TypeMovePos.POINT6)
                            {
                                // The phone lobster pickup hides the pan's own highlight before
                                // its slots are read.
                                _itemClick = LstItemClick[6];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone lobster pickup: the larger time first, a tie goes to slot
                                // 1, id 5 typed SHRIMP.
                                if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // Times are compared only when both lobster slots are
                                    // complete; equal times take slot 1.
                                    if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            idfoodL = 5;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                            isHandLeft = true;
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 5;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[0].GetFood();
                                        }
                                        else
                                        {
                                            // Both hands full: lobster slot 0 stays complete and
                                            // only CheckFullHand(0) runs.
                                            CheckFullHand(0);
                                        }
                                    }
                                    else
                                    {
                                        if (isHandLeft == false)
                                        {
                                            checkFood1L = true;
                                            idfoodL = 5;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                            isHandLeft = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else if (isHandRight == false)
                                        {
                                            checkFood1R = true;
                                            idfoodR = 5;
                                            _handFood.InitFoodRight(idfoodR);
                                            _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                            isHandRight = true;
                                            _itemClick._controPan.LstClock[1].GetFood();
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                        }
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[0].isComplete)
                                {
                                    // With only slot 0 ready, CurrentIndexTemp becomes 5 before
                                    // the hand check.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 5;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                        isHandLeft = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 5;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[0].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                else if (_itemClick._controPan.LstClock[1].isComplete)
                                {
                                    // With only slot 1 ready, CurrentIndexTemp also becomes 5
                                    // before the hand check.
                                    CurrentIndexTemp = 5;
                                    if (isHandLeft == false)
                                    {
                                        checkFood1L = true;
                                        idfoodL = 5;
                                        _handFood.InitFoodLeft(idfoodL);
                                        _handFood.TypeLeft = TypeFoodLeft.SHRIMP;
                                        isHandLeft = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else if (isHandRight == false)
                                    {
                                        checkFood1R = true;
                                        idfoodR = 5;
                                        _handFood.InitFoodRight(idfoodR);
                                        _handFood.TypeRight = TypeFoodRight.SHRIMP;
                                        isHandRight = true;
                                        _itemClick._controPan.LstClock[1].GetFood();
                                    }
                                    else
                                    {
                                        CheckFullHand(0);
                                    }
                                }
                                // Here the step advances for an active tutorial in any restaurant:
                                // level 2 moves to 7, levels 4 and 8 move to 11.
                                if (TutorialHC.Instance != null)
                                {
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 2:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 4:
                                        case 8:
                                            TutorialHC.Instance.SetStep(11);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT7)
                            {
                                // The phone first lobster prep point is LstItemClick[7]; only the
                                // hand ids decide the outcome.
                                _itemClick = LstItemClick[7];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone lobster stage: one id-5 item becomes 6, left hand first.
                                if (idfoodL == 5)
                                {
                                    // Example: left 5 and right 6 become left 6 and right 6.
                                    idfoodL = 6;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 5)
                                {
                                    idfoodR = 6;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    CheckFullHand(0);
                                }
                                // Level 4 moves to step 7 and level 8 to step 12.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    // Unlike the lobster pickup on this layout, this step switch
                                    // also requires IDRestaurant 3.
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 4:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                        case 8:
                                            TutorialHC.Instance.SetStep(12);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.POINT8)
                            {
                                // The phone final lobster point is LstItemClick[8].
                                _itemClick = LstItemClick[8];
                                _itemClick.CheckClick.SetActive(false);
                                // Phone final lobster stage: one id-6 item becomes 7.
                                if (idfoodL == 6)
                                {
                                    // Example: left 6 and right 6 become left 7 and right 6, so
                                    // one item is upgraded per visit.
                                    idfoodL = 7;
                                    _handFood.InitFoodLeft(idfoodL);
                                }
                                else if (idfoodR == 6)
                                {
                                    idfoodR = 7;
                                    _handFood.InitFoodRight(idfoodR);
                                }
                                else
                                {
                                    CheckFullHand(0);
                                }
                                // Only level 8 has a step at this point, and it moves to step 7.
                                if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                                {
                                    switch (GameSetting.Num_Levels)
                                    {
                                        case 8:
                                            TutorialHC.Instance.SetStep(7);
                                            break;
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE)
                            {
                                // The phone COFFEE machine is LstItemClick[11]. Arriving also
                                // hides LstItemClick[12]'s highlight.
                                _itemClick = LstItemClick[11];
                                _itemClick.CheckClick.SetActive(false);
                                LstItemClick[12].CheckClick.SetActive(false);
                                // Phone soda machine: one ready cup per visit from the first
                                // Machine_Soda_Up entries, after which the clock restarts.
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    // The first non-zero LstCoffee entry below Machine_Soda_Up is
                                    // the cup taken.
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            // Both hands full: the loop ends after one
                                            // CheckFullHand(0) and the machine keeps all its cups.
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE1)
                            {
                                // The phone COFFEE1 machine is LstItemClick[12], with the same
                                // one-cup rule.
                                _itemClick = LstItemClick[12];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE2)
                            {
                                // Phone COFFEE2 also works on LstItemClick[19], the entry used as
                                // holding bar 2, reading that entry's clock for cups.
                                _itemClick = LstItemClick[19];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.COFFEE3)
                            {
                                // Phone COFFEE3 is LstItemClick[24], with the same Machine_Soda_Up
                                // bound.
                                _itemClick = LstItemClick[24];
                                _itemClick.CheckClick.SetActive(false);
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (_itemClick._clock.LstCoffee[i] != 0)
                                    {
                                        if (isHandLeft == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodL = 1;
                                            isHandLeft = true;
                                            _handFood.InitFoodLeft(idfoodL);
                                            _handFood.TypeLeft = TypeFoodLeft.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else if (isHandRight == false)
                                        {
                                            _itemClick._clock.LstCoffee[i] = 0;
                                            _itemClick._clock.FriedFood[i].gameObject.SetActive(false);
                                            idfoodR = 1;
                                            _handFood.InitFoodRight(idfoodR);
                                            isHandRight = true;
                                            _handFood.TypeRight = TypeFoodRight.SODA;
                                            _itemClick._clock.gameObject.SetActive(true);
                                            _itemClick._clock.isComplete = false;
                                            break;
                                        }
                                        else
                                        {
                                            CheckFullHand(0);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.BANHKEM1)
                            {
                                // Phone cake is LstItemClick[13]: id 9 goes into the first free
                                // hand and no stock is tracked.
                                _itemClick = LstItemClick[13];
                                _itemClick.CheckClick.SetActive(false);
                                if (isHandLeft == false)
                                {
                                    idfoodL = 9;
                                    _handFood.InitFoodLeft(idfoodL);
                                    isHandLeft = true;
                                }
                                else if (isHandRight == false)
                                {
                                    idfoodR = 9;
                                    _handFood.InitFoodRight(idfoodR);
                                    isHandRight = true;
                                }
                                else
                                {
                                    CheckFullHand(0);
                                }
                            }
                            else if (curPos == TypeMovePos.SNACK)
                            {
                                // On phone, the snack station is checked last in area 4's chain
                                // and uses LstItemClick[14], with id 10 going into the first free
                                // hand.
                                _itemClick = LstItemClick[14];
                                _itemClick.CheckClick.SetActive(false);
                                if (isHandLeft == false)
                                {
                                    idfoodL = 10;
                                    _handFood.InitFoodLeft(idfoodL);
                                    isHandLeft = true;
                                }
                                else if (isHandRight == false)
                                {
                                    idfoodR = 10;
                                    _handFood.InitFoodRight(idfoodR);
                                    isHandRight = true;
                                }
                                else
                                {
                                    // Both hands full at the snack station: CheckFullHand(0) is
                                    // the only effect.
                                    CheckFullHand(0);
                                }
                            }
                            // The idle animation ends every phone area 4 arrival, including the
                            // snack branch.
                            StateIdleAnimation();

                            break;
                        // On phone, node 125 is area 5 with table 1 and chairs 20 and 21.
                        case 125:
                            IndexPos = 5;

                            // Phone table 1 matches iPad node 124: food in hand is required, the
                            // smaller timeTemp is served first, and a tie goes to seat 20.
                            if (curPos == TypeMovePos.TABLE1)
                            {
                                // At least one hand must hold an id above 0, or the table arrival
                                // serves nobody.
                                if (idfoodL > 0 || idfoodR > 0)
                                {
                                    if (LstItemClick[20].IsLock == true && LstItemClick[21].IsLock == true)
                                    {
                                        if (LstItemClick[20].ObjCustomerCurrent != null && LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            // The customer with the smaller timeTemp is served and
                                            // the other seat is passed along. Equal times serve
                                            // seat 20.
                                            if (LstItemClick[20].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[21].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
                                            {
                                                _itemClick = LstItemClick[21];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[20]);
                                            }
                                            else
                                            {
                                                _itemClick = LstItemClick[20];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[21]);
                                            }
                                        }
                                        else if (LstItemClick[20].ObjCustomerCurrent != null)
                                        {
                                            // Both locked but only seat 20 occupied: seat 20 is
                                            // served alone.
                                            _itemClick = LstItemClick[20];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                        else if (LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[21];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[20].IsLock == true)
                                    {
                                        // Only seat 20 locked: it is served if occupied, and seat
                                        // 21 is not read.
                                        if (LstItemClick[20].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[20];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[21].IsLock == true)
                                    {
                                        if (LstItemClick[21].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[21];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR1)
                            {
                                // A phone chair arrival needs a locked seat, a customer and a
                                // pending product, just as on iPad.
                                _itemClick = LstItemClick[20];
                                // The CHAIR1 highlight is hidden before the guard, even when the
                                // serve is skipped.
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR2)
                            {
                                // CHAIR2 goes straight to seat 21 with the same lock, customer and
                                // order guard.
                                _itemClick = LstItemClick[21];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }
                            }
                            StateIdleAnimation();

                            break;
                        // On phone, node 131 is area 6 with table 2 and chairs 22 and 23.
                        case 131:
                            IndexPos = 6;

                            // Phone table 2 matches iPad node 130: seats 22 and 23, the smaller
                            // timeTemp first, a tie goes to seat 22.
                            if (curPos == TypeMovePos.TABLE2)
                            {
                                // Food in either hand is needed before table 2's seats are
                                // considered.
                                if (idfoodL > 0 || idfoodR > 0)
                                {
                                    if (LstItemClick[22].IsLock == true && LstItemClick[23].IsLock == true)
                                    {
                                        if (LstItemClick[22].ObjCustomerCurrent != null && LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            // Example: seat 22 at 7 and seat 23 at 7 serve seat
                                            // 22, because the comparison is strict.
                                            if (LstItemClick[22].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[23].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
                                            {
                                                _itemClick = LstItemClick[23];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[22]);
                                            }
                                            else
                                            {
                                                _itemClick = LstItemClick[22];
                                                ServeCusSeafood(true, _itemClick, LstItemClick[23]);
                                            }
                                        }
                                        else if (LstItemClick[22].ObjCustomerCurrent != null)
                                        {
                                            // Both locked but only seat 22 occupied: seat 22 is
                                            // served alone.
                                            _itemClick = LstItemClick[22];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                        else if (LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[23];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[22].IsLock == true)
                                    {
                                        // Only seat 22 locked: it is served if occupied.
                                        if (LstItemClick[22].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[22];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                    else if (LstItemClick[23].IsLock == true)
                                    {
                                        // Only seat 23 locked: it is served if occupied.
                                        if (LstItemClick[23].ObjCustomerCurrent != null)
                                        {
                                            _itemClick = LstItemClick[23];
                                            ServeCusSeafood(true, _itemClick);
                                        }
                                    }
                                }
                            }
                            else if (curPos == TypeMovePos.CHAIR3)
                            {
                                // CHAIR3 serves seat 22 directly once lock, customer and a
                                // non-empty order are all present.
                                _itemClick = LstItemClick[22];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }

                            }
                            else if (curPos == TypeMovePos.CHAIR4)
                            {
                                // CHAIR4 serves seat 23 under the same three conditions.
                                _itemClick = LstItemClick[23];
                                _itemClick.CheckClick.SetActive(false);
                                if (_itemClick.IsLock == true && _itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                                {
                                    ServeCusSeafood(true, _itemClick);
                                }

                            }
                            // The idle animation ends every phone area 6 arrival.
                            StateIdleAnimation();

                            break;
                    }
                }
                // StateCharDone runs after every PAYMENT arrival. That includes a node number no
                // case matches, in which case IndexPos keeps its old value and no idle animation
                // is started.
                StateCharDone();
                // This break closes the only case in the MoveTarget switch, after StateCharDone
                // has run for the arrival.
                break;
        }
    }
}
