/*
 * Handles taps on a chair in the scene. StartMoveCustomer seats the currently selected customer
 * when the chair is free, locking the chair and recording that customer; otherwise it clears the
 * selection and refreshes the animation of every selected customer. StartMoveCharacter appends the
 * chair's index and position type to the shared GameSetting queues, and starts a payment move only
 * when the queue was empty. A tap on an unlocked chair that is not flagged as a table click also
 * plays a short squash-and-stretch scale pulse.
 */
using UnityEngine;
using DG.Tweening;

public class ChairObject : MonoBehaviour {

    public bool IsLock;
    public bool isNull;

    public bool isTableClick;

    public bool IsLockCharacter;
    public TypePosChar TypePos;
    public CustomerObject ObjCustomerCurrent;

    public GameObject CoinsTips;
    public GameObject clickEffectPrefab;
    public VVClickEffectPool pool { get; private set; }

    void Start()
    {
        // Start overwrites any IsLock value set in the Inspector, so every chair begins unlocked.
        IsLock = false;
    }

    public void OnPlayEffect()
    {
        // Four 0.1 s scale tweens are chained, each starting in the previous one's completion
        // callback, for about 0.4 s in total, and the last one settles at scale (1, 1, 1).
        LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1.0f), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(this.gameObject, new Vector3(1.0f, 1.2f, 0.0f), 0.1f).setOnComplete(() =>
                    {
                        LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1.0f), 0.1f).setOnComplete(() =>
                            {
                                LeanTween.scale(this.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.1f);
                            });

                    });

            });
    }

    void CheckAnimAllCus()
    {
        // Only customers flagged isSelect get CheckStateAnim.
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            CustomerObject cus = GameSetting.LstCustomerCreate[i];
            if (cus.isSelect)
            {
                cus.CheckStateAnim();
            }
        }
    }



    public void StartMoveCustomer(int index)
    {
        // isTableClick suppresses the pulse for this one call only, because it is reset at the end
        // of the method.
        if (!isTableClick && !IsLock)
        {
            OnPlayEffect();
        }



        
        if (!IsLock)
        {
            // Seating needs three things: a selected customer, one that is not already moving, and
            // one whose order type is SITTIING.
            if (GamePlay.Instance.IsSelectedCustomer && !GamePlay.Instance.ObjCustomerCurrentSelect.IsMoving && (int)GamePlay.Instance.ObjCustomerCurrentSelect.TypeOrder == (int)TypeOrder.SITTIING)
            {
                //Lock Chairs
                IsLock = true;
                ObjCustomerCurrent = GamePlay.Instance.ObjCustomerCurrentSelect;
                AudioManage.instance.PlayButtonClick();
                GamePlay.Instance.MoveCustomer(index, Target.TAKEACHAIR, transform);
            }
            else
            {
                // A tap that cannot seat anyone still drops the current selection.
                if (GamePlay.Instance.IsSelectedCustomer)
                {
                    CheckAnimAllCus();
                    GamePlay.Instance.IsSelectedCustomer = false;
                }
            }
        }
        else {
            // A tap on a locked chair always cancels the selection.
            GamePlay.Instance.IsSelectedCustomer = false;
            CheckAnimAllCus();
        }
        isTableClick = false;
    }

    public void StartMoveCharacter(int index)
    {
        // Character moves are ignored while a customer is selected, so customer seating takes
        // priority.
        if (GamePlay.Instance.IsSelectedCustomer)
            return;

        AudioManage.instance.PlayButtonClick();
        // Nothing is queued when this chair's position type equals the one last stored in
        // GamePlay.TypePos, so two taps in a row on the same position queue only once.
        if (this.TypePos != GamePlay.Instance.TypePos)
        {
            // Only the first queued entry starts MoveCharacter; later taps just append to the
            // parallel ListId and ListTypePos lists, which keep the same length.
            if (GameSetting.ListId.Count == 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(this.TypePos);
                GamePlay.Instance.MoveCharacter(index,Target.PAYMENT);
            }
            else if (GameSetting.ListId.Count != 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(this.TypePos);
            }
            GamePlay.Instance.TypePos = this.TypePos;
        }
    }
}
