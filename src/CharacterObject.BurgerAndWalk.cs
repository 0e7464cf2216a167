/*
 * Runs a burger waiter's arrival at a station and its walk along the stations. When the waiter
 * reaches the head of the queue kept for the current restaurant, CheckTargetAction lets ActionRes1
 * do one of four things: serve a customer, take or start food at a pan, pick up soda, or empty
 * both hands into the bin. StateCharDone then drops that queue entry and, if another waits, aims
 * the waiter at it and calls MoveCharacter. NextPos and GenerateListPosition pick the route from
 * the screen type, IndexPos and CurrentIndexTouch. StartActionMoveCharacter tweens one leg and
 * chains into ActionMove. The pause methods freeze the Spine animation, and the open-pan helpers
 * switch on cooking clocks at other restaurants' stations.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
    private void CheckTargetAction()
    {
        // Only the PAYMENT move target acts at the station; any other target ends the walk here
        // with no action and no queue change.
        if (MoveTarget == Target.PAYMENT)
        {
            // Both platform variants run the same ActionRes1, so the platform changes only which
            // route tables the next walk uses.
            if (GameSetting.isSceneIPAD)
            {
                ActionRes1_Ipad();
            }
            else
            {
                ActionRes1_Iphone();
            }
            // Runs after the station action, so the queue head being popped is the entry that was
            // just handled.
            StateCharDone();
        }
    }

    // Burger waiter at the station at the head of GameSetting's queue (index CurrentIndexTouch of
    // ListProductObj or of the chairs, type GameSetting.ListTypePos[0]). IndexPos becomes the route
    // table the next walk starts from: 1 payment, 2 burger pan, 3 hotdog pan, 4 soda and bin.
    private void ActionRes1_Ipad()
    {
        ActionRes1();
    }

    private void ActionRes1_Iphone()
    {
        ActionRes1();
    }

    private void ActionRes1()
    {
        TypePosChar typePos = GameSetting.ListTypePos[0];
        // The index can point past the product list, for example when it names a chair, and
        // product is then null.
        ProductObject product = CurrentIndexTouch < ListProductObj.Count ? ListProductObj[CurrentIndexTouch] : null;
        switch (typePos)
        {
            case TypePosChar.PAYMENT:
                IndexPos = 1;
                // A payment product at the index is served directly; otherwise the same index is
                // read as a chair that has a seated customer.
                if (product != null && product.TypePos == TypePosChar.PAYMENT)
                {
                    product.CheckClick.SetActive(false);
                    _productObj = product;
                    if (_productObj.ObjCustomerCurrent != null)
                    {
                        ServeCus(false, null, null);
                    }
                }
                else if (CurrentIndexTouch < LstChairObject.Count && LstChairObject[CurrentIndexTouch].ObjCustomerCurrent != null)
                {
                    ServeCus(true, LstChairObject[CurrentIndexTouch], null);
                }
                break;
            case TypePosChar.PANBURGER:
                IndexPos = 2;
                TakeOrCookRes1(product, 0);
                break;
            case TypePosChar.PANHOTDOG:
                IndexPos = 3;
                TakeOrCookRes1(product, 5);
                break;
            case TypePosChar.SODA:
                IndexPos = 4;
                product.CheckClick.SetActive(false);
                // Only the first non-zero cup slot is tried, and the loop breaks after that one
                // attempt. The waiter takes at most one cup per visit, and with full hands the
                // slot stays filled.
                for (int j = 0; j < product._clock.LstCoffee.Count; j++)
                {
                    if (product._clock.LstCoffee[j] == 0)
                    {
                        continue;
                    }
                    if (TakeFoodRes1(1))
                    {
                        product._clock.LstCoffee[j] = 0;
                        if (j < product._clock.FriedFood.Length)
                        {
                            product._clock.FriedFood[j].SetActive(false);
                        }
                    }
                    break;
                }
                break;
            case TypePosChar.RECYCLEBIN:
                IndexPos = 4;
                product.CheckClick.SetActive(false);
                // The bin charges coinRecycleBin coins only when a hand holds something, so an
                // empty-handed visit costs nothing.
                if (isHandLeft || isHandRight)
                {
                    AudioManage.instance.PlaySoundTrash();
                    _handFood.RemoveFoodLeft();
                    _handFood.RemoveFoodRight();
                    _handFood.HandLeft.SetActive(false);
                    _handFood.HandRight.SetActive(false);
                    isHandLeft = isHandRight = false;
                    // -1 marks a hand as holding no food id.
                    idfoodL = idfoodR = -1;
                    ResetHandLeft();
                    ResetHandRight();
                    product.EffectMinusCoin();
                    GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                    TopBar.instance.updateProgressCoin();
                    GameSetting.isItemRecebin = true;
                    StateIdleAnimation();
                }
                break;
        }
    }

    // A pan with cooked food gives it to a free hand; otherwise a free pan starts cooking.
    private void TakeOrCookRes1(ProductObject pan, int idFood)
    {
        pan.CheckClick.SetActive(false);
        // The pan's clock list and its own _clock are merged so that single-clock and multi-clock
        // stations are scanned the same way.
        List<ClockManage> clocks = new List<ClockManage>();
        if (pan._controPan != null)
        {
            clocks.AddRange(pan._controPan.LstClock);
        }
        // Skips _clock when it is already in LstClock, so the same clock is not checked twice.
        if (pan._clock != null && !clocks.Contains(pan._clock))
        {
            clocks.Add(pan._clock);
        }
        foreach (ClockManage clock in clocks)
        {
            if (clock.isComplete)
            {
                if (TakeFoodRes1(idFood))
                {
                    clock.GetFood();
                }
                // Returns after the first finished clock even if no hand was free. A full-handed
                // waiter therefore neither starts a new batch nor takes from a second clock.
                return;
            }
        }
        // idFood 0 opens the burger pan; any other value opens the hotdog pan.
        if (idFood == 0)
        {
            OpenPanBurger();
        }
        else
        {
            OpenPanHotdog();
        }
    }

    /// <summary>
    /// Puts one food into the first free hand and returns whether it fit; callers clear the source
    /// slot or clock only on true.
    /// </summary>
    private bool TakeFoodRes1(int idFood)
    {
        // Id 1 gets the coffee sprite at scale 0.4, id 5 the hotdog sprite at 0.7, and any other
        // id the burger sprite at 0.32. For example, idFood 0 shows LstSprBurger[4] at 0.32.
        Sprite sprite = idFood == 1 ? ManageSprite.LstSprCoffee[1] : (idFood == 5 ? ManageSprite.LstSprHotdog[5] : ManageSprite.LstSprBurger[4]);
        Vector3 scale = idFood == 1 ? Vector3.one * 0.4f : (idFood == 5 ? new Vector3(0.7f, 0.7f, 1f) : new Vector3(0.32f, 0.32f, 1f));
        // The left hand fills before the right, so two pickups in a row use left and then right.
        if (!isHandLeft)
        {
            isHandLeft = true;
            idfoodL = idFood;
            _handFood.HandLeft.SetActive(true);
            // Every food except coffee (id 1) is drawn flipped.
            _handFood.ChangeHandLeft(sprite, scale, Vector3.zero, Flip: idFood != 1);
            CheckFoodID(true, idFood);
        }
        else if (!isHandRight)
        {
            isHandRight = true;
            idfoodR = idFood;
            _handFood.HandRight.SetActive(true);
            _handFood.ChangeHandRight(sprite, scale, Vector3.zero, Flip: idFood != 1);
            CheckFoodID(false, idFood);
        }
        else
        {
            // With both hands busy, nothing changes and CheckFullHand handles the full-hand
            // feedback.
            CheckFullHand();
            return false;
        }
        StateIdleAnimation();
        return true;
    }

    /// <summary>
    /// Pops the handled entry and starts the next walk. Restaurant 2 keeps its queue in
    /// GameSetting, while restaurants 1, 3 and 4 use the GameManage singleton's lists.
    /// </summary>
    private void StateCharDone()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                {
                    if (GameSetting.ListId.Count > 0)
                    {
                        // Remove takes out the first element equal to ListId[0], which is the head
                        // itself, so the head is always the entry removed.
                        GameSetting.ListId.Remove(GameSetting.ListId[0]);
                        // ListId and ListTypePos are parallel, so both heads are dropped together
                        // to keep the ids and station types aligned.
                        GameSetting.ListTypePos.Remove(GameSetting.ListTypePos[0]);
                        if (GameSetting.ListId.Count > 0)
                        {
                            // The next id becomes the station index. The walk then starts with
                            // IndexPos left at the table for the station just served.
                            CurrentIndexTouch = GameSetting.ListId[0];
                            MoveTarget = Target.PAYMENT;
                            MoveCharacter();
                        }
                    }
                    break;
                }
            case 1:
            case 3:
            case 4:
                {
                    if (Singleton<GameManage>.Instance.ListId.Count > 0)
                    {
                        var oldTarget = Singleton<GameManage>.Instance.ListTypePos[0];
                        Singleton<GameManage>.Instance.ListId.Remove(Singleton<GameManage>.Instance.ListId[0]);
                        // Unlike restaurant 2, the type list is checked before removal, so a
                        // shorter ListTypePos does not throw.
                        if (Singleton<GameManage>.Instance.ListTypePos.Count > 0)
                        {
                            Singleton<GameManage>.Instance.ListTypePos.Remove(Singleton<GameManage>.Instance.ListTypePos[0]);
                        }
                        if (Singleton<GameManage>.Instance.ListId.Count > 0)
                        {
                            CurrentIndexTouch = Singleton<GameManage>.Instance.ListId[0];
                            MoveTarget = Target.PAYMENT;
                            MoveCharacter();
                        }

                    }
                    break;
                }
            // Other restaurant ids leave every queue untouched, and the waiter stops after this
            // action.
            default:
                break;
        }
    }

    public void OnPauseAnimation()
    {
        // A TimeScale of 0 freezes only the Spine animation state; any running LeanTween move is
        // not stopped here.
        this.ObjSkeleton.state.TimeScale = 0;
    }

    public void UnPauseAnimation()
    {
        this.ObjSkeleton.state.TimeScale = 1;
        // A new tween toward WalkData starts only while the waiter is moving. It takes the full
        // leg time again from the current position.
        if (IsMoving)
        {
            this.StartActionMoveCharacter();
        }
    }

    public void StartActionMoveCharacter()
    {
        // Any exception thrown while starting the tween is caught and discarded.
        try
        {
            // While the game is paused, no tween starts, so UnPauseAnimation is what resumes the
            // walk.
            if (GameSetting.isOnPause)
            {
                return;
            }
            // The leg takes SpeedChar (the walk or, with the speed boost, the run time) minus
            // deltaSpeed, so a larger deltaSpeed walks faster: 1 s and 0.2 give a 0.8 s leg.
            // deltaSpeed must stay below SpeedChar.
            LeanTween.move(RtfCharacter, WalkData, SpeedChar - deltaSpeed).setOnComplete(() =>
            {
                // ActionMove, and with it the next leg, runs only if the waiter's GameObject is
                // still active when the tween ends.
                if (gameObject.activeSelf == true)
                {
                    ActionMove();
                }
            });
        }

        catch { }
    }

    /// <summary>
    /// Returns the map position of step indexPos on the route chosen by IndexPos for station
    /// CurrentIndexTouch. The route table holds node numbers, and LstNodePostion turns a node
    /// number into a position.
    /// </summary>
    private Vector2 NextPos()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    // The iPad has eight route tables (0 to 7) and the phone five (0 to 4). With
                    // IndexPos 2, CurrentIndexTouch 3 and indexPos 1, the node is
                    // LstFood1ToPoint[3][1].
                    switch (IndexPos)
                    {
                        case 0:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCharWaitToPoint[CurrentIndexTouch][indexPos]];

                        case 1:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstPaymentToPoint[CurrentIndexTouch][indexPos]];

                        case 2:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood1ToPoint[CurrentIndexTouch][indexPos]];

                        case 3:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood2ToPoint[CurrentIndexTouch][indexPos]];

                        case 4:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood3ToPoint[CurrentIndexTouch][indexPos]];

                        case 5:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood4ToPoint[CurrentIndexTouch][indexPos]];

                        case 6:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTable1ToPoint[CurrentIndexTouch][indexPos]];

                        case 7:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstCharWaitToPoint[CurrentIndexTouch][indexPos]];

                        case 1:
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstPaymentToPoint[CurrentIndexTouch][indexPos]];

                        case 2:
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood1ToPoint[CurrentIndexTouch][indexPos]];

                        case 3:
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood2ToPoint[CurrentIndexTouch][indexPos]];

                        case 4:
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood3ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
            }
        }
        // Any target other than PAYMENT, or an IndexPos without a table on this platform, yields
        // the origin (0, 0).
        return new Vector2(0, 0);
    }

    /// <summary>
    /// Stores the whole route that NextPos steps through, using the same platform, IndexPos and
    /// CurrentIndexTouch choice. Unmatched cases leave LstPositionMove as it was.
    /// </summary>
    private void GenerateListPosition()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.IPAD_LstCharWaitToPoint[CurrentIndexTouch];
                            break;

                        case 1:
                            LstPositionMove = Common.IPAD_LstPaymentToPoint[CurrentIndexTouch];
                            break;

                        case 2:
                            LstPositionMove = Common.IPAD_LstFood1ToPoint[CurrentIndexTouch];
                            break;

                        case 3:
                            LstPositionMove = Common.IPAD_LstFood2ToPoint[CurrentIndexTouch];
                            break;

                        case 4:
                            LstPositionMove = Common.IPAD_LstFood3ToPoint[CurrentIndexTouch];
                            break;

                        case 5:
                            LstPositionMove = Common.IPAD_LstFood4ToPoint[CurrentIndexTouch];
                            break;

                        case 6:
                            LstPositionMove = Common.IPAD_LstTable1ToPoint[CurrentIndexTouch];
                            break;

                        case 7:
                            LstPositionMove = Common.IPAD_LstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.LstCharWaitToPoint[CurrentIndexTouch];
                            break;

                        case 1:
                            LstPositionMove = Common.LstPaymentToPoint[CurrentIndexTouch];
                            break;

                        case 2:
                            LstPositionMove = Common.LstFood1ToPoint[CurrentIndexTouch];
                            break;

                        case 3:
                            LstPositionMove = Common.LstFood2ToPoint[CurrentIndexTouch];
                            break;

                        case 4:
                            LstPositionMove = Common.LstFood3ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
    }

    protected void SHOpenPanMeat()
    {
        // At upgrade level 1 only clock 0 is used. Otherwise the first clock not yet open is
        // switched on, and when both are open nothing happens.
        if (GameSetting.Pan_Meat_Up == 1)
        {
            LstItemClick[11]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[11]._controPan.LstClock[0].isOpenClock)
        {
            LstItemClick[11]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[11]._controPan.LstClock[1].isOpenClock)
        {
            LstItemClick[11]._controPan.LstClock[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule as SHOpenPanMeat, applied to the item at index 12 and the Pan_Chicken_Up level.
    /// </summary>
    protected void SHOpenPanChicken()
    {
        if (GameSetting.Pan_Chicken_Up == 1)
        {
            LstItemClick[12]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[12]._controPan.LstClock[0].isOpenClock)
        {
            LstItemClick[12]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[12]._controPan.LstClock[1].isOpenClock)
        {
            LstItemClick[12]._controPan.LstClock[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule applied to the item at index 7 and the BBQPanMeat_up level.
    /// </summary>
    protected void BBQOpenPanMeat()
    {
        if (GameSetting.BBQPanMeat_up == 1)
        {
            LstItemClick[7]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[7]._controPan.LstClock[0].isOpenClock)
        {
            LstItemClick[7]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[7]._controPan.LstClock[1].isOpenClock)
        {
            LstItemClick[7]._controPan.LstClock[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule applied to the item at index 12 and the BBQPanShirmp_Up level.
    /// </summary>
    protected void BBQOpenPanShirmp()
    {
        if (GameSetting.BBQPanShirmp_Up == 1)
        {
            LstItemClick[12]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[12]._controPan.LstClock[0].isOpenClock)
        {
            LstItemClick[12]._controPan.LstClock[0].gameObject.SetActive(true);
        }
        else if (!LstItemClick[12]._controPan.LstClock[1].isOpenClock)
        {
            LstItemClick[12]._controPan.LstClock[1].gameObject.SetActive(true);
        }
    }
}
