/*
 * Serves held food to waiting customers and keeps the character's two hand slots in step with what
 * is served. ServeCus compares the left and right food ids against the ordered ProductID list of a
 * product spot's or a chair's customer. It pays out dishes, time, price, likes and tips, and calls
 * itself again while the order still has items. Whenever a hand empties, StateIdleAnimation
 * chooses the idle animation and the hand positions from isHandLeft and isHandRight. The
 * CheckFoodID family sets TypeLeft/TypeRight and the checkFood flags that ChangeFoodHand and
 * CheckFullHand read later. The left hand acts as the primary slot: when the left's food is served
 * while the right still holds food, the right's id and flags move into the left.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

public partial class CharacterObject : MonoBehaviour
{
	/// <summary>
	/// isChair false serves _productObj's current customer; true serves _chairObj1's customer, then
	/// may go on to _chairObj2. Matching consumes idfoodL/idfoodR, sets them to -1 and saves
	/// through SaveServed.
	/// </summary>
	private void ServeCus(bool isChair, ChairObject _chairObj1, ChairObject _chairObj2)
	{
		if (!isChair)
		{
			// Serving only continues when _productObj.isNull is true; otherwise the method returns
			// before touching any state.
			if (!_productObj.isNull)
			{
				return;
			}
			// At each index the left id is tested before the right, so if both hands hold the same
			// id the left one is served first.
			for (int i = 0; i < _productObj.ObjCustomerCurrent.ProductID.Count; i++)
			{
				if (_productObj.ObjCustomerCurrent.ProductID[i] == idfoodL)
				{
					TopBar.instance.UpdateClockCombo(_productObj.ObjCustomerCurrent.gameObject, isChair);
					isServe = true;
					// Id 0 also counts toward GameSetting.CurBurger; every served item counts
					// toward Current_Dishes.
					if (idfoodL == 0)
					{
						GameSetting.CurBurger++;
					}
					GameSetting.Current_Dishes++;
					TopBar.instance.updateProgressGem();
					_productObj.ObjCustomerCurrent.ServeProductDone(idfoodL);
					// Each served item adds 15 to the customer's TimeLest and adds that food's
					// SetPrice to PriceFood before the id leaves the order.
					_productObj.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);
					_productObj.ObjCustomerCurrent.PriceFood += SetPrice(idfoodL);
					// Remove drops the first entry equal to the value. No earlier index held this
					// id, or the loop would have matched it there, so the entry at i is the one
					// removed.
					_productObj.ObjCustomerCurrent.ProductID.Remove(_productObj.ObjCustomerCurrent.ProductID[i]);
					// When the right hand is also full, its id and flags shift into the left and
					// ChangeHand swaps the visuals. For example, L=3 and R=5 serving 3 leaves L=5
					// and R=-1, so the left stays the occupied slot.
					if (isHandRight)
					{
						isHandRight = false;
						idfoodL = idfoodR;
						idfoodR = -1;
						checkFood1L = checkFood1R;
						checkFood2L = checkFood2R;
						checkFood3L = checkFood3R;
						checkFood4L = checkFood4R;
						_handFood.ChangeHand();
						StateIdleAnimation();
						ResetHandRight();
						SaveServed();
					}
					else
					{
						// With nothing in the right hand, serving empties both the left's type and
						// its visual.
						_handFood.TypeLeft = TypeFoodLeft.NONE;
						_handFood.HandLeft.SetActive(false);
						isHandLeft = false;
						idfoodL = -1;
						StateIdleAnimation();
						ResetHandLeft();
						SaveServed();
					}
					// While items remain, the customer reacts with CusHappy and ServeCus runs
					// again with the updated hands. The loop then breaks, because ProductID has
					// been modified and its indices have shifted.
					if (_productObj.ObjCustomerCurrent.ProductID.Count > 0)
					{
						_productObj.ObjCustomerCurrent.CusHappy();
						ServeCus(false, _chairObj1, _chairObj2);
						break;
					}
					// On a completed order, a customer who is neither sad nor angry gives a like
					// unless isPlusHeart is set, and the tip rises from 0 to 3. A sad customer
					// with no tip gets 1.
					if (!_productObj.ObjCustomerCurrent.isSad && !_productObj.ObjCustomerCurrent.isAngry)
					{
						if (!_productObj.ObjCustomerCurrent.isPlusHeart)
						{
							GameSetting.Current_Likes++;
							onAddAchievement();
							TopBar.instance.updateProgressHeart();
							_productObj.ObjCustomerCurrent.ShowLikeEffect();
						}
						if (_productObj.ObjCustomerCurrent._coinsTIP == 0)
						{
							_productObj.ObjCustomerCurrent._coinsTIP += 3;
						}
					}
					else if (_productObj.ObjCustomerCurrent.isSad && _productObj.ObjCustomerCurrent._coinsTIP == 0)
					{
						_productObj.ObjCustomerCurrent._coinsTIP++;
					}
					// CusHappyDone runs only once the order is empty, after the rewards above.
					_productObj.ObjCustomerCurrent.CusHappyDone();
				}
				else if (_productObj.ObjCustomerCurrent.ProductID[i] == idfoodR)
				{
					// A right-hand match clears only the right slot, so the left's food and flags
					// stay where they are.
					TopBar.instance.UpdateClockCombo(_productObj.ObjCustomerCurrent.gameObject, isChair);
					isServe = true;
					if (idfoodR == 0)
					{
						GameSetting.CurBurger++;
					}
					GameSetting.Current_Dishes++;
					TopBar.instance.updateProgressGem();
					_productObj.ObjCustomerCurrent.ServeProductDone(idfoodR);
					_productObj.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);
					_productObj.ObjCustomerCurrent.PriceFood += SetPrice(idfoodR);
					_productObj.ObjCustomerCurrent.ProductID.Remove(_productObj.ObjCustomerCurrent.ProductID[i]);
					idfoodR = -1;
					_handFood.TypeRight = TypeFoodRight.NONE;
					_handFood.HandRight.SetActive(false);
					isHandRight = false;
					StateIdleAnimation();
					ResetHandRight();
					SaveServed();
					// Here the recursive serve runs before CusHappy, unlike the left-hand branch.
					if (_productObj.ObjCustomerCurrent.ProductID.Count > 0)
					{
						ServeCus(false, _chairObj1, _chairObj2);
						_productObj.ObjCustomerCurrent.CusHappy();
						break;
					}
					// The completion rewards mirror the left-hand branch.
					if (!_productObj.ObjCustomerCurrent.isSad && !_productObj.ObjCustomerCurrent.isAngry)
					{
						if (!_productObj.ObjCustomerCurrent.isPlusHeart)
						{
							GameSetting.Current_Likes++;
							onAddAchievement();
							TopBar.instance.updateProgressHeart();
							_productObj.ObjCustomerCurrent.ShowLikeEffect();
						}
						if (_productObj.ObjCustomerCurrent._coinsTIP == 0)
						{
							_productObj.ObjCustomerCurrent._coinsTIP += 3;
						}
					}
					else if (_productObj.ObjCustomerCurrent.isSad && _productObj.ObjCustomerCurrent._coinsTIP == 0)
					{
						_productObj.ObjCustomerCurrent._coinsTIP += 3;
					}
					_productObj.ObjCustomerCurrent.CusHappyDone();
				}
			}
			// When no match was made, the customer plays its _audioClip[6].
			if (!isServe)
			{
				_productObj.ObjCustomerCurrent.PlaySound(false, _productObj.ObjCustomerCurrent._audioClip[6]);
				isServe = false;
			}
			return;
		}
		// The chair being served is kept in the _chairObj field, so the recursive calls below read
		// the same customer.
		_chairObj = _chairObj1;
		// As in the product branch, work only proceeds when isNull is true on this chair.
		if (!_chairObj.isNull)
		{
			return;
		}
		// The matching, the left-to-right hand shift and the rewards follow the same steps as the
		// product branch, using this chair's customer.
		for (int j = 0; j < _chairObj.ObjCustomerCurrent.ProductID.Count; j++)
		{
			if (_chairObj.ObjCustomerCurrent.ProductID[j] == idfoodL)
			{
				TopBar.instance.UpdateClockCombo(_chairObj.ObjCustomerCurrent.gameObject, isChair);
				isServe = true;
				if (idfoodL == 0)
				{
					GameSetting.CurBurger++;
				}
				GameSetting.Current_Dishes++;
				TopBar.instance.updateProgressGem();
				_chairObj.ObjCustomerCurrent.ServeProductDone(idfoodL);
				_chairObj.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);
				_chairObj.ObjCustomerCurrent.PriceFood += SetPrice(idfoodL);
				_chairObj.ObjCustomerCurrent.ProductID.Remove(_chairObj.ObjCustomerCurrent.ProductID[j]);
				if (isHandRight)
				{
					idfoodL = idfoodR;
					idfoodR = -1;
					isHandRight = false;
					checkFood1L = checkFood1R;
					checkFood2L = checkFood2R;
					checkFood3L = checkFood3R;
					checkFood4L = checkFood4R;
					_handFood.ChangeHand();
					StateIdleAnimation();
					ResetHandRight();
					SaveServed();
				}
				else
				{
					idfoodL = -1;
					_handFood.HandLeft.SetActive(false);
					_handFood.TypeLeft = TypeFoodLeft.NONE;
					isHandLeft = false;
					StateIdleAnimation();
					ResetHandLeft();
					SaveServed();
				}
				if (_chairObj.ObjCustomerCurrent.ProductID.Count > 0)
				{
					// The recursion passes the original two chairs again, so a later pass can
					// still spill over to _chairObj2.
					ServeCus(true, _chairObj1, _chairObj2);
					_chairObj.ObjCustomerCurrent.CusHappy();
					break;
				}
				if (!_chairObj.ObjCustomerCurrent.isSad && !_chairObj.ObjCustomerCurrent.isAngry)
				{
					if (!_chairObj.ObjCustomerCurrent.isPlusHeart)
					{
						GameSetting.Current_Likes++;
						onAddAchievement();
						TopBar.instance.updateProgressHeart();
						_chairObj.ObjCustomerCurrent.ShowLikeEffect();
					}
					if (_chairObj.ObjCustomerCurrent._coinsTIP == 0)
					{
						_chairObj.ObjCustomerCurrent._coinsTIP += 3;
					}
				}
				else if (_chairObj.ObjCustomerCurrent.isSad && _chairObj.ObjCustomerCurrent._coinsTIP == 0)
				{
					_chairObj.ObjCustomerCurrent._coinsTIP += 1;
				}
				_chairObj.ObjCustomerCurrent.CusHappyDone();
			}
			else
			{
				// Entries matching neither hand are skipped.
				if (_chairObj.ObjCustomerCurrent.ProductID[j] != idfoodR)
				{
					continue;
				}
				isServe = true;
				TopBar.instance.UpdateClockCombo(_chairObj.ObjCustomerCurrent.gameObject, isChair);
				if (idfoodR == 0)
				{
					GameSetting.CurBurger++;
				}
				GameSetting.Current_Dishes++;
				TopBar.instance.updateProgressGem();
				_chairObj.ObjCustomerCurrent.ServeProductDone(idfoodR);
				_chairObj.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);
				_chairObj.ObjCustomerCurrent.PriceFood += SetPrice(idfoodR);
				// Removing by value is safe for the same reason as in the left branch: no earlier
				// entry equals idfoodR.
				_chairObj.ObjCustomerCurrent.ProductID.Remove(_chairObj.ObjCustomerCurrent.ProductID[j]);
				isHandRight = false;
				idfoodR = -1;
				_handFood.TypeRight = TypeFoodRight.NONE;
				_handFood.HandRight.SetActive(false);
				StateIdleAnimation();
				ResetHandRight();
				SaveServed();
				if (_chairObj.ObjCustomerCurrent.ProductID.Count > 0)
				{
					ServeCus(true, _chairObj1, _chairObj2);
					_chairObj.ObjCustomerCurrent.CusHappy();
					break;
				}
				if (!_chairObj.ObjCustomerCurrent.isSad && !_chairObj.ObjCustomerCurrent.isAngry)
				{
					if (!_chairObj.ObjCustomerCurrent.isPlusHeart)
					{
						GameSetting.Current_Likes++;
						onAddAchievement();
						TopBar.instance.updateProgressHeart();
						_chairObj.ObjCustomerCurrent.ShowLikeEffect();
					}
					if (_chairObj.ObjCustomerCurrent._coinsTIP == 0)
					{
						_chairObj.ObjCustomerCurrent._coinsTIP += 3;
					}
				}
				else if (_chairObj.ObjCustomerCurrent.isSad && _chairObj.ObjCustomerCurrent._coinsTIP == 0)
				{
					_chairObj.ObjCustomerCurrent._coinsTIP += 1;
				}
				_chairObj.ObjCustomerCurrent.CusHappyDone();
			}
		}
		if (!isServe)
		{
			_chairObj.ObjCustomerCurrent.PlaySound(false, _chairObj.ObjCustomerCurrent._audioClip[6]);
			isServe = false;
		}
		// Leftover food in either hand moves on to the second chair. Passing null as its partner
		// ends the chain there.
		if ((idfoodL != -1 || idfoodR != -1) && _chairObj2 != null)
		{
			ServeCus(true, _chairObj2, null);
		}
	}

	/// <summary>
	/// At Pan_Fish_Up 1, only clock 0 is shown and the product is placed. Otherwise the first
	/// unopened of the two clocks is activated. Only clock 0 places the product, and nothing
	/// happens when both clocks are open.
	/// </summary>
	protected void OpenPanFish()
	{
		if (GameSetting.Pan_Fish_Up == 1)
		{
			LstItemClick[2]._controPan.LstClock[0].gameObject.SetActive(value: true);
			LstItemClick[2]._controPan.SetPosProductFish();
		}
		else if (!LstItemClick[2]._controPan.LstClock[0].isOpenClock)
		{
			LstItemClick[2]._controPan.LstClock[0].gameObject.SetActive(value: true);
			LstItemClick[2]._controPan.SetPosProductFish();
		}
		else if (!LstItemClick[2]._controPan.LstClock[1].isOpenClock)
		{
			LstItemClick[2]._controPan.LstClock[1].gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// This follows the same two-clock rule as the fish pan, using LstItemClick[6] and the lobster
	/// placement.
	/// </summary>
	protected void OpenPanLobster()
	{
		if (GameSetting.Pan_Lobster_Up == 1)
		{
			LstItemClick[6]._controPan.LstClock[0].gameObject.SetActive(value: true);
			LstItemClick[6]._controPan.SetPosProductLobster();
		}
		else if (!LstItemClick[6]._controPan.LstClock[0].isOpenClock)
		{
			LstItemClick[6]._controPan.LstClock[0].gameObject.SetActive(value: true);
			LstItemClick[6]._controPan.SetPosProductLobster();
		}
		else if (!LstItemClick[6]._controPan.LstClock[1].isOpenClock)
		{
			LstItemClick[6]._controPan.LstClock[1].gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// At upgrade level 1, the burger spot's own _clock is shown instead of a pan clock. At other
	/// levels the two pan clocks open in order, as for fish.
	/// </summary>
	protected void OpenPanBurger()
	{
		if (GameSetting.Pan_Burger_Up == 1)
		{
			ListProductObj[10]._clock.gameObject.SetActive(value: true);
		}
		else if (!ListProductObj[10]._controPan.LstClock[0].isOpenClock)
		{
			ListProductObj[10]._controPan.LstClock[0].gameObject.SetActive(value: true);
			ListProductObj[10]._controPan.SetPosProductBurger();
		}
		else if (!ListProductObj[10]._controPan.LstClock[1].isOpenClock)
		{
			ListProductObj[10]._controPan.LstClock[1].gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// This follows the same rule as the burger spot, using ListProductObj[15] and the hotdog
	/// placement.
	/// </summary>
	protected void OpenPanHotdog()
	{
		if (GameSetting.Pan_Hotdog_Up == 1)
		{
			ListProductObj[15]._clock.gameObject.SetActive(value: true);
		}
		else if (!ListProductObj[15]._controPan.LstClock[0].isOpenClock)
		{
			ListProductObj[15]._controPan.LstClock[0].gameObject.SetActive(value: true);
			ListProductObj[15]._controPan.SetPosProductHotdog();
		}
		else if (!ListProductObj[15]._controPan.LstClock[1].isOpenClock)
		{
			ListProductObj[15]._controPan.LstClock[1].gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Picks one of three idle animations from the hand flags. The left-only case hides the right
	/// visual, and the no-hands case hides both.
	/// </summary>
	private void StateIdleAnimation()
	{
		if (!isHandLeft && !isHandRight)
		{
			_handFood.HandLeft.SetActive(false);
			_handFood.HandRight.SetActive(false);
			AnimationPlayOld(LstSkeletonAsset[0], "idle", true, 1f, false);
			// The idle coroutine is started only when none is stored, so repeated calls do not
			// stack CharIdle loops.
			if (_coroutineIdle == null)
			{
				_coroutineIdle = StartCoroutine(CharIdle());
			}
		}
		else if (!isHandRight)
		{
			_handFood.HandRight.SetActive(false);
			AnimationPlayOld(LstSkeletonAsset[0], "idle-1-hand", true, 1f, false);
			// isRotate mirrors the hand's x offset so that the food stays in the hand when the
			// character faces the other way.
			if (!isRotate)
			{
				_handFood.HandLeft.transform.localPosition = new Vector3(-75f, 246f, 0f);
			}
			else
			{
				_handFood.HandLeft.transform.localPosition = new Vector3(66f, 246f, 0f);
			}
		}
		else
		{
			AnimationPlayOld(LstSkeletonAsset[0], "idle-2-hands", true, 1f, false);
			if (!isRotate)
			{
				_handFood.HandLeft.transform.localPosition = new Vector3(-75f, 246f, 0f);
				_handFood.HandRight.transform.localPosition = new Vector3(64f, 251f, 0f);
			}
			else
			{
				_handFood.HandLeft.transform.localPosition = new Vector3(66f, 246f, 0f);
				_handFood.HandRight.transform.localPosition = new Vector3(-70f, 251f, 0f);
			}
		}
		// ResetStateMove runs after every idle choice, whichever branch was taken.
		ResetStateMove();
	}

	/// <summary>
	/// The parameter isHandRight hides the field, which is reached as this.isHandRight. With both
	/// arguments false, both hands are cleared. With left true and the right argument false, only
	/// the right hand is cleared. A true right argument changes nothing.
	/// </summary>
	private void StateChangeHandAnimation(bool left = false, bool isHandRight = false)
	{
		if (!left && !isHandRight)
		{
			isHandLeft = (this.isHandRight = false);
			_handFood.TypeLeft = TypeFoodLeft.NONE;
			_handFood.TypeRight = TypeFoodRight.NONE;
			_handFood.HandLeft.SetActive(false);
			_handFood.HandRight.SetActive(false);
			checkFood1L = (checkFood2L = (checkFood3L = (checkFood4L = false)));
		}
		else if (!isHandRight)
		{
			this.isHandRight = false;
			_handFood.TypeRight = TypeFoodRight.NONE;
			_handFood.HandRight.SetActive(false);
			checkFood1R = (checkFood2R = (checkFood3R = (checkFood4R = false)));
		}
	}

	/// <summary>
	/// Moves the right hand's food type into the left and sets the right to NONE. For burger and
	/// hotdog, the first set flag of checkFood1R/checkFood2R selects the left sprite. That flag
	/// moves to the left, the other left flags turn false, and the moved right flag is cleared.
	/// </summary>
	protected void ChangeFoodHand()
	{
		if (_handFood.TypeRight == TypeFoodRight.BURGER)
		{
			if (checkFood1R)
			{
				// For example, a right-hand BURGER with checkFood1R set shows LstSprBurger[1] on
				// the left at 0.8 scale. It leaves checkFood1L true, checkFood2L–4L false and
				// checkFood1R false.
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[1], new Vector3(0.8f, 0.8f, 1f), new Vector3(0f, -4f, 0f), Flip: true);
				checkFood1L = checkFood1R;
				checkFood2L = (checkFood3L = (checkFood4L = (checkFood1R = false)));
			}
			else if (checkFood2R)
			{
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[3], new Vector3(0.7f, 0.7f, 1f), new Vector3(0f, 4f, 0f), Flip: true);
				checkFood2L = checkFood2R;
				checkFood1L = (checkFood3L = (checkFood4L = (checkFood2R = false)));
			}
			_handFood.TypeLeft = TypeFoodLeft.BURGER;
			_handFood.TypeRight = TypeFoodRight.NONE;
		}
		else if (_handFood.TypeRight == TypeFoodRight.HOTDOG)
		{
			if (checkFood1R)
			{
				_handFood.ChangeHandLeft(ManageSprite.LstSprHotdog[3], Vector3.one, new Vector3(0f, -6f, 0f), Flip: true);
				checkFood1L = checkFood1R;
				checkFood2L = (checkFood3L = (checkFood4L = (checkFood1R = false)));
			}
			else if (checkFood2R)
			{
				_handFood.ChangeHandLeft(ManageSprite.LstSprHotdog[4], new Vector3(0.7f, 0.7f, 1f), new Vector3(0f, -6f, 0f), Flip: true);
				checkFood2L = checkFood2R;
				checkFood1L = (checkFood3L = (checkFood4L = (checkFood2R = false)));
			}
			_handFood.TypeLeft = TypeFoodLeft.HOTDOG;
			_handFood.TypeRight = TypeFoodRight.NONE;
		}
		else if (_handFood.TypeRight == TypeFoodRight.SHRIMP)
		{
			// Shrimp and fish carry over only flag 1 and set no sprite here.
			if (checkFood1R)
			{
				checkFood1L = checkFood1R;
				checkFood2L = (checkFood3L = (checkFood4L = (checkFood1R = false)));
			}
			_handFood.TypeLeft = TypeFoodLeft.SHRIMP;
			_handFood.TypeRight = TypeFoodRight.NONE;
		}
		else if (_handFood.TypeRight == TypeFoodRight.FISH)
		{
			if (checkFood1R)
			{
				checkFood1L = checkFood1R;
				checkFood2L = (checkFood3L = (checkFood4L = (checkFood1R = false)));
			}
			_handFood.TypeLeft = TypeFoodLeft.FISH;
			_handFood.TypeRight = TypeFoodRight.NONE;
		}
		else if (_handFood.TypeRight == TypeFoodRight.RECYCLE)
		{
			// The recycle case changes only the two type values.
			Sprite sprite = _handFood.FoodRight.sprite;
			_handFood.TypeLeft = TypeFoodLeft.RECYCLE;
			_handFood.TypeRight = TypeFoodRight.NONE;
		}
	}

	/// <summary>
	/// StateIdleAnimation runs first, and _menuBar.isFull is cleared on every call. IDHand 1
	/// targets the left hand and 2 the right, and both use the same sprite table. Ids without a
	/// case, such as 7, and any other IDHand value change no sprite.
	/// </summary>
	protected void GetFood(int idFood, int IDHand)
	{
		StateIdleAnimation();
		_menuBar.isFull = false;
		if (IDHand == 1)
		{
			switch (idFood)
			{
			case 0:
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[4], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 4f, 0f), Flip: true);
				break;
			case 1:
				_handFood.ChangeHandLeft(ManageSprite.LstSprCoffee[1], Vector3.one * 0.4f, new Vector3(8f, 5f, 0f), Flip: false);
				break;
			case 2:
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[6], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 3:
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[5], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 4:
				_handFood.ChangeHandLeft(ManageSprite.LstSprBurger[7], new Vector3(0.3f, 0.3f, 1f), new Vector3(0f, 8f, 0f), Flip: true);
				break;
			case 5:
				_handFood.ChangeHandLeft(ManageSprite.LstSprHotdog[5], new Vector3(0.7f, 0.7f, 1f), new Vector3(2f, -4f, 0f), Flip: true);
				break;
			case 6:
				_handFood.ChangeHandLeft(ManageSprite.LstSprHotdog[6], new Vector3(0.7f, 0.7f, 1f), new Vector3(2f, -4f, 0f), Flip: true);
				break;
			case 8:
				_handFood.ChangeHandLeft(ManageSprite.SprPotato, Vector3.one, new Vector3(0f, 9f, 0f), Flip: true);
				break;
			case 9:
				_handFood.ChangeHandLeft(ManageSprite.SprMuffin, new Vector3(0.4f, 0.4f, 0.4f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 10:
				_handFood.ChangeHandLeft(ManageSprite.SprSnack, new Vector3(0.7f, 0.7f, 1f), new Vector3(0f, 5f, 0f), Flip: false);
				break;
			}
		}
		else if (IDHand == 2)
		{
			switch (idFood)
			{
			case 0:
				_handFood.ChangeHandRight(ManageSprite.LstSprBurger[4], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 4f, 0f), Flip: true);
				break;
			case 1:
				_handFood.ChangeHandRight(ManageSprite.LstSprCoffee[1], Vector3.one * 0.4f, new Vector3(8f, 5f, 0f), Flip: false);
				break;
			case 2:
				_handFood.ChangeHandRight(ManageSprite.LstSprBurger[6], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 3:
				_handFood.ChangeHandRight(ManageSprite.LstSprBurger[5], new Vector3(0.32f, 0.32f, 1f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 4:
				_handFood.ChangeHandRight(ManageSprite.LstSprBurger[7], new Vector3(0.3f, 0.3f, 1f), new Vector3(0f, 8f, 0f), Flip: true);
				break;
			case 5:
				_handFood.ChangeHandRight(ManageSprite.LstSprHotdog[5], new Vector3(0.7f, 0.7f, 1f), new Vector3(2f, -4f, 0f), Flip: true);
				break;
			case 6:
				_handFood.ChangeHandRight(ManageSprite.LstSprHotdog[6], new Vector3(0.7f, 0.7f, 1f), new Vector3(2f, -4f, 0f), Flip: true);
				break;
			case 8:
				_handFood.ChangeHandRight(ManageSprite.SprPotato, Vector3.one, new Vector3(0f, 9f, 0f), Flip: true);
				break;
			case 9:
				_handFood.ChangeHandRight(ManageSprite.SprMuffin, new Vector3(0.4f, 0.4f, 0.4f), new Vector3(0f, 5f, 0f), Flip: true);
				break;
			case 10:
				_handFood.ChangeHandRight(ManageSprite.SprSnack, new Vector3(0.7f, 0.7f, 1f), new Vector3(0f, 5f, 0f), Flip: false);
				break;
			}
		}
	}

	/// <summary>
	/// id 0 checks whether both hands are occupied; ids 1–4 check the matching left/right checkFood
	/// pair. FullHand is only ever switched on here and is never hidden.
	/// </summary>
	protected void CheckFullHand(int id = 0)
	{
		switch (id)
		{
		case 0:
			if (isHandLeft && isHandRight)
			{
				FullHand.SetActive(value: true);
			}
			break;
		case 1:
			if (checkFood1L && checkFood1R)
			{
				FullHand.SetActive(value: true);
			}
			break;
		case 2:
			if (checkFood2L && checkFood2R)
			{
				FullHand.SetActive(value: true);
			}
			break;
		case 3:
			if (checkFood3L && checkFood3R)
			{
				FullHand.SetActive(value: true);
			}
			break;
		case 4:
			if (checkFood4L && checkFood4R)
			{
				FullHand.SetActive(value: true);
			}
			break;
		}
	}

	/// <summary>
	/// Ids 0, 2, 3 and 5 set flags 1 and 2 plus at most one of flags 3 or 4, and set the burger or
	/// hotdog type. Flags are only set to true, never cleared.
	/// </summary>
	private void CheckFoodID(bool _left, int id)
	{
		if (_left)
		{
			switch (id)
			{
			case 0:
				checkFood1L = (checkFood2L = true);
				_handFood.TypeLeft = TypeFoodLeft.BURGER;
				// Each left-hand case returns. A left call with an unlisted id falls through to
				// the right-hand switch, which has the same cases, so nothing changes.
				return;
			case 2:
				checkFood1L = (checkFood2L = (checkFood3L = true));
				_handFood.TypeLeft = TypeFoodLeft.BURGER;
				return;
			case 3:
				checkFood1L = (checkFood2L = (checkFood4L = true));
				_handFood.TypeLeft = TypeFoodLeft.BURGER;
				return;
			case 5:
				checkFood1L = (checkFood2L = true);
				_handFood.TypeLeft = TypeFoodLeft.HOTDOG;
				return;
			}
		}
		switch (id)
		{
		case 0:
			checkFood1R = (checkFood2R = true);
			_handFood.TypeRight = TypeFoodRight.BURGER;
			break;
		case 2:
			checkFood1R = (checkFood2R = (checkFood3R = true));
			_handFood.TypeRight = TypeFoodRight.BURGER;
			break;
		case 3:
			checkFood1R = (checkFood2R = (checkFood4R = true));
			_handFood.TypeRight = TypeFoodRight.BURGER;
			break;
		case 5:
			checkFood1R = (checkFood2R = true);
			_handFood.TypeRight = TypeFoodRight.HOTDOG;
			break;
		}
	}

	/// <summary>
	/// Ids 2–4 map to FISH and ids 5–7 to SHRIMP. Other ids leave the type unchanged, and no
	/// checkFood flag is touched.
	/// </summary>
	private void CheckFoodIDSeafood(bool _left, int id)
	{
		if (_left)
		{
			switch (id)
			{
			case 2:
			case 3:
			case 4:
				_handFood.TypeLeft = TypeFoodLeft.FISH;
				break;
			case 5:
			case 6:
			case 7:
				_handFood.TypeLeft = TypeFoodLeft.SHRIMP;
				break;
			}
			return;
		}
		switch (id)
		{
		case 2:
		case 3:
		case 4:
			_handFood.TypeRight = TypeFoodRight.FISH;
			break;
		case 5:
		case 6:
		case 7:
			_handFood.TypeRight = TypeFoodRight.SHRIMP;
			break;
		}
	}

	/// <summary>
	/// The parameter isHandLeft hides the field of the same name.
	/// </summary>
	private void CheckFoodIDBBQ(bool isHandLeft, int id)
	{
		if (isHandLeft)
		{
			switch (id)
			{
			case 0:
				// BarWaitType is cast numerically, so the result depends on its integer value
				// matching a TypeFoodLeft member.
				_handFood.TypeLeft = (TypeFoodLeft)_itemClick.BarWaitType;
				checkFood1L = true;
				break;
			case 1:
				_handFood.TypeLeft = TypeFoodLeft.BBQBEER;
				break;
			case 2:
				_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
				// Id 2 and ids 3–5 produce the same result: BBQMEAT with flags 1 and 2 set.
				checkFood1L = (checkFood2L = true);
				break;
			case 9:
				_handFood.TypeLeft = TypeFoodLeft.SOUP;
				break;
			case 3:
			case 4:
			case 5:
				_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
				checkFood1L = (checkFood2L = true);
				break;
			case 6:
			case 7:
			case 8:
				_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
				checkFood1L = (checkFood2L = true);
				break;
			case 10:
				_handFood.TypeLeft = TypeFoodLeft.CUPCAKE;
				break;
			}
		}
		else
		{
			switch (id)
			{
			case 0:
				// The same numeric cast applies for the right hand, into TypeFoodRight.
				_handFood.TypeRight = (TypeFoodRight)_itemClick.BarWaitType;
				checkFood1R = true;
				break;
			case 1:
				_handFood.TypeRight = TypeFoodRight.BBQBEER;
				break;
			case 2:
				_handFood.TypeRight = TypeFoodRight.BBQMEAT;
				checkFood1R = (checkFood2R = true);
				break;
			case 9:
				_handFood.TypeRight = TypeFoodRight.SOUP;
				break;
			case 3:
			case 4:
			case 5:
				_handFood.TypeRight = TypeFoodRight.BBQMEAT;
				checkFood1R = (checkFood2R = true);
				break;
			case 6:
			case 7:
			case 8:
				_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
				checkFood1R = (checkFood2R = true);
				break;
			case 10:
				_handFood.TypeRight = TypeFoodRight.CUPCAKE;
				break;
			}
		}
	}

	/// <summary>
	/// Id 1 maps to SODA, ids 2–8 to BITTET and ids 9–15 to CHICKEN. Ids outside 1–15 change
	/// nothing, and no checkFood flag is set.
	/// </summary>
	private void CheckFoodIDSteakhouse(bool _left, int id)
	{
		if (_left)
		{
			switch (id)
			{
			case 1:
				_handFood.TypeLeft = TypeFoodLeft.SODA;
				break;
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				_handFood.TypeLeft = TypeFoodLeft.BITTET;
				break;
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
				break;
			}
		}
		else
		{
			switch (id)
			{
			case 1:
				_handFood.TypeRight = TypeFoodRight.SODA;
				break;
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				_handFood.TypeRight = TypeFoodRight.BITTET;
				break;
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				_handFood.TypeRight = TypeFoodRight.CHICKEN;
				break;
			}
		}
	}
}
