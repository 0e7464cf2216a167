/*
 * Handles taps on a seat or station in the play area. StartMoveCustomer sends the customer
 * currently selected in GameManage to this seat and locks it, or clears the selection when the tap
 * cannot be used. StartMoveCharacter queues this position for the player character through
 * GameManage.ListId and ListTypePos. Both spawn a particle effect under this object.
 */
using UnityEngine;
using static GameSetting;

public class CharItemClick : MonoBehaviour {
    /// <summary>
    /// Set when a customer is sent to this seat; nothing in this class sets it back to false after
    /// Start.
    /// </summary>
    public bool IsLock;
    public bool isNull;

    public bool IsLockCharacter;
    public TypeMovePos TypePos;
    public CustomerObject ObjCustomerCurrent;
    public GameObject CoinsTips;
    public GameObject clickEffectPrefab;

    public GameObject ObjException;

    public VVClickEffectPool pool { get; private set; }
    // Use this for initialization
    private void Start() {
        IsLock = false;
    }
    public void StartMoveCustomer(int index) {
        if (!IsLock) {
            // A customer is seated only when one is selected, is not already moving and has a
            // WHITE order; any other selected customer has its animation reset and the selection
            // is cleared.
            if (Singleton<GameManage>.Instance.IsSelectedCustomer && !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving
                && (int)Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.TypeOrder == (int)CustumerOrderColor.WHITE) {
                IsLock = true;
                ObjCustomerCurrent = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
                AudioManage.instance.PlayButtonClick();
                Singleton<GameManage>.Instance.MoveCustomer(index, Target.TAKEACHAIR, this.transform);
            } else if (Singleton<GameManage>.Instance.IsSelectedCustomer) {
                for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++) {
                    if (GameSetting.LstCustomerCreate[i].isSelect) {
                        GameSetting.LstCustomerCreate[i].CheckStateAnim();
                    }
                }
                Singleton<GameManage>.Instance.IsSelectedCustomer = false;
            }
        } else {
            // A locked seat rejects the tap: the selection is dropped and selected customers have
            // their animation reset.
            Singleton<GameManage>.Instance.IsSelectedCustomer = false;
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++) {
                if (GameSetting.LstCustomerCreate[i].isSelect) {
                    GameSetting.LstCustomerCreate[i].CheckStateAnim();
                }
            }
        }
        GameObject goEffect = Instantiate(clickEffectPrefab);
        // Setting parent this way keeps the world position, so localPosition and localScale are
        // reset right after to center the effect on this object.
        goEffect.transform.parent = this.transform;
        goEffect.transform.localPosition = Vector3.zero;
        goEffect.transform.localScale = Vector3.one;

        goEffect.GetComponent<ParticleSystem>().Play();
        goEffect.GetComponent<ParticleSystem>().enableEmission = true;
    }
    public void StartMoveCharacter(int index) {
        GameObject goEffect = Instantiate(clickEffectPrefab);
        goEffect.transform.parent = this.transform;
        goEffect.transform.localPosition = Vector3.zero;
        goEffect.transform.localScale = Vector3.one;


        goEffect.GetComponent<ParticleSystem>().Play();
        goEffect.GetComponent<ParticleSystem>().enableEmission = true;

        // The effect above plays even when the tap is then ignored because a customer is selected.
        if (Singleton<GameManage>.Instance.IsSelectedCustomer)
            return;
        
        AudioManage.instance.PlayButtonClick();
        // A tap on the same position type as the last accepted one is ignored. Example: tap A with
        // an empty queue moves the character at once; tap B next is only queued; a second tap on B
        // does nothing, since TypePos already equals B.
        if (TypePos != Singleton<GameManage>.Instance.TypePos) {
            if (Singleton<GameManage>.Instance.ListId.Count == 0) {
                Singleton<GameManage>.Instance.ListId.Add(index);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
                Singleton<GameManage>.Instance.MoveCharacter(index, Target.PAYMENT);
            } else if (Singleton<GameManage>.Instance.ListId.Count != 0) {
                Singleton<GameManage>.Instance.ListId.Add(index);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
            }
            Singleton<GameManage>.Instance.TypePos = TypePos;
        }
    }
    public void InitException() {
        GameObject ItemOrder = Instantiate(ObjException);
        // Passing false keeps the prefab's local values, which are then set to 120 units above
        // this object at unit scale.
        ItemOrder.transform.SetParent(transform, false);
        ItemOrder.transform.localPosition = new Vector3(0, 120, 0);
        ItemOrder.transform.localScale = Vector3.one;
    }
}
