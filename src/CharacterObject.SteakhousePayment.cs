/*
 * Runs the payment action for a character whose move target is the payment spot, choosing the iPad
 * or iPhone variant from the final path node, then marks the character's state done.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class CharacterObject : MonoBehaviour
{

    #region ACTION STEAKHOUSE

    void CheckTargetActionSteakhouse()
    {
        if (MoveTarget == Target.PAYMENT)
        {
            // Takes the last entry of the move path, so an empty path throws here.
            int node = LstPositionMove[LstPositionMove.Length - 1];
            TypeMovePos typePos = GameManage.Instance.ListTypePos[0];
            if (GameSetting.isSceneIPAD)
            {
                ActionRes4_Ipad(node, typePos);
            }
            else
            {
                ActionRes4_Iphone(node, typePos);

            }
            StateCharDone();
        }
    }
    #endregion
}
