/*
 * Picks walking routes for a character in the BBQ and seafood scenes. Each route is a row of
 * map-node indices held in a Common table. The table is chosen by GameSetting.isSceneIPAD,
 * MoveTarget and IndexPos, and the row within it by CurrentIndexTouch. The GenerateListPosition
 * methods put the whole row into LstPositionMove, while the NextPos methods turn the single entry
 * at indexPos into a position through Singleton<Map>.Instance.LstNodePostion. Both must see the
 * same selectors for the route and the step to agree.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
	/// <summary>
	/// Resolves the current step of the BBQ route: the row's entry at indexPos is a node index,
	/// which is then looked up in LstNodePostion. For example, on the non-iPad layout with IndexPos
	/// 1, CurrentIndexTouch 2 and indexPos 4, the result is
	/// LstNodePostion[Common.BBQ_LstPaymentToPoint[2][4]]. Neither index is range-checked here.
	/// </summary>
	Vector2 NextPosBBQ()
	{
		// The iPad layout has no Food2 table, so the same IndexPos picks a different table in each
		// layout. IndexPos 3 is Table1 here but Food2 below, and 5 has no iPad case.
		if (GameSetting.isSceneIPAD)
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
		                case 0:
			                return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstCharWaitToPoint[CurrentIndexTouch][indexPos]];
		                case 1:
			                return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstPaymentToPoint[CurrentIndexTouch][indexPos]];
		                case 2:
			                return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstFood1ToPoint[CurrentIndexTouch][indexPos]];
		                case 3:
			                return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTable1ToPoint[CurrentIndexTouch][indexPos]];
		                case 4:
			                return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTable2ToPoint[CurrentIndexTouch][indexPos]];
			                
					}
					// Reached only for an IndexPos with no case, so control falls through to the
					// zero vector at the end.
					break;
			}
		else
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstCharWaitToPoint[CurrentIndexTouch][indexPos]];
						case 1:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstPaymentToPoint[CurrentIndexTouch][indexPos]];
						case 2:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstFood1ToPoint[CurrentIndexTouch][indexPos]];
						case 3:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstFood2ToPoint[CurrentIndexTouch][indexPos]];
						case 4:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTable1ToPoint[CurrentIndexTouch][indexPos]];
						case 5:
							return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTable2ToPoint[CurrentIndexTouch][indexPos]];
					}
					break;
			}

		// Any MoveTarget other than PAYMENT, or an unmatched IndexPos, returns (0,0) rather than
		// an error. A caller sees this the same as a node at the origin.
		return new Vector2(0, 0);
	}

	/// <summary>
	/// Stores the chosen BBQ route row in LstPositionMove, using the same table choice as
	/// NextPosBBQ. When no case matches, LstPositionMove keeps its previous value.
	/// </summary>
	void GenerateListPositionBBQ()
	{
		if (GameSetting.isSceneIPAD)
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							LstPositionMove = Common.BBQIPAD_LstCharWaitToPoint [CurrentIndexTouch];
							break;
						case 1:
							LstPositionMove = Common.BBQIPAD_LstPaymentToPoint [CurrentIndexTouch];
							break;
						case 2:
							LstPositionMove = Common.BBQIPAD_LstFood1ToPoint [CurrentIndexTouch];
							break;
						case 3:
							LstPositionMove = Common.BBQIPAD_LstTable1ToPoint [CurrentIndexTouch];
							break;
						case 4:
							LstPositionMove = Common.BBQIPAD_LstTable2ToPoint [CurrentIndexTouch];
							break;
					}
					break;
			}
		else
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							LstPositionMove = Common.BBQ_LstCharWaitToPoint [CurrentIndexTouch];
							break;
						case 1:
							LstPositionMove = Common.BBQ_LstPaymentToPoint [CurrentIndexTouch];
							break;
						case 2:
							LstPositionMove = Common.BBQ_LstFood1ToPoint [CurrentIndexTouch];
							break;
						case 3:
							LstPositionMove = Common.BBQ_LstFood2ToPoint [CurrentIndexTouch];
							break;
						case 4:
							LstPositionMove = Common.BBQ_LstTable1ToPoint [CurrentIndexTouch];
							break;
						case 5:
							LstPositionMove = Common.BBQ_LstTable2ToPoint [CurrentIndexTouch];
							break;
					}
					break;
			}     
	}

	/// <summary>
	/// Seafood counterpart of NextPosBBQ. Here both layouts map IndexPos 0 to 6 onto the wait,
	/// payment and five food tables in the same order, so an index means the same table on either
	/// layout.
	/// </summary>
	Vector2 NextPosSeafood()
	{
		if (GameSetting.isSceneIPAD)
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
		                case 0:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
		                case 1:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstPaymentToPoint[CurrentIndexTouch][indexPos]];
		                case 2:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood1ToPoint[CurrentIndexTouch][indexPos]];
		                case 3:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood2ToPoint[CurrentIndexTouch][indexPos]];
		                case 4:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood3ToPoint[CurrentIndexTouch][indexPos]];
		                case 5:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood4ToPoint[CurrentIndexTouch][indexPos]];
		                case 6:
			                return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood5ToPoint[CurrentIndexTouch][indexPos]];
					}
					break;
			}
		else
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
						case 1:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstPaymentToPoint[CurrentIndexTouch][indexPos]];
						case 2:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood1ToPoint[CurrentIndexTouch][indexPos]];
						case 3:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood2ToPoint[CurrentIndexTouch][indexPos]];
						case 4:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood3ToPoint[CurrentIndexTouch][indexPos]];
						case 5:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood4ToPoint[CurrentIndexTouch][indexPos]];
						case 6:
							return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood5ToPoint[CurrentIndexTouch][indexPos]];
					}
					break;
			}

		// Same fallback as the BBQ version when the target or IndexPos is unmatched.
		return new Vector2(0, 0);
	}

	/// <summary>
	/// Sets LstPositionMove to the seafood route row using the same selectors as NextPosSeafood. An
	/// unmatched case leaves it unchanged.
	/// </summary>
	void GenerateListPositionSeafood()
	{
		if (GameSetting.isSceneIPAD)
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							LstPositionMove = Common.IPADSLstCharWaitToPoint [CurrentIndexTouch];
							break;
						case 1:
							LstPositionMove = Common.IPADSLstPaymentToPoint [CurrentIndexTouch];
							break;
						case 2:
							LstPositionMove = Common.IPADSLstFood1ToPoint [CurrentIndexTouch];
							break;
						case 3:
							LstPositionMove = Common.IPADSLstFood2ToPoint [CurrentIndexTouch];
							break;
						case 4:
							LstPositionMove = Common.IPADSLstFood3ToPoint [CurrentIndexTouch];
							break;
						case 5:
							LstPositionMove = Common.IPADSLstFood4ToPoint [CurrentIndexTouch];
							break;
						case 6:
							LstPositionMove = Common.IPADSLstFood5ToPoint [CurrentIndexTouch];
							break;
					}
					break;
			}
		else
			switch (MoveTarget)
			{
				case Target.PAYMENT:
					switch (IndexPos)
					{
						case 0:
							LstPositionMove = Common.SLstCharWaitToPoint [CurrentIndexTouch];
							break;
						case 1:
							LstPositionMove = Common.SLstPaymentToPoint [CurrentIndexTouch];
							break;
						case 2:
							LstPositionMove = Common.SLstFood1ToPoint [CurrentIndexTouch];
							break;
						case 3:
							LstPositionMove = Common.SLstFood2ToPoint [CurrentIndexTouch];
							break;
						case 4:
							LstPositionMove = Common.SLstFood3ToPoint [CurrentIndexTouch];
							break;
						case 5:
							LstPositionMove = Common.SLstFood4ToPoint [CurrentIndexTouch];
							break;
						case 6:
							LstPositionMove = Common.SLstFood5ToPoint [CurrentIndexTouch];
							break;
					}

					break;
			}     
	}

	/// <summary>
	/// Resets a clicked item's food display: every child after the first is destroyed, the first
	/// child is kept, and Img1 is hidden.
	/// </summary>
	void CheckHideFoodBar(ItemClick _clickItem)
	{
		if(_clickItem.transform.childCount > 1){
			// Unity defers Destroy to the end of the frame, so childCount does not shrink during
			// the loop and i still reaches each extra child.
			for (int i = 1; i < _clickItem.transform.childCount; i++) {
				Destroy(_clickItem.transform.GetChild(i).gameObject);
			}
		}
		// Runs even when there were no extra children, so every call hides Img1.
		_clickItem.Img1.gameObject.SetActive(false);
	}
}
