using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level director of the burger scene (restaurant 2), the older twin of GameManage. Its waiter
/// queue lives on GameSetting.ListId and GameSetting.ListTypePos.
/// </summary>
public class GamePlay : GameDirector<GamePlay>
{
    public GameObject Tutorial;
    public List<ProductObject> ListProductObj = new List<ProductObject>();
    public List<ChairObject> ListChairObj = new List<ChairObject>();
    public TypePosChar TypePos;
    public GameObject _LockClick;

    protected override void Awake()
    {
        base.Awake();
        GameSetting.ListId = new List<int>();
        GameSetting.ListTypePos = new List<TypePosChar>();
    }

    protected override GameObject GetLockClick()
    {
        return _LockClick;
    }

    protected override void OpenFood()
    {
        ManageFood.Instance.OpenFood();
    }
}
