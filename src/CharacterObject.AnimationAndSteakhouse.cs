/*
 * Drives a character's Spine skeleton: it plays clips on track 0 and reloads the skeleton data and
 * starting skin only when a different data asset is asked for. Walking follows a route of map node
 * indices in LstPositionMove, stepped through by indexPos. Each step compares the next node with
 * the current one to pick a facing, flips ObjBG, plays a walk clip that matches which hands hold
 * food, and moves the character between sorting layers by node range. Steakhouse routes come from
 * Common tables chosen by device, MoveTarget, IndexPos and CurrentIndexTouch, and node positions
 * come from the Map singleton. Station actions fill the left hand, then the right, setting
 * isHandLeft/isHandRight, which every animation choice here reads; idle and sad states run on
 * coroutines and Invoke timers.
 */
using System.Collections;
using UnityEngine;
using Spine;
using Spine.Unity;
using GameSupport;
using System;

/// <summary>
/// Class gọi animaion cho nhân vật
/// </summary>
public partial class CharacterObject : MonoBehaviour
{
    #region Khai báo biến

    #region Dùng chung
    /// <summary>
    /// Name of the data asset last loaded into ObjSkeleton. AnimationPlayOld compares against it to
    /// skip a full reinitialise when the same asset is asked for again; it starts null, so the
    /// first call always loads.
    /// </summary>
    string DataAssetName;
    #endregion Dùng chung

    #endregion Khao báo biến

    /// <summary>
    /// Clears both hand flags and stops the pending idle coroutine and the StopWaiting timer first,
    /// so neither can replace the win clip later with a waiting or idle animation.
    /// </summary>
    public void CharHappy()
    {
        isHandLeft = isHandRight = false;
        if (_coroutineIdle != null)
        {
            StopCoroutine(_coroutineIdle);
            _coroutineIdle = null;
        }
        if (IsInvoking("StopWaiting"))
            CancelInvoke("StopWaiting");
        _handFood.HandLeft.SetActive(false);
        _handFood.HandRight.SetActive(false);
        // Resets the state-wide time scale; per-clip speeds set through SetAnimation stay on their
        // track entries and are separate from this value.
        ObjSkeleton.state.TimeScale = 1;
        // With integer arguments the upper bound is exclusive, so this yields 0 or 1 and each win
        // clip has an even chance.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            AnimationPlayOld(LstSkeletonAsset[0], "game-win", false, 1f, false);
        }
        else
        {
            AnimationPlayOld(LstSkeletonAsset[0], "game-win-2", false, 1f, false);
        }
        AudioManage.instance.PlayCharHappySound();
        LogClick.SetActive(true);
    }


    #region Set animation steakhouse

    /// <summary>
    /// Stop nhân vật Wait lại nếu ViewWatch xuất hiện
    /// </summary>
    public void StopWaiting()
    {
        // Reached by the Invoke scheduled in CharIdle once the one-shot waiting clip has had time
        // to play; it stops the idle coroutine if one is stored and returns to the idle state.
        if (_coroutineIdle != null)
        {
            StopCoroutine(_coroutineIdle);
        }
        StateIdleAnimation();
    }

    /// <summary>
    /// Dùng conroutine để gọi lại animation của nhân vật
    /// </summary>
    /// <returns></returns>
    IEnumerator CharIdle()
    {
        // Waits 3 seconds, then plays the waiting clip only when both hands are empty, and
        // schedules StopWaiting by its string name 2.4 seconds later. CharHappy cancels by the
        // same string, so renaming StopWaiting would break both calls silently.
        yield return new WaitForSeconds(3f);
        if (!isHandLeft&& !isHandRight)
        {
            AnimationPlayOld(LstSkeletonAsset[0], "waiting", false, 1f, false);
            Invoke("StopWaiting",2.4f);
        }
    }

    void SetIdleNomal()
    {
        // Clears the handle before idling so that later checks such as CharHappy's see no running
        // idle coroutine.
        _coroutineIdle = null;
        StateIdleAnimation();
    }

    public void CharWaitSad()
    {
        // The sad loop plays only when empty-handed, but the hide below is scheduled in every
        // case, so a character holding food is still hidden after 2.3 seconds.
        if (!isHandLeft && !isHandRight)
        {
            AnimationPlayOld(LstSkeletonAsset[0], "sad", true, 1f, false);
        }
        _coroutineHide = StartCoroutine(HideChar(2.3f));
    }
    IEnumerator HideChar(float timewaits)
    {
        yield return new WaitForSeconds(timewaits);
        // Deactivating the GameObject also stops every coroutine running on this MonoBehaviour.
        gameObject.SetActive(false);
    }
    #endregion Set animation steakhouse
    IEnumerator StopSound()
    {
        // Waits one second, then stops all audio through GameSetting.
        yield return new WaitForSeconds(1f);
        GameSetting.StopAllAudio();
    }



    #region Các hàm gọi animation nhân vật
    protected void AnimationPlayOld(SkeletonDataAsset DataAsset, string AnimName, bool loop,
        float speed, bool StateMove)
    {
        // Reloads only when no asset is recorded yet or the name differs. The skin is set before
        // Initialize(true) so the rebuilt skeleton starts with it, and the name is recorded last.
        if (string.IsNullOrEmpty(DataAssetName) || DataAssetName != DataAsset.name)
        {
            ObjSkeleton.skeletonDataAsset = DataAsset;
            this.OnSetInitialSkin(this.OnGetAnimation(DataAsset.name));
            ObjSkeleton.Initialize(true);
            this.DataAssetName = DataAsset.name;
        }

        // SetAnimation on track 0 replaces whatever clip was playing there; speed is applied only
        // to this new track entry.
        ObjSkeleton.state.SetAnimation(0, AnimName, loop).timeScale = speed;
        // Callers outside walking pass false, which clears all direction flags, so the next
        // direction step plays its walk clip again even when the facing has not changed. The walk
        // code passes true so the flag it sets right after survives.
        if (!StateMove)
            ResetStateMove();
    }

    protected void AnimationPlay(string AnimName, bool loop, float speed, bool StateMove)
    {
        // Same as AnimationPlayOld without the asset check, so it plays on whatever skeleton data
        // is already loaded.
        ObjSkeleton.state.SetAnimation(0, AnimName, loop).timeScale = speed;
        if (!StateMove)
            ResetStateMove();
    }

    void SetAnimationPlay(SkeletonDataAsset DataAsset, string AnimName, bool loop, float speed, bool StateMove)
    {
        // Forwards to AnimationPlayOld unchanged.
        AnimationPlayOld(DataAsset, AnimName, loop, speed, StateMove);
    }

    void ResetStateMove()
    {
        // Clears all four facing flags; the direction checks act only while their own flag is
        // false.
        isUp = isDown = isLeft = isRight = false;
    }

    #endregion Các hàm gọi animation nhân vật
    #region Các hàm tính toán vị trí
    /// <summary>
    /// Dùng cho game khác steakhouse. Kiểm tra khi nhân vật chạy thì di chuyển animation nhân vật theo hướng di chuyển
    /// </summary>
    void CheckDirection()
    {
        // indexPos is advanced before it is read, so a route starts with indexPos at -1 and the
        // first call reads element 0. The facing rules below: next above current by 28 or more is
        // up, above by less is right, below by 28 or more is down, and anything else, equal
        // included, is left. Example with current 40: next 68 is up, 50 is right, 12 is down, 30
        // or 40 is left.
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];
            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos)
                {
                    // Each facing acts only when its flag is not set yet, so steps in the same
                    // direction keep the running clip instead of restarting it.
                    if (!isUp)
                    {
                        if (ObjBG != null)
                            ObjBG.eulerAngles = new Vector3(0, 0, 0);
                        isRotate = false;

                        // No food gives strWalk and left only gives strWalk1Hand. Whenever the
                        // right hand holds food, with or without the left, strWalk2Hand plays and
                        // both hand objects are placed.
                        if (!isHandLeft && !isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[0], strWalk, true, 2f, true);
                        }
                        else if (!isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[0], strWalk1Hand, true, 2f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                        }
                        else if (isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[0], strWalk2Hand, true, 2f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                            _handFood.HandRight.transform.localPosition = new Vector3(64, 251, 0);
                        }

                        isUp = true;
                        isDown = isLeft = isRight = false;
                    }
                }
                else if (!isRight)
                {
                    if (ObjBG != null)
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    isRotate = false;

                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk, true, 2f, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk1Hand, true, 2f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk2Hand, true, 2f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(64, 251, 0);
                    }

                    isRight = true;
                    isDown = isLeft = isUp = false;
                }
            }
            else if (nextPos + 28 <= currentPos)
            {
                if (!isDown)
                {
                    if (ObjBG != null)
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    isRotate = false;

                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk, true, 2f, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk1Hand, true, 2f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], strWalk2Hand, true, 2f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-75, 246, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(64, 251, 0);
                    }

                    isDown = true;
                    isUp = isLeft = isRight = false;
                }
            }
            else if (!isLeft)
            {
                // Only the left facing turns the background 180 degrees about Y and sets isRotate,
                // and its hand offsets are mirrored to match the flip.
                if (ObjBG != null)
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                isRotate = true;

                if (!isHandLeft && !isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], strWalk, true, 2f, true);
                }
                else if (!isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], strWalk1Hand, true, 2f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(66, 246, 0);
                }
                else if (isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], strWalk2Hand, true, 2f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(66, 246, 0);
                    _handFood.HandRight.transform.localPosition = new Vector3(-70, 251, 0);
                }

                isLeft = true;
                isDown = isUp = isRight = false;
            }
            // Stored after the facing choice so that the next step compares against this node.
            currentPos = nextPos;
            // At node 84 or above the character moves to the "Player3" layer, and below 71 it
            // moves to "CharInBar". Nodes 71 to 83 change nothing and keep the last layer. The two
            // flags make SetLayer run once per crossing rather than on every step.
            if ((currentPos >= 84) && (!CharOutBar))
            {
                ObjMeshRenderer.sortingLayerName = "Player3";
                SetLayer();
                CharOutBar = true;
                CharInBar = false;
            }
            else if ((currentPos < 71) && (!CharInBar))
            {
                ObjMeshRenderer.sortingLayerName = "CharInBar";
                SetLayer();
                CharOutBar = false;
                CharInBar = true;
            }
        }
        else
        {
            // The route is finished: the index goes back to -1 so the next call starts a route at
            // element 0; currentPos keeps the last node.
            indexPos = -1;
        }
    }

    private GameSupport.CHARACTER_ANIMATION OnGetAnimation(string animationName)
    {
        // "MCBack" gives BACK; every other name, empty or unknown, gives FRONT.
        switch (animationName)
        {
            // animation back
            case "MCBack": return GameSupport.CHARACTER_ANIMATION.BACK;

            // animation front
            case "MCFront": return GameSupport.CHARACTER_ANIMATION.FRONT;
            case "": return GameSupport.CHARACTER_ANIMATION.FRONT;
        }

        return GameSupport.CHARACTER_ANIMATION.FRONT;
    }

    private void OnSetInitialSkin(GameSupport.CHARACTER_ANIMATION animation)
    {
        // Only BACK and FRONT set a skin name; any other value leaves initialSkinName as it was.
        switch (animation)
        {
            case GameSupport.CHARACTER_ANIMATION.BACK:
                ObjSkeleton.initialSkinName = OnGetBackAnimationName();
                break;

            case GameSupport.CHARACTER_ANIMATION.FRONT:
                ObjSkeleton.initialSkinName = OnGetFrontAnimationName();
                break;
        }
    }

    private string OnGetFrontAnimationName()
    {
        // Selected character ids 1, 2 and 5 map to fashion2, fashion5 and fashion1; any other id
        // is appended as it is, for example 3 gives "fashion3".
        int useCharacter = GameSupport.GameData.OnGetUseCharacter();
        Debug.LogError("ID Decorate" + useCharacter);
        if (useCharacter == 1)
            return "fashion2";
        if (useCharacter == 2)
            return "fashion5";
        if (useCharacter == 5)
            return "fashion1";
        return "fashion" + GameSupport.GameData.OnGetUseCharacter().ToString();
    }

    private string OnGetBackAnimationName()
    {
        // Same mapping as the front lookup, so both facings load the same skin name for a given
        // id.
        int useCharacter = GameSupport.GameData.OnGetUseCharacter();
        Debug.LogError("ID Decorate" + useCharacter);
        if (useCharacter == 1)
            return "fashion2";
        if (useCharacter == 2)
            return "fashion5";
        if (useCharacter == 5)
            return "fashion1";
        return "fashion" + GameSupport.GameData.OnGetUseCharacter().ToString();
    }

    void onAddAchievement()
    {
        // Unity's bool conversion of the instance is false for a missing or destroyed TopBar. One
        // point of Type8 is added only on LIKE levels.
        if (TopBar.instance && TopBar.instance.levelType == LEVEL_TYPE.LIKE)
            AchievementControl.AddScoreAchiment(AchievementType.Type8, 1);
    }

    public void CheckDirectionSteakhouse()
    {
        // Same step and the same 28-node facing rules as CheckDirection, with steakhouse clips. Up
        // uses the second skeleton asset at speed 10, and the other facings use the first at speed
        // 1. Because AnimationPlayOld reloads whenever the asset name changes, moving between up
        // and another facing reinitialises the skeleton and skin each time. isRotate is not
        // touched here.
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];
            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos)
                {
                    if (!isUp)
                    {
                        if (ObjBG != null)
                            ObjBG.eulerAngles = new Vector3(0, 0, 0);

                        // Clip choice follows the same hand rules as CheckDirection, but the up
                        // clips are named one hand higher ("walk-2-hands", "walk-3-hands") on the
                        // second asset.
                        if (!isHandLeft && !isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[1], "walk", true, 10, true);
                        }
                        else if (!isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[1], "walk-2-hands", true, 10, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-86, 240, 0);
                        }
                        else if (isHandRight)
                        {
                            AnimationPlayOld(LstSkeletonAsset[1], "walk-3-hands", true, 10, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-86, 240, 0);
                            _handFood.HandRight.transform.localPosition = new Vector3(86, 240, 0);
                        }

                        isUp = true;
                        isDown = isLeft = isRight = false;
                    }
                }
                else if (!isRight)
                {
                    if (ObjBG != null)
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);

                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk", true, 1, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk-1-hand", true, 1, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(59, 230, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk-2-hands", true, 1, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(59, 230, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(-66, 225, 0);
                    }

                    isRight = true;
                    isDown = isLeft = isUp = false;
                }
            }
            else if (nextPos + 28 <= currentPos)
            {
                if (!isDown)
                {
                    if (ObjBG != null)
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);

                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk", true, 1, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk-1-hand", true, 1, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-86, 240, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlayOld(LstSkeletonAsset[0], "walk-2-hands", true, 1, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-86, 240, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(86, 240, 0);
                    }

                    isDown = true;
                    isUp = isLeft = isRight = false;
                }
            }
            else if (!isLeft)
            {
                if (ObjBG != null)
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);

                if (!isHandLeft && !isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], "walk", true, 1, true);
                }
                else if (!isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], "walk-1-hand", true, 1, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(62, 240, 0);
                }
                else if (isHandRight)
                {
                    AnimationPlayOld(LstSkeletonAsset[0], "walk-2-hands", true, 1, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(62, 240, 0);
                    _handFood.HandRight.transform.localPosition = new Vector3(-62, 240, 0);
                }

                isLeft = true;
                isDown = isUp = isRight = false;
            }
            currentPos = nextPos;

            // Here only node 83 sits between the thresholds: 84 and above goes to "Player3", 82
            // and below to "CharInBar".
            if ((currentPos >= 84) && (!CharOutBar))
            {
                ObjMeshRenderer.sortingLayerName = "Player3";
                SetLayer();
                CharOutBar = true;
                CharInBar = false;
            }
            else if ((currentPos < 83) && (!CharInBar))
            {
                ObjMeshRenderer.sortingLayerName = "CharInBar";
                SetLayer();
                CharOutBar = false;
                CharInBar = true;
            }
        }
        else
        {
            // At the end of a route the index resets and the background is turned back to
            // unflipped, so an arrival from a left step does not stay mirrored.
            indexPos = -1;
            if (ObjBG != null)
                ObjBG.eulerAngles = new Vector3(0, 0, 0);
        }
    }
    void GenerateListPositionSteakhouse()
    {
        // The route table depends on device (isSceneIPAD), then MoveTarget. Only PAYMENT is
        // handled; IndexPos picks the table and CurrentIndexTouch its row. Any other target, or an
        // IndexPos outside 0 to 8, leaves LstPositionMove unchanged. Example: phone, IndexPos 2,
        // touch 11 uses Common.SHLstFood1ToPoint[11].
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.IPAD_SHLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.IPAD_SHLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.IPAD_SHLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.IPAD_SHLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.IPAD_SHLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.IPAD_SHLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.IPAD_SHLstFood5ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.IPAD_SHLstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 8:
                            LstPositionMove = Common.IPAD_SHLstTable2ToPoint[CurrentIndexTouch];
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
                            LstPositionMove = Common.SHLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.SHLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.SHLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.SHLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.SHLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.SHLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.SHLstFood5ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.SHLstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 8:
                            LstPositionMove = Common.SHLstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
    }
    Vector2 NextPosSteakhouse()
    {
        // Uses the same table choice as GenerateListPositionSteakhouse, then reads the node at
        // indexPos in that route and returns its position from Map.LstNodePostion. indexPos must
        // be a valid index into the route, so this cannot be used after it has wrapped to -1.
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                        case 7:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 8:
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstTable2ToPoint[CurrentIndexTouch][indexPos]];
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
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                        case 7:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 8:
                            return Singleton<Map>.Instance.LstNodePostion[Common.SHLstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
            }
        }
        // Returns the zero vector when the target or IndexPos matches no case.
        return new Vector2();
    }
    #endregion Các hàm tính vị trí
    #region ACTION STEAKHOUSE STATIONS
    // Steakhouse waiter at the station at the head of GameManage's queue (LstItemClick
    // [CurrentIndexTouch]): a place with a customer is served, a pan gives its cooked food or
    // starts cooking, a drink machine gives a drink, the bin takes the food in hand. IndexPos
    // becomes the route table the next walk starts from: 1 places, 2 meat pan, 3 chicken pan, 4
    // drinks, 5 soup, 6 bin and the rest.
    private void ActionRes4_Ipad(int node, TypeMovePos typePos)
    {
        // Passes only typePos on, so the iPad and phone entries share one action path.
        ActionRes4(typePos);
    }

    private void ActionRes4_Iphone(int node, TypeMovePos typePos)
    {
        ActionRes4(typePos);
    }

    private void ActionRes4(TypeMovePos typePos)
    {
        // The tapped item is cached in _itemClick, and its click marker is hidden before any
        // branch runs.
        ItemClick item = LstItemClick[CurrentIndexTouch];
        _itemClick = item;
        if (item.CheckClick)
        {
            item.CheckClick.SetActive(false);
        }
        // Set before the branches so that the early returns below still leave the route index for
        // the next walk.
        IndexPos = GetIndexPosRes4(typePos);
        if (item.ObjCustomerCurrent != null)
        {
            // A customer is served only while products are still wanted and at least one hand
            // holds food. The seafood table flag is true when the customer's target is TAKEACHAIR.
            // The return below runs either way, so a station with a customer never reaches the
            // pan, drink or bin logic.
            if (item.ObjCustomerCurrent.ProductID.Count > 0 && (isHandLeft || isHandRight))
            {
                ServeCusSeafood(tableSeafood: item.ObjCustomerCurrent.MoveTarget == Target.TAKEACHAIR, item);
            }
            return;
        }
        if (item._controPan != null && item._controPan.LstClock.Count > 0)
        {
            // Touch index 12 gives food id 9 and every other pan gives id 2.
            int idFood = CurrentIndexTouch == 12 ? 9 : 2;
            foreach (ClockManage clock in item._controPan.LstClock)
            {
                if (clock.isComplete)
                {
                    // Only the first completed clock is checked. Its food is removed only when a
                    // hand was free, and the method returns either way, so each tap takes at most
                    // one food.
                    if (TakeFoodRes4(idFood))
                    {
                        clock.GetFood();
                    }
                    return;
                }
            }
            // With no completed clock, index 12 opens the chicken pan and 11 the meat pan; any
            // other pan activates its first clock that is not open.
            if (CurrentIndexTouch == 12)
            {
                SHOpenPanChicken();
            }
            else if (CurrentIndexTouch == 11)
            {
                SHOpenPanMeat();
            }
            else
            {
                foreach (ClockManage clock in item._controPan.LstClock)
                {
                    if (!clock.isOpenClock)
                    {
                        clock.gameObject.SetActive(true);
                        break;
                    }
                }
            }
            return;
        }
        if (item._clock != null && item._clock.LstCoffee.Count > 0)
        {
            // Empty slots hold 0. The first slot that is not 0 is taken as drink id 1 when a hand
            // is free, then set to 0 and its FriedFood object hidden if the index is in range. The
            // loop stops at that slot whether or not it was taken. Example: [0,3,5] takes slot 1
            // and leaves slot 2.
            for (int j = 0; j < item._clock.LstCoffee.Count; j++)
            {
                if (item._clock.LstCoffee[j] == 0)
                {
                    continue;
                }
                if (TakeFoodRes4(1))
                {
                    item._clock.LstCoffee[j] = 0;
                    if (j < item._clock.FriedFood.Length)
                    {
                        item._clock.FriedFood[j].SetActive(false);
                    }
                }
                break;
            }
            return;
        }
        // The bin acts only when something is held. It empties both hands and their food ids,
        // charges coinRecycleBin, refreshes the coin bar, and returns to idle.
        if (typePos == TypeMovePos.RECYCLE && (isHandLeft || isHandRight))
        {
            AudioManage.instance.PlaySoundTrash();
            _handFood.RemoveFoodLeft();
            _handFood.RemoveFoodRight();
            _handFood.HandLeft.SetActive(false);
            _handFood.HandRight.SetActive(false);
            isHandLeft = isHandRight = false;
            idfoodL = idfoodR = 0;
            ResetHandLeft();
            ResetHandRight();
            item.EffectMinusCoin();
            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
            TopBar.instance.updateProgressCoin();
            GameSetting.isItemRecebin = true;
            StateIdleAnimation();
        }
    }

    private int GetIndexPosRes4(TypeMovePos typePos)
    {
        // Returns only values 1 to 6, so this path never selects route tables 0, 7 or 8 in
        // GenerateListPositionSteakhouse.
        switch (typePos)
        {
            case TypeMovePos.PAYMENT:
            case TypeMovePos.BAR1:
            case TypeMovePos.BAR2:
            case TypeMovePos.CHAIR1:
            case TypeMovePos.CHAIR2:
            case TypeMovePos.CHAIR3:
            case TypeMovePos.CHAIR4:
            case TypeMovePos.TABLE1:
            case TypeMovePos.TABLE2:
                return 1;
            case TypeMovePos.PAN1:
                return 2;
            case TypeMovePos.PAN3:
                return 3;
            case TypeMovePos.COFFEE:
            case TypeMovePos.COFFEE1:
            case TypeMovePos.COFFEE2:
            case TypeMovePos.COFFEE3:
            case TypeMovePos.TRAYCOFFEE:
                return 4;
            case TypeMovePos.SOUP:
            case TypeMovePos.TRAYSOUP:
                return 5;
            default:
                return 6;
        }
    }

    private bool TakeFoodRes4(int idFood)
    {
        // Fills the left hand first, then the right; the bool passed to CheckFoodIDSteakhouse says
        // which hand. With both hands full, CheckFullHand runs and false is returned without
        // changing the animation. Example: taking 2, then 9, then 1 gives left 2, right 9, then
        // false.
        if (!isHandLeft)
        {
            isHandLeft = true;
            idfoodL = idFood;
            _handFood.InitFoodLeftSH(idFood, true);
            CheckFoodIDSteakhouse(true, idFood);
        }
        else if (!isHandRight)
        {
            isHandRight = true;
            idfoodR = idFood;
            _handFood.InitFoodRightSH(idFood, true);
            CheckFoodIDSteakhouse(false, idFood);
        }
        else
        {
            CheckFullHand();
            return false;
        }
        StateIdleAnimation();
        return true;
    }
    #endregion
}
