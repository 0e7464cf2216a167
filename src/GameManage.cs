using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level director of the BBQ (1), seafood (3) and steakhouse (4) scenes. The waiter's queue of
/// stations lives here: ListId and ListTypePos are kept the same length by their callers.
/// </summary>
public class GameManage : GameDirector<GameManage>
{
    public List<ItemClick> LstItemClick = new List<ItemClick>();
    public List<int> ListId = new List<int>();
    public List<TypeMovePos> ListTypePos = new List<TypeMovePos>();
    public TypeMovePos TypePos;
    public GameObject LockClick;

    protected override GameObject GetLockClick()
    {
        return LockClick;
    }

    protected override void OpenFood()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                BBQResources.Instance.OpenFood();
                break;
            case 3:
                LoadItemSeafood.Instance.OpenFood();
                break;
            case 4:
                ManageItem.Instance.OpenFood();
                break;
        }
    }
}
