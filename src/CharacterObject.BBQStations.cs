/*
 * Handles the waiter's arrival at a BBQ station. When MoveTarget is PAYMENT, the last waypoint of
 * LstPositionMove and the first entry of GameManage's ListTypePos together pick one station, and
 * that station's case changes the two hands, the station objects in LstItemClick, coins and
 * tutorial progress. Hand state lives in shared fields: isHandLeft and isHandRight for occupancy,
 * idfoodL and idfoodR for the built dish id, and the checkFood flags, while _handFood draws what
 * each hand shows. The cases read and write these fields, so a change at one station changes what
 * the others accept. Each cluster sets IndexPos first, runs at most one station case, then
 * StateIdleAnimation, and StateCharDone closes every PAYMENT arrival.
 */
using DG.Tweening;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
	/// <summary>
	/// Runs when the waiter reaches a stop. It only acts when MoveTarget is PAYMENT. The last
	/// waypoint of the path picks the station cluster, and ListTypePos[0] picks the station inside
	/// that cluster. Tablet and phone layouts number the same clusters with different waypoints, so
	/// each layout has its own switch. StateCharDone always runs at the end, even when nothing
	/// matched.
	/// </summary>
	private void CheckTargetActionBBQ()
	{
		// Any other MoveTarget leaves the method at once, with no IndexPos change, no station work
		// and no StateCharDone call.
		if (MoveTarget == Target.PAYMENT)
		{
			// LstPositionMove must hold at least one waypoint. An empty path would throw here
			// before any station logic runs.
			int lastIndexValue = LstPositionMove[LstPositionMove.Length - 1];
			// Only the first queued position is handled on this arrival. ListTypePos must not be
			// empty.
			TypeMovePos typePos = Singleton<GameManage>.Instance.ListTypePos[0];
			// Debug is written as UnityEngine.Debug because System.Diagnostics, imported above,
			// also declares a Debug class, so the bare name would be ambiguous. These two log
			// calls run on every PAYMENT arrival and do not affect which branch is taken.
			UnityEngine.Debug.LogError("valueLastIndex = " + lastIndexValue);
			UnityEngine.Debug.LogError("typePos = " + typePos);
			// On tablet, waypoints 45, 39, 153 and 158 map to IndexPos 1 to 4. A waypoint outside
			// this set leaves IndexPos unchanged and skips the idle animation, but StateCharDone
			// still runs.
			if (GameSetting.isSceneIPAD)
			{
				// The tablet switch has four waypoint cases and no default, so a waypoint such as
				// 40 or 159, which the phone layout uses, does nothing here.
				switch (lastIndexValue)
				{
				// Cluster 1 holds the shrimp grill, its two topping points and the beer machine.
				case 45:
					// IndexPos is written before the station switch, so it changes even when
					// typePos matches no station of this cluster.
					IndexPos = 1;
					// Each station case ends in break, which leaves only this inner switch, so
					// control then reaches StateIdleAnimation below it. A break inside a for loop
					// within a case leaves only that loop.
					switch (typePos)
					{
					// Starts a shrimp batch. With pan upgrade level 1, only clock 0 can take food.
					// Otherwise the first free clock of the two is used. isNull is set before
					// BBQOpenPanShirmp so a second tap in the same frame cannot claim the same
					// clock.
					case TypeMovePos.POINT6:
						// Entry 12 holds the shrimp pan and its _controPan clocks, so _itemClick
						// points at it. Entry 11 is the tapped spot, which only plays its click
						// animation and hides its CheckClick marker. _itemClick keeps this value
						// after the method returns.
						_itemClick = LstItemClick[12];
						LstItemClick[11].PlayClickSpineAnimation();
						LstItemClick[11].CheckClick.SetActive(false);
						// Example: BBQPanShirmp_Up is 2, clock 0 is claimed and clock 1 is free,
						// so clock 1 is claimed and one batch opens.
						if (GameSetting.BBQPanShirmp_Up == 1)
						{
							if (!_itemClick._controPan.LstClock[0].isNull)
							{
								_itemClick._controPan.LstClock[0].isNull = true;
								// BBQOpenPanShirmp takes no clock index, so this call does not
								// tell it which clock was just claimed.
								BBQOpenPanShirmp();
							}
						}
						else if (!_itemClick._controPan.LstClock[0].isNull)
						{
							_itemClick._controPan.LstClock[0].isNull = true;
							BBQOpenPanShirmp();
						}
						else if (!_itemClick._controPan.LstClock[1].isNull)
						{
							_itemClick._controPan.LstClock[1].isNull = true;
							BBQOpenPanShirmp();
						}
						// Step 30 is set whenever a tutorial is active, including when every clock
						// was already claimed and no batch opened.
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(30);
						}
						break;
					// Takes finished shrimp. When both clocks are done, clock 0 is taken only if
					// its time is strictly greater. On a tie clock 1 is taken. The left hand fills
					// first, then the right. With both hands busy, CheckFullHand runs and the food
					// stays on the grill.
					case TypeMovePos.POINT7:
						// Uses the same pan entry 12 as POINT6, so the clocks read here are the
						// ones POINT6 claimed.
						_itemClick = LstItemClick[12];
						_itemClick.CheckClick.SetActive(false);
						// A clock's GetFood is called only after a hand has been assigned. When
						// both hands are full the clock keeps its food.
						if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
						{
							// Example: both clocks are complete, clock 0 at time 4 and clock 1 at
							// time 2. Since 4 > 2, clock 0 is emptied into the first free hand and
							// clock 1 stays complete for the next visit.
							if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
							{
								if (!isHandLeft)
								{
									isHandLeft = true;
									_handFood.HandLeft.SetActive(true);
									_handFood.RemoveFoodLeft();
									// Shrimp from the grill starts at idfood 0, the plain grilled
									// state. Only the sprite is set here, so POINT8 and POINT9 can
									// still add toppings.
									_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									// Shrimp pickup sets TypeLeft but leaves idfoodL and the
									// checkFood flags as they are. The topping checks at POINT8
									// and POINT9 therefore see whatever idfoodL held when the hand
									// was last emptied. The paths here that empty a hand, such as
									// the holding-slot deposit, write 0 there.
									_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
									_itemClick._controPan.LstClock[0].GetFood();
								}
								else if (!isHandRight)
								{
									isHandRight = true;
									_handFood.HandRight.SetActive(true);
									_handFood.RemoveFoodRight();
									_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
									_itemClick._controPan.LstClock[0].GetFood();
								}
								else
								{
									// Neither clock's GetFood runs on this path, so both stay
									// complete and can be collected on a later visit.
									CheckFullHand();
								}
							}
							else if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[0].isComplete)
						{
							// Only clock 0 is done. Clock 1 is left alone whether it is cooking or
							// free.
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[0].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[0].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[1].isComplete)
						{
							// Only clock 1 is done. When neither clock is complete no branch
							// matches and nothing is picked up, but the tutorial step below still
							// runs.
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						if (TutorialHC.Instance)
						{
							// The tutorial step advances even if nothing was picked up.
							TutorialHC.Instance.SetStep(29);
						}
						break;
					// Shrimp topping A. An id of 0 or less becomes 6. An id of 7 (topping B
					// already on) becomes 8, both toppings. Example: POINT8 gives 6, then POINT9
					// gives 8. Only one hand is upgraded per visit, and the left is checked first.
					case TypeMovePos.POINT8:
						// Entry 13 is this topping station. It plays its own click animation,
						// unlike the pan, whose animation plays on a separate entry.
						_itemClick = LstItemClick[13];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// The left hand qualifies only when it holds shrimp in a state this
						// topping can extend. Otherwise the right hand is tried.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP && (idfoodL <= 0 || idfoodL == 7))
						{
							// Example: the left holds shrimp id 7 and the right holds shrimp id 0.
							// The left qualifies first and becomes 8, and the right keeps 0 until
							// another visit.
							if (idfoodL <= 0)
							{
								idfoodL = 6;
							}
							else if (idfoodL == 7)
							{
								idfoodL = 8;
							}
							// InitFoodLeftBBQ redraws the hand from the new id, replacing the
							// plain grilled sprite that was set directly at pickup.
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQSHIRMP && (idfoodR <= 0 || idfoodR == 7))
						{
							if (idfoodR <= 0)
							{
								idfoodR = 6;
							}
							else if (idfoodR == 7)
							{
								idfoodR = 8;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						// In restaurant 1, tutorial level 3 continues at step 31 and every other
						// level at step 34.
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							if (GameSetting.Num_Levels == 3)
							{
								TutorialHC.Instance.SetStep(31);
							}
							else
							{
								TutorialHC.Instance.SetStep(34);
							}
						}
						break;
					// Shrimp topping B, the mirror of POINT8. An id of 0 or less becomes 7, and 6
					// becomes 8. Applying the same topping twice matches neither case and changes
					// nothing.
					case TypeMovePos.POINT9:
						// Entry 14 is topping B and animates itself, as entry 13 does for topping
						// A.
						_itemClick = LstItemClick[14];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// Example: the left holds beer and the right holds shrimp id 6. The left
						// fails the BBQSHIRMP test, so the right is checked and becomes 8.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP && (idfoodL <= 0 || idfoodL == 6))
						{
							if (idfoodL <= 0)
							{
								idfoodL = 7;
							}
							else if (idfoodL == 6)
							{
								idfoodL = 8;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQSHIRMP && (idfoodR <= 0 || idfoodR == 6))
						{
							if (idfoodR <= 0)
							{
								idfoodR = 7;
							}
							else if (idfoodR == 6)
							{
								idfoodR = 8;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						// Unlike POINT8, step 6 is set for any restaurant and level while a
						// tutorial is active.
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(6);
						}
						break;
					// Beer pickup. Slots are scanned up to the BBQMachineBeer_Up count. The first
					// non-zero slot is taken and the loop ends after one. If no slot is ready,
					// nothing is taken and the machine clock is shown again when not complete.
					case TypeMovePos.COFFEE:
						// Entry 15 is the beer machine, whose _clock holds the slots. Entry 16
						// only has its CheckClick hidden.
						_itemClick = LstItemClick[15];
						_itemClick.CheckClick.SetActive(false);
						LstItemClick[16].CheckClick.SetActive(false);
						// BBQMachineBeer_Up bounds the scan, so it must not exceed the lengths of
						// LstCoffee and FriedFood, or the indexing throws. With a value of 0 the
						// loop never runs.
						for (int j = 0; j < GameSetting.BBQMachineBeer_Up; j++)
						{
							// A slot value of 0 means empty. Any other value counts as a ready
							// beer, and the value itself is not read further.
							if (_itemClick._clock.LstCoffee[j] == 0)
							{
								continue;
							}
							// This tutorial step fires as soon as a ready slot is found, before
							// the hand check. It therefore advances even when both hands are full.
							if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
							{
								if (GameSetting.Num_Levels == 1)
								{
									if (Singleton<GameManage>.Instance.CountCusTus == 1)
									{
										TutorialHC.Instance.SetStep(6);
									}
									else
									{
										TutorialHC.Instance.SetStep(57);
									}
								}
								else if (GameSetting.Num_Levels == 2)
								{
									TutorialHC.Instance.NextStepCombo();
								}
							}
							if (!isHandLeft)
							{
								// The slot is cleared and its visual hidden before the hand is
								// filled. Without this the same beer could be taken twice.
								_itemClick._clock.LstCoffee[j] = 0;
								// Only the first child of the slot object is hidden. The slot
								// object stays active so its ItemSpine can play the beer effect.
								_itemClick._clock.FriedFood[j].transform.GetChild(0).gameObject.SetActive(false);
								_itemClick._clock.FriedFood[j].GetComponent<ItemSpine>().PlayBeerEffect();
								// idfood 1 is the beer id passed to InitFoodLeftBBQ. It is set
								// before the call because the call reads it.
								idfoodL = 1;
								isHandLeft = true;
								_handFood.InitFoodLeftBBQ(idfoodL);
								_handFood.TypeLeft = TypeFoodLeft.BBQBEER;
								// After one beer leaves, isComplete is cleared and the clock is
								// shown again, even when other slots still hold beer.
								_itemClick._clock.isComplete = false;
								_itemClick._clock.gameObject.SetActive(true);
								break;
							}
							if (!isHandRight)
							{
								_itemClick._clock.LstCoffee[j] = 0;
								_itemClick._clock.FriedFood[j].transform.GetChild(0).gameObject.SetActive(false);
								_itemClick._clock.FriedFood[j].GetComponent<ItemSpine>().PlayBeerEffect();
								idfoodR = 1;
								_handFood.InitFoodRightBBQ(idfoodR);
								isHandRight = true;
								_handFood.TypeRight = TypeFoodRight.BBQBEER;
								_itemClick._clock.isComplete = false;
								_itemClick._clock.gameObject.SetActive(true);
								break;
							}
							// Both hands are full, so the beer stays in its slot and the scan
							// stops.
							CheckFullHand();
							break;
						}
						// Runs after the loop in all cases. After a pickup, isComplete is already
						// false and the clock already shown, so this only changes what is seen
						// when no slot was ready or both hands were full.
						if (!_itemClick._clock.isComplete)
						{
							_itemClick._clock.gameObject.SetActive(true);
						}
						break;
					}
					// Every station in the cluster ends in idle. That includes positions that
					// match no case.
					StateIdleAnimation();
					break;
				// Cluster 2 on tablet combines soup, cupcake, the bars, the holding slot, the
				// trash and the meat grill. The phone layout splits these across waypoints 40 and
				// 37.
				case 39:
					// IndexPos 2 on tablet covers stations that the phone layout splits between
					// IndexPos 2 and 3.
					IndexPos = 2;
					switch (typePos)
					{
					// Only re-shows the soup clock while it is not complete. Soup is picked up
					// from TRAYSOUP.
					case TypeMovePos.SOUP:
						// Entry 17 is the soup pot and owns the slot clock that TRAYSOUP empties.
						_itemClick = LstItemClick[17];
						_itemClick.CheckClick.SetActive(false);
						if (!_itemClick._clock.isComplete)
						{
							_itemClick._clock.gameObject.SetActive(true);
						}
						break;
					// Same scan as beer, but over BBQPotSoup_Up slots with id 9. The soup object
					// itself is hidden, not its first child as with beer.
					case TypeMovePos.TRAYSOUP:
						// _itemClick is the pot, entry 17, because the slots live on its clock.
						// The CheckClick hidden here belongs to the tray, entry 18.
						_itemClick = LstItemClick[17];
						LstItemClick[18].CheckClick.SetActive(false);
						// BBQPotSoup_Up must not exceed the lengths of LstCoffee and FriedFood on
						// the pot's clock. Example: a value of 2 with slots {0, 5} skips slot 0
						// and takes slot 1.
						for (int i = 0; i < GameSetting.BBQPotSoup_Up; i++)
						{
							if (_itemClick._clock.LstCoffee[i] == 0)
							{
								continue;
							}
							if (!isHandLeft)
							{
								_itemClick._clock.LstCoffee[i] = 0;
								_itemClick._clock.FriedFood[i].gameObject.SetActive(false);
								idfoodL = 9;
								isHandLeft = true;
								_handFood.InitFoodLeftBBQ(idfoodL);
								_handFood.TypeLeft = TypeFoodLeft.SOUP;
								// Unlike the beer branch, the clock object is not re-activated
								// after a pickup. Only isComplete is cleared.
								_itemClick._clock.isComplete = false;
								break;
							}
							if (!isHandRight)
							{
								_itemClick._clock.LstCoffee[i] = 0;
								_itemClick._clock.FriedFood[i].gameObject.SetActive(false);
								idfoodR = 9;
								_handFood.InitFoodRightBBQ(idfoodR);
								isHandRight = true;
								_handFood.TypeRight = TypeFoodRight.SOUP;
								_itemClick._clock.isComplete = false;
								break;
							}
							CheckFullHand();
							break;
						}
						// The break inside the loop only ends the scan. This break ends the
						// TRAYSOUP case.
						break;
					// The cupcake is unlimited: no slot or counter is checked. It gets id 10 and
					// is shown without the pickup animation.
					case TypeMovePos.BANHKEM1:
						// Entry 19 is the cupcake stand. Only its CheckClick is changed, and no
						// stock or timer on it is read.
						_itemClick = LstItemClick[19];
						_itemClick.CheckClick.SetActive(false);
						if (!isHandLeft)
						{
							isHandLeft = true;
							idfoodL = 10;
							_handFood.TypeLeft = TypeFoodLeft.CUPCAKE;
							// idfoodL is set before InitFoodLeftBBQ because the call receives it.
							// TypeLeft is set before the call here, while beer and soup set it
							// after.
							_handFood.InitFoodLeftBBQ(idfoodL, playAnimation: false);
						}
						else if (!isHandRight)
						{
							isHandRight = true;
							idfoodR = 10;
							_handFood.TypeRight = TypeFoodRight.CUPCAKE;
							_handFood.InitFoodRightBBQ(idfoodR, playAnimation: false);
						}
						else
						{
							CheckFullHand();
						}
						break;
					// Serves the bar guest only when the seat is locked, a customer is present,
					// and that customer still has products pending. tableSeafood is false for bar
					// seats.
					case TypeMovePos.BAR1:
						// Entry 0 is the first bar seat. It is served with tableSeafood false.
						_itemClick = LstItemClick[0];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: false, _itemClick);
						}
						// The tutorial block runs after the serve check, whether or not anyone was
						// served.
						if (TutorialHC.Instance)
						{
							// Level 1 only moves to step 22. This block does not check
							// IDRestaurant, unlike the beer and topping stations.
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(22);
							}
							else if (GameSetting.Num_Levels == 3)
							{
								// Level 3 tutorial. The first tutorial customer hides tutorial
								// panel 31 and spawns the next customer. The second completes the
								// tutorial.
								if (Singleton<GameManage>.Instance.CountCusTus == 1)
								{
									// CountCusTus decides which tutorial customer this is.
									// Example: with CountCusTus 1, panel 31 hides and
									// CreateCustomer spawns the second guest. Any other count
									// takes the completion branch.
									TutorialHC.Instance.Tutorial[31].SetActive(false);
									Singleton<GameManage>.Instance.CreateCustomer();
								}
								else
								{
									// The completion flag is written and the analytics event is
									// logged before Instance is cleared. After the clear, later
									// arrivals skip every tutorial branch.
									UserDataUtils.SetString("Tutorial_1_3", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_3");
									TutorialHC.Instance.gameObject.SetActive(false);
									TutorialHC.Instance = null;
								}
							}
							else if (GameSetting.Num_Levels == 2)
							{
								// In level 2 the tutorial guest is served without the IsLock check
								// above, so an unlocked seat still gets served.
								if (_itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
								{
									ServeCusSeafood(tableSeafood: false, _itemClick);
								}
								// Step 9 is set after the serve attempt, even when the seat had no
								// guest.
								TutorialHC.Instance.SetStep(9);
							}
							else
							{
								// Any other level finishes the tutorial on its first bar serve.
								// Only the listed levels also store and report completion.
								TutorialHC.Instance.gameObject.SetActive(false);
								// Instance is cleared before the level checks below. Those checks
								// use only GameSetting, UserDataUtils and MyFirebaseTracking, so
								// the cleared reference is not read again in this block.
								TutorialHC.Instance = null;
								if (GameSetting.Num_Levels == 13)
								{
									UserDataUtils.SetString("Tutorial_1_13", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_13");
								}
								else if (GameSetting.Num_Levels == 6)
								{
									UserDataUtils.SetString("Tutorial_1_6", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_6");
								}
								else if (GameSetting.Num_Levels == 11)
								{
									UserDataUtils.SetString("Tutorial_1_11", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_11");
								}
							}
						}
						break;
					// An unlocked second bar serves only during the restaurant 1, level 2
					// tutorial. Otherwise a locked seat with pending products is required.
					case TypeMovePos.BAR2:
						// Entry 1 is the second bar seat.
						_itemClick = LstItemClick[1];
						_itemClick.CheckClick.SetActive(false);
						if (!_itemClick.IsLock)
						{
							if (TutorialHC.Instance && GameSetting.Num_Levels == 2 && GameSetting.IDRestaurant == 1 && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
							{
								ServeCusSeafood(tableSeafood: false, _itemClick);
							}
						}
						else
						{
							// This message is logged on every locked-seat visit, before the code
							// checks whether a guest is present.
							UnityEngine.Debug.LogError("Bar 2 Service");
							if (_itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
							{
								ServeCusSeafood(tableSeafood: false, _itemClick);
							}
						}
						break;
					// Holding slot with one item. When empty, the right hand is put down first,
					// the reverse of pickup order. idFood and BarWaitType are stored together so
					// the exact item can be restored later.
					case TypeMovePos.BARWAIT1:
						// Entry 20 is the holding slot. isFull decides between a deposit from a
						// hand and a take-back into a hand.
						_itemClick = LstItemClick[20];
						_itemClick.CheckClick.SetActive(false);
						// When neither hand holds anything, no branch deposits and isFull stays
						// false, but the level 3 tutorial step below still fires.
						if (!_itemClick.isFull)
						{
							if (isHandRight)
							{
								// A plain grilled piece has idfood 0, so BarWaitType is the only
								// record of whether it was meat or shrimp.
								if (_handFood.TypeRight == TypeFoodRight.BBQMEAT)
								{
									// For beer, soup or cupcake, BarWaitType is not written and
									// keeps its previous value. A take-back resets it to NONE.
									_itemClick.BarWaitType = TypeFood.BBQMEAT;
								}
								else if (_handFood.TypeRight == TypeFoodRight.BBQSHIRMP)
								{
									_itemClick.BarWaitType = TypeFood.BBQSHIRMP;
								}
								_handFood.RemoveFoodRight();
								_itemClick.idFood = idfoodR;
								_itemClick.InitFoodBar(idfoodR);
								StateChangeHandAnimation();
								// The hand's id and flag are cleared after InitFoodBar, which is
								// given the id before it is reset.
								idfoodR = 0;
								isHandRight = false;
								_itemClick.isFull = true;
								ResetHandRight();
							}
							else if (isHandLeft)
							{
								// The left branch stores idFood before BarWaitType and calls
								// InitFoodBar before RemoveFoodLeft, while the right branch
								// removes the hand sprite first. Both end with the slot marked
								// full.
								_itemClick.idFood = idfoodL;
								if (_handFood.TypeLeft == TypeFoodLeft.BBQMEAT)
								{
									_itemClick.BarWaitType = TypeFood.BBQMEAT;
								}
								else if (_handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP)
								{
									_itemClick.BarWaitType = TypeFood.BBQSHIRMP;
								}
								_itemClick.InitFoodBar(idfoodL);
								_handFood.RemoveFoodLeft();
								ResetHandLeft();
								isHandLeft = false;
								idfoodL = 0;
								StateChangeHandAnimation();
								_itemClick.isFull = true;
							}
							// Step 58 requires restaurant 1. The take-back branch below checks
							// only the level.
							if (TutorialHC.Instance && GameSetting.Num_Levels == 3 && GameSetting.IDRestaurant == 1)
							{
								TutorialHC.Instance.SetStep(58);
							}
						}
						else
						{
							// Slot is full, so its item goes back into a hand. The left hand is
							// filled first. When both hands are busy nothing moves and the slot
							// stays full.
							CheckFullHand();
							if (!isHandLeft)
							{
								isHandLeft = true;
								// Example: the slot holds idFood 0 with BarWaitType BBQSHIRMP, so
								// the left gets the plain shrimp sprite and checkFood1L. A slot
								// with idFood 5 goes instead through InitFoodLeftBBQ and
								// CheckFoodIDBBQ.
								idfoodL = _itemClick.idFood;
								// An id of 0 means a plain grilled piece. Its base sprite is
								// rebuilt from BarWaitType, and checkFood1 is set as it is at
								// grill pickup.
								if (_itemClick.idFood == 0)
								{
									if (_itemClick.BarWaitType == TypeFood.BBQMEAT)
									{
										isHandLeft = true;
										_handFood.HandLeft.SetActive(true);
										_handFood.RemoveFoodLeft();
										_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
										checkFood1L = true;
									}
									else if (_itemClick.BarWaitType == TypeFood.BBQSHIRMP)
									{
										isHandLeft = true;
										_handFood.HandLeft.SetActive(true);
										_handFood.RemoveFoodLeft();
										_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
										checkFood1L = true;
									}
								}
								else
								{
									isHandLeft = true;
									// A non-zero id rebuilds the hand from the id. CheckFoodIDBBQ
									// then recomputes the checkFood flags for that id.
									_handFood.InitFoodLeftBBQ(idfoodL);
									CheckFoodIDBBQ(isHandLeft: true, idfoodL);
								}
								// The slot is emptied in full, so the next visit takes the deposit
								// branch.
								_itemClick.RemoveFoodBar();
								_itemClick.BarWaitType = TypeFood.NONE;
								_itemClick.Img1.gameObject.SetActive(false);
								_itemClick.isFull = false;
							}
							else if (!isHandRight)
							{
								// The right branch sets isHandRight inside each sub-branch rather
								// than up front. For idFood 0 it is set only when BarWaitType is
								// meat or shrimp.
								idfoodR = _itemClick.idFood;
								if (_itemClick.idFood == 0)
								{
									if (_itemClick.BarWaitType == TypeFood.BBQMEAT)
									{
										isHandRight = true;
										_handFood.HandRight.SetActive(true);
										_handFood.RemoveFoodRight();
										_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeRight = TypeFoodRight.BBQMEAT;
										checkFood1R = true;
									}
									else if (_itemClick.BarWaitType == TypeFood.BBQSHIRMP)
									{
										isHandRight = true;
										_handFood.HandRight.SetActive(true);
										_handFood.RemoveFoodRight();
										_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
										checkFood1R = true;
									}
								}
								else
								{
									isHandRight = true;
									_handFood.InitFoodRightBBQ(idfoodR);
									CheckFoodIDBBQ(isHandLeft: false, idfoodR);
								}
								_itemClick.RemoveFoodBar();
								_itemClick.Img1.gameObject.SetActive(false);
								_itemClick.isFull = false;
								_itemClick.BarWaitType = TypeFood.NONE;
							}
							else
							{
								CheckFullHand();
							}
							// Set after the take-back attempt, including when both hands were busy
							// and the slot stayed full.
							if (TutorialHC.Instance && GameSetting.Num_Levels == 3)
							{
								TutorialHC.Instance.SetStep(31);
							}
						}
						break;
					// Trash costs 3 coins per item and always refreshes the coin bar. When the
					// right hand is busy, the left item is dropped and the right item moves into
					// the left hand, so a single remaining item always sits on the left.
					case TypeMovePos.RECYCLE:
						// Entry 21 is the trash. When neither hand holds anything, neither branch
						// runs, so no coins are taken and no sound plays.
						_itemClick = LstItemClick[21];
						_itemClick.CheckClick.SetActive(false);
						// Example: the left holds meat id 3 and the right holds beer id 1. The
						// meat is discarded, idfoodL becomes 1, the left is redrawn by
						// InitFoodLeftBBQ(1), and the right hand is cleared.
						if (isHandRight)
						{
							_itemClick.EffectMinusCoin();
							// The cost is subtracted with no balance check, so Current_Coins is
							// lowered whatever its value. The coin bar is refreshed right after.
							GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
							TopBar.instance.updateProgressCoin();
							_handFood.RemoveFoodLeft();
							// The right hand's id, type and all four checkFood flags are copied to
							// the left, so the moved item keeps the same checkFood values it had
							// on the right.
							idfoodL = idfoodR;
							// This cast relies on TypeFoodLeft and TypeFoodRight sharing numeric
							// values for the same food.
							_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
							checkFood1L = checkFood1R;
							checkFood2L = checkFood2R;
							checkFood3L = checkFood3R;
							checkFood4L = checkFood4R;
							// An id below 1 has no BBQ id to rebuild from, so the right hand's
							// current sprite, scale and position are copied directly.
							if (idfoodL < 1)
							{
								_handFood.ChangeHandLeft(_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition);
							}
							else
							{
								_handFood.InitFoodLeftBBQ(idfoodL);
							}
							// The right hand is reset only after its sprite has been copied.
							// Reversing the order would copy a cleared image.
							ResetHandRight();
							idfoodR = 0;
							isHandRight = false;
							_handFood.RemoveFoodRight();
							StateChangeHandAnimation();
							AudioManage.instance.PlaySoundTrash();
							// isItemRecebin is only ever set to true in this method, never
							// cleared.
							GameSetting.isItemRecebin = true;
						}
						else if (isHandLeft)
						{
							// With the right hand empty, the single item is in the left hand and
							// is discarded at the same coin cost.
							_itemClick.EffectMinusCoin();
							GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
							TopBar.instance.updateProgressCoin();
							idfoodL = 0;
							_handFood.RemoveFoodLeft();
							StateChangeHandAnimation(isHandRight: false);
							AudioManage.instance.PlaySoundTrash();
							GameSetting.isItemRecebin = true;
						}
						break;
					// Meat counterpart of POINT6, using BBQPanMeat_up and BBQOpenPanMeat with the
					// same clock rules.
					case TypeMovePos.POINT1:
						// Entry 7 is the meat pan with the clocks. Entry 6 is the tapped spot that
						// animates.
						_itemClick = LstItemClick[7];
						LstItemClick[6].PlayClickSpineAnimation();
						LstItemClick[6].CheckClick.SetActive(false);
						// Example: BBQPanMeat_up 1 with clock 0 free claims clock 0. If clock 0 is
						// already claimed, nothing opens, even when clock 1 is free.
						if (GameSetting.BBQPanMeat_up == 1)
						{
							if (!_itemClick._controPan.LstClock[0].isNull)
							{
								_itemClick._controPan.LstClock[0].isNull = true;
								BBQOpenPanMeat();
							}
						}
						else if (!_itemClick._controPan.LstClock[0].isNull)
						{
							_itemClick._controPan.LstClock[0].isNull = true;
							BBQOpenPanMeat();
						}
						else if (!_itemClick._controPan.LstClock[1].isNull)
						{
							_itemClick._controPan.LstClock[1].isNull = true;
							BBQOpenPanMeat();
						}
						// Tutorial level 1 moves to step 4 and every other level to step 53.
						if (TutorialHC.Instance)
						{
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(4);
							}
							else
							{
								TutorialHC.Instance.SetStep(53);
							}
						}
						break;
					// Meat counterpart of POINT7. It also sets checkFood1 on the hand that
					// receives the piece.
					case TypeMovePos.POINT2:
						// Shares pan entry 7 with POINT1, so the clocks claimed there are the ones
						// collected here.
						_itemClick = LstItemClick[7];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
						{
							// Example: both clocks are complete, clock 0 at time 2 and clock 1 at
							// time 5. Since 2 > 5 is false, clock 1 goes to the first free hand.
							if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
							{
								if (!isHandLeft)
								{
									isHandLeft = true;
									_handFood.HandLeft.SetActive(true);
									_handFood.RemoveFoodLeft();
									_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
									_itemClick._controPan.LstClock[0].GetFood();
									// checkFood1L is set after GetFood. The shrimp pickup at
									// POINT7 does not set this flag.
									checkFood1L = true;
								}
								else if (!isHandRight)
								{
									isHandRight = true;
									_handFood.HandRight.SetActive(true);
									_handFood.RemoveFoodRight();
									_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeRight = TypeFoodRight.BBQMEAT;
									_itemClick._controPan.LstClock[0].GetFood();
									checkFood1R = true;
								}
								else
								{
									CheckFullHand();
								}
							}
							else if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[0].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[0].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[0].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[1].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						// Step 5 is set on every visit while a tutorial is active, even when no
						// clock was complete.
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(5);
						}
						break;
					// First meat topping. It applies only to an id of exactly 0, unlike shrimp,
					// which also accepts negative ids. The result is 2.
					case TypeMovePos.POINT3:
						// Entry 8 is the first meat topping.
						_itemClick = LstItemClick[8];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// Example: the left holds meat id 2 and the right holds meat id 0. The
						// left fails the id test, so the right becomes 2.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && idfoodL == 0)
						{
							idfoodL = 2;
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQMEAT && idfoodR == 0)
						{
							idfoodR = 2;
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						// Only restaurant 1 advances here: level 1 goes to step 56 and any other
						// level to 32.
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(56);
							}
							else
							{
								TutorialHC.Instance.SetStep(32);
							}
						}
						break;
					// Meat id chain: POINT4 turns 2 into 3 and 4 into 5, and POINT5 turns 2 into 4
					// and 3 into 5. Example: 0, then POINT3 gives 2, POINT4 gives 3, POINT5 gives
					// 5. Both later toppings need POINT3 first.
					case TypeMovePos.POINT4:
						// Entry 9 is this topping spot.
						_itemClick = LstItemClick[9];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// The right-hand test lists the id before the type. With && and these
						// side-effect-free tests, the result is the same as the left-hand order.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && (idfoodL == 2 || idfoodL == 4))
						{
							if (idfoodL == 2)
							{
								idfoodL = 3;
							}
							else if (idfoodL == 4)
							{
								idfoodL = 5;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && (idfoodR == 2 || idfoodR == 4) && _handFood.TypeRight == TypeFoodRight.BBQMEAT)
						{
							if (idfoodR == 2)
							{
								idfoodR = 3;
							}
							else if (idfoodR == 4)
							{
								idfoodR = 5;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							// Level 6 joins level 3's step 31 here, and every other level uses
							// step 33.
							if (GameSetting.Num_Levels == 6)
							{
								TutorialHC.Instance.SetStep(31);
							}
							else
							{
								TutorialHC.Instance.SetStep(33);
							}
						}
						break;
					case TypeMovePos.POINT5:
						// Entry 10 is this topping spot.
						_itemClick = LstItemClick[10];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// Example: meat id 0 straight from the pan matches neither 2 nor 3, so
						// POINT5 changes nothing until POINT3 has turned it into 2.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && (idfoodL == 2 || idfoodL == 3))
						{
							if (idfoodL == 2)
							{
								idfoodL = 4;
							}
							else if (idfoodL == 3)
							{
								idfoodL = 5;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && (idfoodR == 2 || idfoodR == 3) && _handFood.TypeRight == TypeFoodRight.BBQMEAT)
						{
							if (idfoodR == 2)
							{
								idfoodR = 4;
							}
							else if (idfoodR == 3)
							{
								idfoodR = 5;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						// Step 6 is set for any restaurant, the same step POINT9 uses.
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(6);
						}
						break;
					}
					StateIdleAnimation();
					break;
				// Table 1 with chairs at indices 2 and 3, served as table seats.
				case 153:
					// IndexPos 3 on tablet is table 1. The phone layout gives table 1 IndexPos 4.
					IndexPos = 3;
					switch (typePos)
					{
					case TypeMovePos.CHAIR1:
						// Entry 2 and entry 3 are the two chairs of this table, both served with
						// tableSeafood true.
						_itemClick = LstItemClick[2];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					case TypeMovePos.CHAIR2:
						_itemClick = LstItemClick[3];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					// Nothing happens unless a hand holds a built dish, meaning an id above 0, and
					// at least one chair is locked.
					case TypeMovePos.TABLE1:
						// Example: the left is empty with id 0 and the right holds beer id 1.
						// idfoodR is above 0, so the guard passes. Plain grilled meat or shrimp
						// with id 0 cannot pass it alone.
						if ((idfoodL <= 0 && idfoodR <= 0) || (!LstItemClick[2].IsLock && !LstItemClick[3].IsLock))
						{
							break;
						}
						// Unlike the chair cases, ProductID is not checked here, so
						// ServeCusSeafood gets the seat whatever its order count.
						if (LstItemClick[2].IsLock && LstItemClick[3].IsLock)
						{
							if (LstItemClick[2].ObjCustomerCurrent && LstItemClick[3].ObjCustomerCurrent)
							{
								// With both guests seated, the guest with the smaller timeTemp is
								// served first, and the other is passed as the second target. On a
								// tie, chair 2 goes first.
								if (LstItemClick[2].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[3].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
								{
									// Example: entry 2 has timeTemp 8 and entry 3 has timeTemp 5.
									// Since 8 > 5, entry 3 is served first and entry 2 is passed
									// as the second seat.
									_itemClick = LstItemClick[3];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[2]);
								}
								else
								{
									_itemClick = LstItemClick[2];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[3]);
								}
							}
							else if (LstItemClick[2].ObjCustomerCurrent != null)
							{
								// Both chairs are locked but only entry 2 has a guest, so only
								// that seat is passed.
								_itemClick = LstItemClick[2];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
							else if (LstItemClick[3].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[3];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[2].IsLock)
						{
							// Only entry 2 is locked. If it has no guest nobody is served, and
							// entry 3 is not tried.
							if (LstItemClick[2].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[2];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[3].IsLock && LstItemClick[3].ObjCustomerCurrent != null)
						{
							_itemClick = LstItemClick[3];
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					}
					// Reached after any table 1 case, including the early break when the guard
					// fails.
					StateIdleAnimation();
					break;
				// Table 2 with chairs 4 and 5. It follows the same rules as table 1.
				case 158:
					// IndexPos 4 on tablet is table 2, using entries 4 and 5.
					IndexPos = 4;
					switch (typePos)
					{
					case TypeMovePos.CHAIR3:
						_itemClick = LstItemClick[4];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					case TypeMovePos.CHAIR4:
						_itemClick = LstItemClick[5];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					// Same guard as TABLE1: a hand id above 0, and at least one of entries 4 and 5
					// locked.
					case TypeMovePos.TABLE2:
						if ((idfoodL <= 0 && idfoodR <= 0) || (!LstItemClick[4].IsLock && !LstItemClick[5].IsLock))
						{
							break;
						}
						if (LstItemClick[4].IsLock && LstItemClick[5].IsLock)
						{
							if (LstItemClick[4].ObjCustomerCurrent && LstItemClick[5].ObjCustomerCurrent)
							{
								// Example: entries 4 and 5 both have timeTemp 2. The test is
								// false, so entry 4 is served first with entry 5 second.
								if (LstItemClick[4].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[5].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
								{
									_itemClick = LstItemClick[5];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[4]);
								}
								else
								{
									_itemClick = LstItemClick[4];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[5]);
								}
							}
							else if (LstItemClick[4].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[4];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
							else if (LstItemClick[5].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[5];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[4].IsLock)
						{
							if (LstItemClick[4].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[4];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[5].IsLock && LstItemClick[5].ObjCustomerCurrent != null)
						{
							_itemClick = LstItemClick[5];
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					}
					StateIdleAnimation();
					break;
				}
			}
			else
			{
				// On phone, waypoints 45, 40, 37, 153 and 159 map to IndexPos 1 to 5. The stations
				// match the tablet cases, but the bars, holding slot, trash and meat grill move to
				// waypoint 37.
				switch (lastIndexValue)
				{
				// Phone cluster 1 uses the same waypoint and IndexPos as the tablet and repeats
				// its shrimp pan, topping and beer cases.
				case 45:
					IndexPos = 1;
					switch (typePos)
					{
					case TypeMovePos.POINT6:
						_itemClick = LstItemClick[12];
						LstItemClick[11].PlayClickSpineAnimation();
						LstItemClick[11].CheckClick.SetActive(false);
						// Example: BBQPanShirmp_Up 2 with both clocks claimed. Neither branch runs
						// and no batch opens, but step 30 is still set.
						if (GameSetting.BBQPanShirmp_Up == 1)
						{
							if (!_itemClick._controPan.LstClock[0].isNull)
							{
								_itemClick._controPan.LstClock[0].isNull = true;
								BBQOpenPanShirmp();
							}
						}
						else if (!_itemClick._controPan.LstClock[0].isNull)
						{
							_itemClick._controPan.LstClock[0].isNull = true;
							BBQOpenPanShirmp();
						}
						else if (!_itemClick._controPan.LstClock[1].isNull)
						{
							_itemClick._controPan.LstClock[1].isNull = true;
							BBQOpenPanShirmp();
						}
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(30);
						}
						break;
					// Same pickup order as the tablet POINT7. When both clocks are complete, time
					// decides; otherwise the single complete clock is taken.
					case TypeMovePos.POINT7:
						_itemClick = LstItemClick[12];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
						{
							// Example: clock 0 at time 1 and clock 1 at time 3. Since 1 > 3 is
							// false, clock 1 is emptied first.
							if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
							{
								if (!isHandLeft)
								{
									isHandLeft = true;
									_handFood.HandLeft.SetActive(true);
									_handFood.RemoveFoodLeft();
									_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
									_itemClick._controPan.LstClock[0].GetFood();
								}
								else if (!isHandRight)
								{
									isHandRight = true;
									_handFood.HandRight.SetActive(true);
									_handFood.RemoveFoodRight();
									_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
									_itemClick._controPan.LstClock[0].GetFood();
								}
								else
								{
									CheckFullHand();
								}
							}
							else if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[0].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[0].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[0].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[1].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
								_itemClick._controPan.LstClock[1].GetFood();
							}
							else
							{
								CheckFullHand();
							}
						}
						// Step 29 is set even when both hands were full and nothing was taken.
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(29);
						}
						break;
					case TypeMovePos.POINT8:
						_itemClick = LstItemClick[13];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// Example: the left holds shrimp id 8, which already has both toppings,
						// and the right holds shrimp id 0. The left fails, so the right becomes 6.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP && (idfoodL <= 0 || idfoodL == 7))
						{
							if (idfoodL <= 0)
							{
								idfoodL = 6;
							}
							else if (idfoodL == 7)
							{
								idfoodL = 8;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQSHIRMP && (idfoodR <= 0 || idfoodR == 7))
						{
							if (idfoodR <= 0)
							{
								idfoodR = 6;
							}
							else if (idfoodR == 7)
							{
								idfoodR = 8;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							if (GameSetting.Num_Levels == 3)
							{
								TutorialHC.Instance.SetStep(31);
							}
							else
							{
								TutorialHC.Instance.SetStep(34);
							}
						}
						break;
					case TypeMovePos.POINT9:
						_itemClick = LstItemClick[14];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						// Example: left shrimp id 7 already has topping B, so the left fails and
						// the right is checked. If no hand qualifies, nothing is redrawn.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP && (idfoodL <= 0 || idfoodL == 6))
						{
							if (idfoodL <= 0)
							{
								idfoodL = 7;
							}
							else if (idfoodL == 6)
							{
								idfoodL = 8;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQSHIRMP && (idfoodR <= 0 || idfoodR == 6))
						{
							if (idfoodR <= 0)
							{
								idfoodR = 7;
							}
							else if (idfoodR == 6)
							{
								idfoodR = 8;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(6);
						}
						break;
					// Beer pickup on phone, reading entry 15's clock as on tablet.
					case TypeMovePos.COFFEE:
						_itemClick = LstItemClick[15];
						_itemClick.CheckClick.SetActive(false);
						LstItemClick[16].CheckClick.SetActive(false);
						// Example: BBQMachineBeer_Up 3 with LstCoffee {0, 4, 4} and both hands
						// free. Slot 0 is skipped, slot 1 goes to the left hand and the loop ends,
						// so slot 2 waits for the next visit.
						for (int m = 0; m < GameSetting.BBQMachineBeer_Up; m++)
						{
							if (_itemClick._clock.LstCoffee[m] == 0)
							{
								continue;
							}
							if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
							{
								if (GameSetting.Num_Levels == 1)
								{
									if (Singleton<GameManage>.Instance.CountCusTus == 1)
									{
										TutorialHC.Instance.SetStep(6);
									}
									else
									{
										TutorialHC.Instance.SetStep(57);
									}
								}
								else if (GameSetting.Num_Levels == 2)
								{
									TutorialHC.Instance.NextStepCombo();
								}
							}
							// The left is filled first. With the left free, the beer goes there
							// even when the right is free too.
							if (!isHandLeft)
							{
								_itemClick._clock.LstCoffee[m] = 0;
								_itemClick._clock.FriedFood[m].transform.GetChild(0).gameObject.SetActive(false);
								_itemClick._clock.FriedFood[m].GetComponent<ItemSpine>().PlayBeerEffect();
								idfoodL = 1;
								isHandLeft = true;
								_handFood.InitFoodLeftBBQ(idfoodL);
								_handFood.TypeLeft = TypeFoodLeft.BBQBEER;
								_itemClick._clock.isComplete = false;
								_itemClick._clock.gameObject.SetActive(true);
								break;
							}
							if (!isHandRight)
							{
								_itemClick._clock.LstCoffee[m] = 0;
								_itemClick._clock.FriedFood[m].transform.GetChild(0).gameObject.SetActive(false);
								_itemClick._clock.FriedFood[m].GetComponent<ItemSpine>().PlayBeerEffect();
								idfoodR = 1;
								_handFood.InitFoodRightBBQ(idfoodR);
								isHandRight = true;
								_handFood.TypeRight = TypeFoodRight.BBQBEER;
								_itemClick._clock.isComplete = false;
								_itemClick._clock.gameObject.SetActive(true);
								break;
							}
							CheckFullHand();
							break;
						}
						// When BBQMachineBeer_Up is 0, this and the hidden CheckClick markers are
						// the case's only effects.
						if (!_itemClick._clock.isComplete)
						{
							_itemClick._clock.gameObject.SetActive(true);
						}
						break;
					}
					StateIdleAnimation();
					break;
				// Phone cluster 2 holds only soup and the cupcake.
				case 40:
					// Phone IndexPos 2 is waypoint 40, which has no case in the tablet switch.
					IndexPos = 2;
					switch (typePos)
					{
					case TypeMovePos.SOUP:
						_itemClick = LstItemClick[17];
						_itemClick.CheckClick.SetActive(false);
						if (!_itemClick._clock.isComplete)
						{
							_itemClick._clock.gameObject.SetActive(true);
						}
						break;
					case TypeMovePos.TRAYSOUP:
						_itemClick = LstItemClick[17];
						LstItemClick[18].CheckClick.SetActive(false);
						// Example: BBQPotSoup_Up 1 with slot 0 empty. The loop ends with nothing
						// taken, and the case does nothing else.
						for (int k = 0; k < GameSetting.BBQPotSoup_Up; k++)
						{
							if (_itemClick._clock.LstCoffee[k] == 0)
							{
								continue;
							}
							if (!isHandLeft)
							{
								_itemClick._clock.LstCoffee[k] = 0;
								_itemClick._clock.FriedFood[k].gameObject.SetActive(false);
								idfoodL = 9;
								isHandLeft = true;
								_handFood.InitFoodLeftBBQ(idfoodL);
								_handFood.TypeLeft = TypeFoodLeft.SOUP;
								_itemClick._clock.isComplete = false;
								break;
							}
							if (!isHandRight)
							{
								_itemClick._clock.LstCoffee[k] = 0;
								_itemClick._clock.FriedFood[k].gameObject.SetActive(false);
								idfoodR = 9;
								_handFood.InitFoodRightBBQ(idfoodR);
								isHandRight = true;
								_handFood.TypeRight = TypeFoodRight.SOUP;
								_itemClick._clock.isComplete = false;
								break;
							}
							CheckFullHand();
							break;
						}
						break;
					// Cupcake on phone, id 10, with no pickup animation. With both hands full,
					// CheckFullHand runs and no id changes.
					case TypeMovePos.BANHKEM1:
						_itemClick = LstItemClick[19];
						_itemClick.CheckClick.SetActive(false);
						if (!isHandLeft)
						{
							isHandLeft = true;
							idfoodL = 10;
							_handFood.TypeLeft = TypeFoodLeft.CUPCAKE;
							_handFood.InitFoodLeftBBQ(idfoodL, playAnimation: false);
						}
						else if (!isHandRight)
						{
							isHandRight = true;
							idfoodR = 10;
							_handFood.TypeRight = TypeFoodRight.CUPCAKE;
							_handFood.InitFoodRightBBQ(idfoodR, playAnimation: false);
						}
						else
						{
							CheckFullHand();
						}
						break;
					}
					StateIdleAnimation();
					break;
				// Phone cluster 3 holds the bars, holding slot, trash and meat grill.
				case 37:
					// Phone IndexPos 3 is waypoint 37. It holds every tablet cluster-2 station
					// except soup and cupcake.
					IndexPos = 3;
					switch (typePos)
					{
					case TypeMovePos.BAR1:
						_itemClick = LstItemClick[0];
						_itemClick.CheckClick.SetActive(false);
						// These log calls trace the bar serve on phone. The tablet BAR1 case has
						// none.
						UnityEngine.Debug.LogError("Item click: " + _itemClick.IsLock);
						// The nested ifs give the same serve rule as the tablet's single
						// condition: the seat is locked, a guest is present and ProductID is not
						// empty.
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent)
						{
							UnityEngine.Debug.LogError("Cus in Bar");
							if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
							{
								UnityEngine.Debug.LogError("Server Cus Done");
								ServeCusSeafood(tableSeafood: false, _itemClick);
							}
						}
						// Same tutorial flow as the tablet bar visit. Some event names written
						// here differ from the tablet branch.
						if (TutorialHC.Instance)
						{
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(22);
							}
							else if (GameSetting.Num_Levels == 3)
							{
								if (Singleton<GameManage>.Instance.CountCusTus == 1)
								{
									TutorialHC.Instance.Tutorial[31].SetActive(false);
									Singleton<GameManage>.Instance.CreateCustomer();
								}
								else
								{
									UserDataUtils.SetString("Tutorial_1_3", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_3");
									TutorialHC.Instance.gameObject.SetActive(false);
									TutorialHC.Instance = null;
								}
							}
							else if (GameSetting.Num_Levels == 2)
							{
								// Level 2 serves on guest presence alone, as on tablet, with a log
								// call at each step.
								if (_itemClick.ObjCustomerCurrent)
								{
									UnityEngine.Debug.LogError("Cus in Bar");
									if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
									{
										UnityEngine.Debug.LogError("Server Cus Done");
										ServeCusSeafood(tableSeafood: false, _itemClick);
									}
								}
								TutorialHC.Instance.SetStep(9);
							}
							else
							{
								// Cleared before the level writes below, which read no tutorial
								// state.
								TutorialHC.Instance.gameObject.SetActive(false);
								TutorialHC.Instance = null;
								if (GameSetting.Num_Levels == 13)
								{
									UserDataUtils.SetString("Tutorial_1_13", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_13");
								}
								else if (GameSetting.Num_Levels == 6)
								{
									UserDataUtils.SetString("Tutorial_1_6", "Ok");
									MyFirebaseTracking.CompleteTutorial("Tutorial_1_6");
								}
								else if (GameSetting.Num_Levels == 11)
								{
									UserDataUtils.SetString("Tutorial_1_11", "Ok");
									MyFirebaseTracking.CompleteTutorial("TutorialTomato");
								}
							}
						}
						break;
					// Second bar on phone. The rule is the same as on tablet, without the log
					// call.
					case TypeMovePos.BAR2:
						_itemClick = LstItemClick[1];
						_itemClick.CheckClick.SetActive(false);
						if (!_itemClick.IsLock)
						{
							if (TutorialHC.Instance && GameSetting.Num_Levels == 2 && GameSetting.IDRestaurant == 1 && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
							{
								ServeCusSeafood(tableSeafood: false, _itemClick);
							}
						}
						else if (_itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: false, _itemClick);
						}
						break;
					// Holding slot on phone, entry 20, with the same deposit and take-back order
					// as on tablet.
					case TypeMovePos.BARWAIT1:
						_itemClick = LstItemClick[20];
						_itemClick.CheckClick.SetActive(false);
						// Example: the right holds shrimp id 6 and the left holds beer. The right
						// is deposited with idFood 6 and BarWaitType BBQSHIRMP, and the beer stays
						// in the left hand.
						if (!_itemClick.isFull)
						{
							if (isHandRight)
							{
								if (_handFood.TypeRight == TypeFoodRight.BBQMEAT)
								{
									_itemClick.BarWaitType = TypeFood.BBQMEAT;
								}
								else if (_handFood.TypeRight == TypeFoodRight.BBQSHIRMP)
								{
									_itemClick.BarWaitType = TypeFood.BBQSHIRMP;
								}
								_handFood.RemoveFoodRight();
								_itemClick.idFood = idfoodR;
								_itemClick.InitFoodBar(idfoodR);
								StateChangeHandAnimation();
								idfoodR = 0;
								isHandRight = false;
								_itemClick.isFull = true;
								ResetHandRight();
							}
							else if (isHandLeft)
							{
								_itemClick.idFood = idfoodL;
								if (_handFood.TypeLeft == TypeFoodLeft.BBQMEAT)
								{
									_itemClick.BarWaitType = TypeFood.BBQMEAT;
								}
								else if (_handFood.TypeLeft == TypeFoodLeft.BBQSHIRMP)
								{
									_itemClick.BarWaitType = TypeFood.BBQSHIRMP;
								}
								_itemClick.InitFoodBar(idfoodL);
								_handFood.RemoveFoodLeft();
								ResetHandLeft();
								isHandLeft = false;
								idfoodL = 0;
								StateChangeHandAnimation();
								_itemClick.isFull = true;
							}
							if (TutorialHC.Instance && GameSetting.Num_Levels == 3 && GameSetting.IDRestaurant == 1)
							{
								TutorialHC.Instance.SetStep(58);
							}
						}
						else
						{
							// Take-back: when the left is free it receives the slot's item, and a
							// stored idFood 0 uses BarWaitType to choose the sprite.
							CheckFullHand();
							if (!isHandLeft)
							{
								isHandLeft = true;
								idfoodL = _itemClick.idFood;
								if (_itemClick.idFood == 0)
								{
									if (_itemClick.BarWaitType == TypeFood.BBQMEAT)
									{
										isHandLeft = true;
										_handFood.HandLeft.SetActive(true);
										_handFood.RemoveFoodLeft();
										_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
										checkFood1L = true;
									}
									else if (_itemClick.BarWaitType == TypeFood.BBQSHIRMP)
									{
										isHandLeft = true;
										_handFood.HandLeft.SetActive(true);
										_handFood.RemoveFoodLeft();
										_handFood.ChangeHandLeft(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeLeft = TypeFoodLeft.BBQSHIRMP;
										checkFood1L = true;
									}
								}
								else
								{
									isHandLeft = true;
									_handFood.InitFoodLeftBBQ(idfoodL);
									CheckFoodIDBBQ(isHandLeft: true, idfoodL);
								}
								_itemClick.RemoveFoodBar();
								_itemClick.BarWaitType = TypeFood.NONE;
								_itemClick.Img1.gameObject.SetActive(false);
								_itemClick.isFull = false;
							}
							else if (!isHandRight)
							{
								idfoodR = _itemClick.idFood;
								if (_itemClick.idFood == 0)
								{
									if (_itemClick.BarWaitType == TypeFood.BBQMEAT)
									{
										isHandRight = true;
										_handFood.HandRight.SetActive(true);
										_handFood.RemoveFoodRight();
										_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeRight = TypeFoodRight.BBQMEAT;
										checkFood1R = true;
									}
									else if (_itemClick.BarWaitType == TypeFood.BBQSHIRMP)
									{
										isHandRight = true;
										_handFood.HandRight.SetActive(true);
										_handFood.RemoveFoodRight();
										_handFood.ChangeHandRight(ManageSprite.LstSprBBQShirmp[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
										_handFood.TypeRight = TypeFoodRight.BBQSHIRMP;
										checkFood1R = true;
									}
								}
								else
								{
									isHandRight = true;
									_handFood.InitFoodRightBBQ(idfoodR);
									CheckFoodIDBBQ(isHandLeft: false, idfoodR);
								}
								_itemClick.RemoveFoodBar();
								_itemClick.Img1.gameObject.SetActive(false);
								_itemClick.isFull = false;
								_itemClick.BarWaitType = TypeFood.NONE;
							}
							else
							{
								CheckFullHand();
							}
							if (TutorialHC.Instance && GameSetting.Num_Levels == 3)
							{
								TutorialHC.Instance.SetStep(31);
							}
						}
						break;
					// Trash on phone, entry 21, with the same cost and hand shift as on tablet.
					case TypeMovePos.RECYCLE:
						_itemClick = LstItemClick[21];
						_itemClick.CheckClick.SetActive(false);
						// Example: the left holds soup id 9 and the right holds cupcake id 10. The
						// soup is discarded and the left becomes the cupcake through
						// InitFoodLeftBBQ(10).
						if (isHandRight)
						{
							_itemClick.EffectMinusCoin();
							GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
							TopBar.instance.updateProgressCoin();
							_handFood.RemoveFoodLeft();
							idfoodL = idfoodR;
							_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
							checkFood1L = checkFood1R;
							checkFood2L = checkFood2R;
							checkFood3L = checkFood3R;
							checkFood4L = checkFood4R;
							if (idfoodL < 1)
							{
								_handFood.ChangeHandLeft(_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition);
							}
							else
							{
								_handFood.InitFoodLeftBBQ(idfoodL);
							}
							ResetHandRight();
							idfoodR = 0;
							isHandRight = false;
							_handFood.RemoveFoodRight();
							StateChangeHandAnimation();
							AudioManage.instance.PlaySoundTrash();
							GameSetting.isItemRecebin = true;
						}
						else if (isHandLeft)
						{
							_itemClick.EffectMinusCoin();
							GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
							TopBar.instance.updateProgressCoin();
							idfoodL = 0;
							_handFood.RemoveFoodLeft();
							StateChangeHandAnimation(isHandRight: false);
							AudioManage.instance.PlaySoundTrash();
							GameSetting.isItemRecebin = true;
						}
						break;
					// Meat pan start on phone: entry 7 holds the clocks and entry 6 animates.
					case TypeMovePos.POINT1:
						_itemClick = LstItemClick[7];
						LstItemClick[6].PlayClickSpineAnimation();
						LstItemClick[6].CheckClick.SetActive(false);
						// Example: BBQPanMeat_up 3 takes the else branches, so clock 0 is tried
						// first and then clock 1. No third clock is read.
						if (GameSetting.BBQPanMeat_up == 1)
						{
							if (!_itemClick._controPan.LstClock[0].isNull)
							{
								_itemClick._controPan.LstClock[0].isNull = true;
								BBQOpenPanMeat();
							}
						}
						else if (!_itemClick._controPan.LstClock[0].isNull)
						{
							_itemClick._controPan.LstClock[0].isNull = true;
							BBQOpenPanMeat();
						}
						else if (!_itemClick._controPan.LstClock[1].isNull)
						{
							_itemClick._controPan.LstClock[1].isNull = true;
							BBQOpenPanMeat();
						}
						if (TutorialHC.Instance)
						{
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(4);
							}
							else
							{
								TutorialHC.Instance.SetStep(53);
							}
						}
						break;
					// Meat pickup on phone. It also sets checkFood1 on the hand that receives the
					// piece.
					case TypeMovePos.POINT2:
						_itemClick = LstItemClick[7];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick._controPan.LstClock[0].isComplete && _itemClick._controPan.LstClock[1].isComplete)
						{
							if (_itemClick._controPan.LstClock[0].time > _itemClick._controPan.LstClock[1].time)
							{
								if (!isHandLeft)
								{
									isHandLeft = true;
									_handFood.HandLeft.SetActive(true);
									_handFood.RemoveFoodLeft();
									_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
									_itemClick._controPan.LstClock[0].GetFood();
									checkFood1L = true;
								}
								else if (!isHandRight)
								{
									isHandRight = true;
									_handFood.HandRight.SetActive(true);
									_handFood.RemoveFoodRight();
									_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
									_handFood.TypeRight = TypeFoodRight.BBQMEAT;
									_itemClick._controPan.LstClock[0].GetFood();
									checkFood1R = true;
								}
								else
								{
									CheckFullHand();
								}
							}
							else if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[0].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[0].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[0].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						else if (_itemClick._controPan.LstClock[1].isComplete)
						{
							if (!isHandLeft)
							{
								isHandLeft = true;
								_handFood.HandLeft.SetActive(true);
								_handFood.RemoveFoodLeft();
								_handFood.ChangeHandLeft(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1L = true;
							}
							else if (!isHandRight)
							{
								isHandRight = true;
								_handFood.HandRight.SetActive(true);
								_handFood.RemoveFoodRight();
								_handFood.ChangeHandRight(ManageSprite.LstSprBBQMeat[3], Vector3.one * 0.9f, new Vector3(0f, 0f, 0f));
								_handFood.TypeRight = TypeFoodRight.BBQMEAT;
								_itemClick._controPan.LstClock[1].GetFood();
								checkFood1R = true;
							}
							else
							{
								CheckFullHand();
							}
						}
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(5);
						}
						break;
					// Example: the right holds meat id 0 and the left holds shrimp. The left fails
					// the BBQMEAT test, so the right becomes 2.
					case TypeMovePos.POINT3:
						_itemClick = LstItemClick[8];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && idfoodL == 0)
						{
							idfoodL = 2;
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BBQMEAT && idfoodR == 0)
						{
							idfoodR = 2;
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							if (GameSetting.Num_Levels == 1)
							{
								TutorialHC.Instance.SetStep(56);
							}
							else
							{
								TutorialHC.Instance.SetStep(32);
							}
						}
						break;
					// Example: left meat id 4 becomes 5. A left id of 3 fails here, so the right
					// hand is tried.
					case TypeMovePos.POINT4:
						_itemClick = LstItemClick[9];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && (idfoodL == 2 || idfoodL == 4))
						{
							if (idfoodL == 2)
							{
								idfoodL = 3;
							}
							else if (idfoodL == 4)
							{
								idfoodL = 5;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && (idfoodR == 2 || idfoodR == 4) && _handFood.TypeRight == TypeFoodRight.BBQMEAT)
						{
							if (idfoodR == 2)
							{
								idfoodR = 3;
							}
							else if (idfoodR == 4)
							{
								idfoodR = 5;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance && GameSetting.IDRestaurant == 1)
						{
							if (GameSetting.Num_Levels == 6)
							{
								TutorialHC.Instance.SetStep(31);
							}
							else
							{
								TutorialHC.Instance.SetStep(33);
							}
						}
						break;
					// Example: left meat id 3 becomes 5. Applying POINT4 and POINT5 in either
					// order ends at 5.
					case TypeMovePos.POINT5:
						_itemClick = LstItemClick[10];
						_itemClick.PlayClickSpineAnimation();
						_itemClick.CheckClick.SetActive(false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BBQMEAT && (idfoodL == 2 || idfoodL == 3))
						{
							if (idfoodL == 2)
							{
								idfoodL = 4;
							}
							else if (idfoodL == 3)
							{
								idfoodL = 5;
							}
							_handFood.InitFoodLeftBBQ(idfoodL);
						}
						else if (isHandRight && (idfoodR == 2 || idfoodR == 3) && _handFood.TypeRight == TypeFoodRight.BBQMEAT)
						{
							if (idfoodR == 2)
							{
								idfoodR = 4;
							}
							else if (idfoodR == 3)
							{
								idfoodR = 5;
							}
							_handFood.InitFoodRightBBQ(idfoodR);
						}
						if (TutorialHC.Instance)
						{
							TutorialHC.Instance.SetStep(6);
						}
						break;
					// These positions have no action at this cluster. Only the idle animation
					// runs.
					case TypeMovePos.BARWAIT2:
					// COFFEE is listed here with no action, so a COFFEE position at waypoint 37
					// does nothing. The beer pickup runs only under waypoint 45.
					case TypeMovePos.PAYMENT:
					case TypeMovePos.COFFEE:
					case TypeMovePos.TRAYCOFFEE:
						break;
					}
					StateIdleAnimation();
					break;
				// Phone IndexPos 4 is table 1, with chair entries 2 and 3.
				case 153:
					IndexPos = 4;
					switch (typePos)
					{
					case TypeMovePos.CHAIR1:
						_itemClick = LstItemClick[2];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					case TypeMovePos.CHAIR2:
						_itemClick = LstItemClick[3];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					// On phone, the only guard is that a hand holds a dish. The chair-lock checks
					// below decide whether anyone is served.
					case TypeMovePos.TABLE1:
						// Example: both chairs are unlocked and the left holds meat id 3. The
						// guard passes, but none of the lock branches below match, so nobody is
						// served.
						if (idfoodL <= 0 && idfoodR <= 0)
						{
							break;
						}
						if (LstItemClick[2].IsLock && LstItemClick[3].IsLock)
						{
							if (LstItemClick[2].ObjCustomerCurrent && LstItemClick[3].ObjCustomerCurrent)
							{
								if (LstItemClick[2].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[3].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
								{
									_itemClick = LstItemClick[3];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[2]);
								}
								else
								{
									_itemClick = LstItemClick[2];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[3]);
								}
							}
							else if (LstItemClick[2].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[2];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
							else if (LstItemClick[3].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[3];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[2].IsLock)
						{
							if (LstItemClick[2].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[2];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[3].IsLock && LstItemClick[3].ObjCustomerCurrent != null)
						{
							_itemClick = LstItemClick[3];
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					}
					// Idle runs after any phone table 1 case as well, including the early break.
					StateIdleAnimation();
					break;
				// Phone table 2 sits at waypoint 159, not 158 as on tablet.
				case 159:
					// IndexPos 5 on phone. The chair and table cases match the tablet's table 2.
					IndexPos = 5;
					switch (typePos)
					{
					case TypeMovePos.CHAIR3:
						_itemClick = LstItemClick[4];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					case TypeMovePos.CHAIR4:
						_itemClick = LstItemClick[5];
						_itemClick.CheckClick.SetActive(false);
						if (_itemClick.IsLock && _itemClick.ObjCustomerCurrent && _itemClick.ObjCustomerCurrent.ProductID.Count > 0)
						{
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					case TypeMovePos.TABLE2:
						// Same hand-only guard as the phone TABLE1. Example: idfoodL 0 and idfoodR
						// 0 with both chairs locked still leaves the case at once.
						if (idfoodL <= 0 && idfoodR <= 0)
						{
							break;
						}
						if (LstItemClick[4].IsLock && LstItemClick[5].IsLock)
						{
							if (LstItemClick[4].ObjCustomerCurrent && LstItemClick[5].ObjCustomerCurrent)
							{
								if (LstItemClick[4].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick[5].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp)
								{
									_itemClick = LstItemClick[5];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[4]);
								}
								else
								{
									_itemClick = LstItemClick[4];
									ServeCusSeafood(tableSeafood: true, _itemClick, LstItemClick[5]);
								}
							}
							else if (LstItemClick[4].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[4];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
							else if (LstItemClick[5].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[5];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[4].IsLock)
						{
							if (LstItemClick[4].ObjCustomerCurrent != null)
							{
								_itemClick = LstItemClick[4];
								ServeCusSeafood(tableSeafood: true, _itemClick);
							}
						}
						else if (LstItemClick[5].IsLock && LstItemClick[5].ObjCustomerCurrent != null)
						{
							_itemClick = LstItemClick[5];
							ServeCusSeafood(tableSeafood: true, _itemClick);
						}
						break;
					}
					StateIdleAnimation();
					break;
				}
			}
			// Runs after either layout's switch, whether or not a station matched.
			StateCharDone();
		}
	}
}
