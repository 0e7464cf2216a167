/*
 * Drives one restaurant customer from arrival to exit. It reads the order from the SQLite table
 * Cus_Order plus the restaurant number, then walks node by node along Common routes whose entries
 * index Map.Instance.LstNodePostion. It claims a bar or chair slot by testing and setting IsLock
 * on lists shared with GamePlay or GameManage, shows the order, reacts to served dishes, runs an
 * optional extra order, takes payment and walks out. MoveCustomer picks a route and ActionMove
 * takes a step whose LeanTween completion calls ActionMove again. When the route ends, indexPos
 * returns to -1 and a CheckTargetAction variant chosen by GameSetting.IDRestaurant decides what
 * happens next.
 */
using System.Linq;
using Mono.Data.Sqlite;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// The object is deactivated when it reaches an exit node, and OnEnable plus one of the InitData
/// methods reset its state each time it is enabled again, so per-customer state must be reset there
/// rather than relied on from an earlier visit.
/// </summary>
public class CustomerObject : MonoBehaviour
{
    /// <summary>
    /// Shared by LoadInfoOrder and InitOrderState. Each query builds a new command and closes both
    /// the reader and ConnectDB._conn before returning, so nothing stays open between calls.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Dish ids read by position from columns 2 to 5 of the Cus_Order row, and zero means no dish.
    /// ID_Food1 and ID_Food2 form the first order, while ID_Food3 and ID_FastFood form the extra
    /// order that CheckOrderExtra builds.
    /// </summary>
    public int ID_Food1;
    public int ID_Food2;
    public int ID_Food3;
    public int ID_FastFood;

    /// <summary>
    /// Only compared in CusHappy and CusHappyDone, where the values 2 and 8 schedule the camera
    /// sound.
    /// </summary>
    public int cusNumber;

    public SkeletonAnimation ObjSkeleton;
    public RectTransform RtfCustomer;
    public RectTransform ObjCoinsTIP;
    public RectTransform ObjBG;

    /// <summary>
    /// Current phase of the walk. It selects which route table the GenerateListPosition variants
    /// read and which branch an arrival handler runs when the route ends.
    /// </summary>
    public Target MoveTarget;
    public OrderType TypeOrder;
    public GameObject StatusPopup;
    public GameObject BubblePayment;
    public StatusObject StatusObj;

    public bool isServe;
    /// <summary>
    /// Set to true by StopSoundWalk when the customer reaches a slot, and set back to false by
    /// ExitTimeLest, PlessWaitDone and OnEnable.
    /// </summary>
    public bool isOrder;
    /// <summary>
    /// False until the first completed order schedules CheckOrderExtra. Once true, the next
    /// completion schedules ReceiveFoodDone instead, so each visit has at most one extra-order
    /// round.
    /// </summary>
    bool isCheckOrderExtra;

    public Canvas _ObjCanvas;

    /// <summary>
    /// Map position of the node the customer is placed at or next to when initialised.
    /// </summary>
    private Vector2 PosOrigin;
    /// <summary>
    /// Target position of the tween in progress, kept so UnPauseAnimation can restart the same
    /// step.
    /// </summary>
    private Vector2 WalkData;

    /// <summary>
    /// Both lists receive the same dish ids, minus one for restaurant 2. LstIDFoodTemp slots are
    /// overwritten with -1 as dishes are served while ProductID stays intact. OnEnable replaces
    /// both with empty lists, and LoadInfoOrder only appends.
    /// </summary>
    public List<int> ProductID;
    public List<int> LstIDFoodTemp;

    public int IndexCustomer;
    public int ID_Cus;
    /// <summary>
    /// _typePos is copied from a ProductObject or ChairObject for restaurant 2. _typeMovePos is
    /// copied from an ItemClick for the other restaurants.
    /// </summary>
    public TypePosChar _typePos;
    public TypeMovePos _typeMovePos;

    public RectTransform RtfStatus;

    /// <summary>
    /// Remember the last walk direction, so CheckDirection restarts the walk animation only when
    /// the direction changes. AnimationPlay clears all four unless it is called with StateMove
    /// true.
    /// </summary>
    private bool isLeft, isRight, isDown, isUp;
    private int count = 0;
    /// <summary>
    /// -1 means no step is in progress. CheckDirection increments it before each step and sets it
    /// back to -1 after the last node, which sends ActionMove to the arrival handler and lets the
    /// next route start at index 0.
    /// </summary>
    private int indexPos = -1;
    /// <summary>
    /// Node numbers of the last node reached and the node being walked to. CheckDirection compares
    /// them to choose facing and sorting layer.
    /// </summary>
    private int currentPos = 0, nextPos = 0;
    /// <summary>
    /// idMove holds the id of the LeanTween started by StartActionMoveCustomer, which OnDisable
    /// cancels.
    /// </summary>
    public int idClick, idMove;
    public int IDFlag;
    /// <summary>
    /// Route of node numbers for the current MoveTarget and CurrentIndexTouch. Its last element
    /// identifies where the customer stops and is what every arrival handler switches on.
    /// </summary>
    private int[] LstPositionMove;
    private bool addFood;
    /// <summary>
    /// Row index into the route tables. Arrival handlers set it per slot, using 0 to 3 for bar
    /// places and chairs and 6 for leaving straight from the entrance, and DoneLest sets it to
    /// IndexLine for the exit walk.
    /// </summary>
    public int CurrentIndexTouch = 0;

    /// <summary>
    /// The slot this customer occupies. For restaurant 2 that is _productObj at the bar or
    /// _chairObj at a chair; other restaurants use _itemClick. DoneLest releases whichever applies.
    /// </summary>
    private ProductObject _productObj;
    private ItemClick _itemClick;
    private ChairObject _chairObj;

    /// <summary>
    /// Clip 0 is the looping walk sound, clip 2 plays in CusHappyDone, and clips from index 7
    /// onward are arrival sounds picked by StopSoundWalk.
    /// </summary>
    public AudioSource _audio = null;
    public AudioClip[] _audioClip;
    /// <summary>
    /// True while a route is being walked. UnPauseAnimation uses it to decide whether to restart
    /// the step.
    /// </summary>
    public bool IsMoving = false;
    /// <summary>
    /// CheckStateAnim picks its animation from isSad first, then isAngry, then idle. isHungry is
    /// copied into GameSetting.isHungry when the customer reaches an exit node.
    /// </summary>
    public bool isSad = false, isAngry = false, isSelect = false;
    public bool isHungry = false, isPlusHeart;
    /// <summary>
    /// Slot index: 0 and 1 are the two bar places and 2 to 5 are the four chairs. It selects the
    /// Yummy effect, the ClickCoin id, the like effect and, through DoneLest, the exit route.
    /// </summary>
    public int IndexLine;

    protected Direction drtTemp;
    /// <summary>
    /// True when the customer has been reparented to a chair or seat object. DoneLest then moves it
    /// back under the customer container before the exit walk.
    /// </summary>
    protected bool StateMove, NotPlessWait = false;

    /// <summary>
    /// Used in PlessWaitDone: PriceFood is added to the ClickCoin's NumCoins and _coinsTIP replaces
    /// its NumCoinsTIP, only when PriceFood is above zero.
    /// </summary>
    public int PriceFood;
    public int _coinsTIP;

    /// <summary>
    /// Spine mesh renderer whose sorting layer and order SetLayerMeshRender keeps in step with
    /// _ObjCanvas and the arrival handlers copy to the status canvas.
    /// </summary>
    public MeshRenderer ObjMeshRenderer;

    bool CheckPlayHi;

    /// <summary>
    /// References to lists owned by GamePlay or GameManage, shared by every customer. Claiming a
    /// slot means setting its IsLock, so all customers see the same reservations.
    /// </summary>
    public List<ProductObject> LstProduct;
    public List<ChairObject> LstChair;
    public List<ItemClick> LstItemClick;
    /// <summary>
    /// Set in PlessWaitDone once payment is raised, and cleared by the InitData methods.
    /// </summary>
    public bool isPayment = false;

    /// <summary>
    /// Set by CheckDirection: isIndex1 while the customer is in the top sorting band, isIndex2
    /// while it is in either lower band.
    /// </summary>
    bool isIndex1 = false;
    bool isIndex2 = false;
    /// <summary>
    /// Number of dishes in the current order. It is set from ProductID.Count, set to 1 or 2 by
    /// CheckOrderExtra, and set to 0 while eating, which makes ServeProductDone and its coroutine
    /// do nothing.
    /// </summary>
    public int randomType;
    string path = "";
    public ClickCoin _clickCoins;

    /// <summary>
    /// Looks up this customer's order for a level in the current restaurant's table and fills the
    /// four dish ids. Only the integer restaurant number is concatenated into the SQL, while level
    /// and customer go in as parameters. If several rows match, the last one read wins; if none
    /// match, the fields keep their earlier values. AddLstProductID then appends the first order to
    /// the lists, so each call appends again.
    /// </summary>
    public void LoadInfoOrder(int idLevels, int idCus)
    {
        ConnectDB.Connect();
        string sql = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
        _cmd = new SqliteCommand(sql, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idLevel", idLevels);
        _cmd.Parameters.AddWithValue("@idCus", idCus);
        _reader = _cmd.ExecuteReader();
        while(_reader.Read())
        {
            // Columns are read by ordinal, so the table's column order matters: 2 and 3 are the
            // first order, and 4 and 5 are the extra order.
            ID_Food1 = _reader.GetInt32(2);
            ID_Food2 = _reader.GetInt32(3);
            ID_Food3 = _reader.GetInt32(4);
            ID_FastFood = _reader.GetInt32(5);
        }

        // The reader and connection are closed before AddLstProductID runs, which needs no
        // database access.
        _reader.Close();
        ConnectDB._conn.Close();
        AddLstProductID();
    }

    /// <summary>
    /// Builds the first order from ID_Food1 and ID_Food2, skipping zero ids, and stores the dish
    /// count in randomType. Restaurant 2 stores each id minus one, the same shift CheckOrderExtra
    /// applies, so served ids are compared in that shifted form. Example: restaurant 2 with
    /// ID_Food1 = 5 and ID_Food2 = 0 gives ProductID [4] and randomType 1, while restaurant 3 with
    /// 5 and 9 gives [5, 9] and randomType 2.
    /// </summary>
    protected void AddLstProductID()
    {
        if (ID_Food1 != 0)
        {
            if (GameSetting.IDRestaurant == 2)
            {
                ProductID.Add(ID_Food1 - 1);
                LstIDFoodTemp.Add(ID_Food1 - 1);
            }
            else
            {
                ProductID.Add(ID_Food1);
                LstIDFoodTemp.Add(ID_Food1);
            }
        }
        if (ID_Food2 != 0)
        {
            if (GameSetting.IDRestaurant == 2)
            {
                ProductID.Add(ID_Food2 - 1);
                LstIDFoodTemp.Add(ID_Food2 - 1);
            }
            else
            {
                ProductID.Add(ID_Food2);
                LstIDFoodTemp.Add(ID_Food2);
            }
        }
        // randomType is taken from ProductID.Count, so it is 0, 1 or 2 for a freshly enabled
        // customer but would grow if the lists were appended to twice.
        randomType = ProductID.Count;
    }

    /// <summary>
    /// Cancels the walk tween whose id StartActionMoveCustomer stored, so a customer deactivated at
    /// an exit or elsewhere stops moving mid-step.
    /// </summary>
    private void OnDisable()
    {
        LeanTween.cancel(idMove);
    }

    /// <summary>
    /// Entry point for a customer walking in from the entrance. It resets payment and walk state,
    /// binds the shared slot lists for the current restaurant, picks the start node and route row
    /// from the tutorial counter CountCusTus, and starts walking with MoveTarget START. When
    /// CountCusTus is 1, row 1 is used, starting at node 208, or 203 for restaurant 4; otherwise
    /// row 0 with a node per restaurant. A restaurant id outside 1 to 4 leaves currentPos
    /// unchanged.
    /// </summary>
    public void InitDataCustomerObject(int indexCus, int idCus)
    {
        isPayment = false;
        CheckPlayHi = false;
        IndexCustomer = indexCus;
        ID_Cus = idCus;
        count = 0;
        indexPos = -1;

        switch (GameSetting.IDRestaurant)
        {
            case 2:
                // Restaurant 2 reads counters and slots from GamePlay, while restaurants 1, 3 and
                // 4 read them from GameManage.
                LstProduct = GamePlay.Instance.ListProductObj;
                LstChair = GamePlay.Instance.ListChairObj;
                if (GamePlay.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 223;
                    CurrentIndexTouch = 0;
                }
                break;
            case 1:
                if (GameManage.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 223;
                    CurrentIndexTouch = 0;
                }
                LstItemClick = GameManage.Instance.LstItemClick;
                break;
            case 3:
                LstItemClick = GameManage.Instance.LstItemClick;
                if (GameManage.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 221;
                    CurrentIndexTouch = 0;
                }
                break;
            case 4:
                LstItemClick = GameManage.Instance.LstItemClick;
                if (GameManage.Instance.CountCusTus == 1)
                {
                    currentPos = 203;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 198;
                    CurrentIndexTouch = 0;
                }
                break;
        }

        // PosOrigin is the start node's position. InitPostion places the customer one
        // Common.sizeWidth to its left, and the first tween moves it from there onto the route.
        PosOrigin = Map.Instance.LstNodePostion[currentPos];

        MoveTarget = Target.START;
        // Resets sorting to the top band, since a reused object may still carry the seat or bar
        // layer from its previous visit.
        SetLayerMeshRender("Default", 2);

        // Order matters: the bubble is reset and the customer positioned before MoveCustomer
        // starts the first tween from RtfCustomer's current position.
        StatusObj.ResetBubble();
        InitCustomerObject();

        MoveCustomer();
    }

    /// <summary>
    /// Places a restaurant 2 customer directly on node _indexPos with MoveTarget GOTOBAR and runs
    /// the bar arrival at once, without walking. The route is generated only so that
    /// CheckTargetAction can read its last node, which decides between bar product 7 and bar
    /// product 8, so _currentIndexTouch chooses the place.
    /// </summary>
    public void InitDataCusTus2(int _indexPos, int indexCus, int idCus, int _currentIndexTouch)
    {
        CurrentIndexTouch = _currentIndexTouch;
        isPayment = false;
        CheckPlayHi = false;
        IndexCustomer = indexCus;
        ID_Cus = idCus;
        count = 0;
        indexPos = -1;
        LstProduct = GamePlay.Instance.ListProductObj;
        LstChair = GamePlay.Instance.ListChairObj;

        PosOrigin = Map.Instance.LstNodePostion[_indexPos];

        MoveTarget = Target.GOTOBAR;

        // Uses the bar layer straight away, because no CheckDirection step runs to choose one.
        SetLayerMeshRender("Player4", 2);

        StatusObj.ResetBubble();

        // Position is set here because no tween runs before the arrival handler.
        RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x, PosOrigin.y);
        InitOrderState(GameSetting.Num_Levels, ID_Cus);
        GenerateListPosition();
        CheckTargetAction();
    }
    /// <summary>
    /// Same as InitDataCusTus2 but for restaurant 1. Slots come from GameManage.LstItemClick and
    /// the BBQ route tables, and the y coordinate is fixed per screen layout, -252 on the iPad
    /// scene and -180 otherwise, instead of the node's own y.
    /// </summary>
    public void InitDataCusTus2BBQ(int _indexPos, int indexCus, int idCus, int _currentIndexTouch)
    {
        CurrentIndexTouch = _currentIndexTouch;
        isPayment = false;
        CheckPlayHi = false;
        IndexCustomer = indexCus;
        ID_Cus = idCus;
        count = 0;
        indexPos = -1;
        LstItemClick = GameManage.Instance.LstItemClick;

        PosOrigin = Map.Instance.LstNodePostion[_indexPos];
        Debug.LogError(PosOrigin);

        MoveTarget = Target.GOTOBAR;

        SetLayerMeshRender("Player4", 2);

        StatusObj.ResetBubble();

        // Only x comes from the node, so the arrival handler's bar placement decides the final x
        // for the iPad layout.
        if (GameSetting.isSceneIPAD)
        {
            RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x, -252f);
        }
        else
        {
            RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x, -180f);
        }

        Debug.LogError(" RtfCustomer.anchoredPosition = " + RtfCustomer.anchoredPosition.y);
        InitOrderState(GameSetting.Num_Levels, ID_Cus);
        GenerateListPositionBBQ();
        CheckTargetActionBBQ();
        Debug.LogError("add 1 char on Bar");
    }
    // Use this for initialization
    private void OnEnable()
    {
        ProductID = new List<int>();
        LstIDFoodTemp = new List<int>();
        isHungry = false;
        isSad = false;
        isOrder = false;
    }

    /// <summary>
    /// Caches the RectTransform that every tween and placement moves.
    /// </summary>
    void Start()
    {
        RtfCustomer = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Positions the customer and runs the order-state query. The dish ids themselves are loaded
    /// again by LoaddingProduct on arrival.
    /// </summary>
    private void InitCustomerObject()
    {
        InitPostion();
        InitOrderState(GameSetting.Num_Levels, ID_Cus);
    }

    private void InitPostion()
    {
        // Example: a node at (100, -200) with Common.sizeWidth 50 puts the customer at (50, -200).
        RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x - Common.sizeWidth, PosOrigin.y);
    }

    //Orderfood
    private void InitOrderState(int idLevels, int idCus)
    {
        // Runs the same parameterised Cus_Order query as LoadInfoOrder, reading column 6 of each
        // matching row, then closes the reader and the connection.
        ConnectDB.Connect();
        string sql = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
        _cmd = new SqliteCommand(sql, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idLevel", idLevels);
        _cmd.Parameters.AddWithValue("@idCus", idCus);
        _reader = _cmd.ExecuteReader();
        while(_reader.Read())
        {
            int _Orderpika1 = _reader.GetInt32(6);
        }

        _reader.Close();
        ConnectDB._conn.Close();
    }

    /// <summary>
    /// Starts walking the route for the current MoveTarget and CurrentIndexTouch. The restaurant's
    /// GenerateListPosition variant fills LstPositionMove, then ActionMove takes the first step.
    /// Callers set MoveTarget and CurrentIndexTouch first. indexPos must be -1, which holds after
    /// initialisation and after every arrival. A restaurant id outside 1 to 4 only sets IsMoving.
    /// </summary>
    public void MoveCustomer()
    {
        IsMoving = true;
        switch (GameSetting.IDRestaurant)
        {
            default:
                break;
            case 2:
                GenerateListPosition();
                ActionMove();
                break;
            case 1:
                GenerateListPositionBBQ();
                ActionMove();
                break;
            case 3:
                GenerateListPositionSeafood();
                ActionMove();
                break;
            case 4:
                GenerateListPositionSteakhouse();
                ActionMove();
                break;
        }
    }

    /// <summary>
    /// Restaurant 2 route lookup: chooses the iPad or phone table set, then the table for
    /// MoveTarget, then the row CurrentIndexTouch. NextPos reads the same tables, so the two must
    /// stay in step. A target without a case leaves the previous route in place.
    /// </summary>
    private void GenerateListPosition()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPAD_LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.LstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
    }


    /// <summary>
    /// One step of the walk loop. CheckDirection advances indexPos and updates facing and sorting.
    /// If a node remains, the restaurant's NextPos variant turns it into a position and a tween
    /// starts, whose completion calls back here. Example: a three-node route gives steps at
    /// indexPos 0, 1 and 2; on the fourth call CheckDirection resets indexPos to -1, so IsMoving is
    /// cleared and the arrival handler runs.
    /// </summary>
    private void ActionMove()
    {
        CheckDirection();
        switch (GameSetting.IDRestaurant)
        {
            default:
                break;
            case 2:
                if (indexPos != -1)
                {
                    // WalkData is stored before the tween starts so that UnPauseAnimation can
                    // resume the same step.
                    WalkData = NextPos();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetAction();
                }
                break;
            case 1:
                if (indexPos != -1)
                {
                    WalkData = NextPosBBQ();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionBBQ();
                }
                break;
            case 3:
                if (indexPos != -1)
                {
                    WalkData = NextPosSeafood();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionSeafood();
                }
                break;
            case 4:
                if (indexPos != -1)
                {
                    WalkData = NextPosSteakhouse();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionSteakhouse();
                }
                break;
        }
    }

    /// <summary>
    /// Returns the map position of the node at indexPos in the restaurant 2 route for the current
    /// MoveTarget. Because it reads the same table as GenerateListPosition, this equals the
    /// position of LstPositionMove[indexPos]. It falls back to (0, 0) for a target with no table.
    /// </summary>
    private Vector2 NextPos()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
            }
        }

        return new Vector2(0.0f, 0.0f);
    }

    /// <summary>
    /// Reaction to a serving that does not complete the order. It plays the finish sound and a
    /// non-looping happy animation, then CheckStateAnim restores the mood animation after 1 s. The
    /// camera sound follows 0.5 s later for cusNumber 2 or 8 at the bar, and for 2 when seated.
    /// </summary>
    public void CusHappy()
    {
        AudioManage.instance.PlayOrderFinishSound();
        if (MoveTarget == Target.GOTOBAR)
        {
            AnimationPlay("happy", false, 1.0f, false);
            if (cusNumber == 2 || cusNumber == 8)
            {
                Invoke("playCamera", 0.5f);
            }
        }
        else if (MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-happy", false, 1.0f, false);
            if (cusNumber == 2)
            {
                Invoke("playCamera", 0.5f);
            }
        }
        // Scheduled regardless of target, so a customer that is neither at the bar nor seated
        // still returns to a mood animation one second later.
        Invoke("CheckStateAnim", 1);
    }

    /// <summary>
    /// Reaction when the current order is complete. At the bar, the first completion schedules
    /// CheckOrderExtra and sets isCheckOrderExtra, and a later one schedules ReceiveFoodDone, both
    /// after 1.6 s. Seated customers go to StartAnimationEating after 1.6 s, which makes the same
    /// choice between extra order and finishing. Clip 2 of _audioClip plays in every case, so the
    /// array needs at least three clips.
    /// </summary>
    public void CusHappyDone()
    {
        AudioManage.instance.PlayOrderFinishSound();
        if (MoveTarget == Target.GOTOBAR)
        {
            AnimationPlay("happy", false, 1.0f, false);
            if (cusNumber == 2 || cusNumber == 8)
            {
                Invoke("playCamera", 0.5f);
            }
            if (!isCheckOrderExtra)
            {
                Invoke("CheckOrderExtra", 1.6f);
                isCheckOrderExtra = true;
            }
            else
            {
                Invoke("ReceiveFoodDone", 1.6f);
            }
        }
        else if (MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-happy", false, 1.0f, false);
            if (cusNumber == 2)
            {
                Invoke("playCamera", 0.5f);
            }
            Invoke("StartAnimationEating", 1.6f);
        }
        _audio.PlayOneShot(_audioClip[2]);
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it silently breaks the delayed camera sound.
    /// </summary>
    void playCamera()
    {
        AudioManage.instance.PlayCameraSound();
    }
    /// <summary>
    /// Sets Spine track 0 to the named animation with the given loop flag and time scale. The
    /// StateMove parameter hides the field of the same name, and only the parameter is read. Unless
    /// it is true, all four direction flags are cleared, so the next CheckDirection step replays
    /// the walk animation even without a change of direction. CheckDirection passes true to keep
    /// them.
    /// </summary>
    public void AnimationPlay(string AnimName, bool loop, float speed = 1f, bool StateMove = false)
    {
        ObjSkeleton.loop = loop;
        ObjSkeleton.state.SetAnimation(0, AnimName, loop).TimeScale = speed;

        if (!StateMove) { isLeft = isRight = isDown = isUp = false; }
    }


    /// <summary>
    /// Starts clip 0 looping through PlaySound, unless the source is missing or already playing.
    /// </summary>
    void PlaySoundWalk()
    {
        if (_audio != null && !_audio.isPlaying)
        {
            PlaySound(true, _audioClip[0]);
        }
    }

    /// <summary>
    /// Called on arrival at a slot: it marks the customer as ordering, stops the walk loop and
    /// plays one arrival clip. With exactly eight clips it plays index 7. With more it picks index
    /// 7 to 10, because the integer Random.Range excludes its upper bound, so that branch needs at
    /// least eleven clips. With fewer than eight clips no arrival sound plays.
    /// </summary>
    private void StopSoundWalk()
    {
        isOrder = true;
        if (_audio != null && _audio.isPlaying)
        {
            _audio.Stop();
        }

        if (_audioClip.Length > 7)
        {
            if (_audioClip.Length == 8)
            {
                _audio.PlayOneShot(_audioClip[7]);
            }
            else
            {
                _audio.PlayOneShot(_audioClip[UnityEngine.Random.Range(7, 11)]);
            }
        }
    }

    /// <summary>
    /// Advances indexPos. If a node remains, it reads that node as nextPos, fires node-triggered
    /// events, turns the character, updates sorting, and then makes the node currentPos. Past the
    /// end it only resets indexPos to -1, leaving currentPos on the last node, which is where the
    /// next route begins.
    /// </summary>
    private void CheckDirection()
    {
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];
            // Some nodes trigger scene events as the customer sets off toward them. Node 206 opens
            // the door for restaurant 2 and updates the top-bar count for restaurants 1 and 3, and
            // node 204 opens the door for restaurant 4.
            switch (GameSetting.IDRestaurant)
            {
                case 2:
                    if (nextPos == 206)
                    {
                        GamePlay.Instance.OpenDoor();
                    }
                    break;
                case 1:
                case 3:
                    if (nextPos == 206)
                    {
                        GameManage.Instance.SetCusnumTopbar();
                    }
                    break;
                case 4:
                    if (nextPos == 204)
                    {
                        GameManage.Instance.OpenDoor();
                    }
                    break;
            }
            // Facing comes from comparing node numbers, with 28 splitting the branches named in
            // the inline comments. Example: from 208 to 180, 180 is not above 208 and 180 + 28 =
            // 208 is not above 208, so down-left runs. From 208 to 236, 236 - 28 = 208 is not
            // below 208, so up-right runs. Each branch fires only if its flag is unset, so a
            // straight run keeps one walk animation; equal node numbers fall into the up-left
            // branch.
            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos && !isUp) //Up Right
                {
                    ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = true; isLeft = false; isRight = false; isDown = false;
                }
                else if (nextPos - 28 < currentPos && !isRight)  //Down Right
                {
                    ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = false; isLeft = false; isRight = true; isDown = false;
                }

            }
            else if (nextPos + 28 <= currentPos && !isDown)  //Down Left
            {
                ObjBG.eulerAngles = new Vector3(0, 0, 0);
                AnimationPlay("walk", true, 1.2f, true);
                isUp = false; isLeft = false; isRight = false; isDown = true;
            }
            else if (nextPos + 28 > currentPos && !isLeft) //Up Left
            {
                // Only up-left mirrors the background around Y; the other three branches reset it
                // to no rotation.
                ObjBG.eulerAngles = new Vector3(0, -180, 0);
                AnimationPlay("walk", true, 1.2f, true);
                isUp = false; isLeft = true; isRight = false; isDown = false;
            }
            // currentPos is updated only here, so the next comparison starts from the node this
            // step is heading to.
            currentPos = nextPos;

            // Sorting follows the node number. For restaurants 1 to 3, nodes above 196 use Default
            // order 2, nodes 147 to 195 use Player1 order 0, and nodes below 146 use Player4 order
            // 0; nodes 146 and 196 keep the previous layer. Restaurant 4 uses bands above 177, 147
            // to 177 and below 146, and only 146 keeps the previous layer.
            switch (GameSetting.IDRestaurant)
            {
                default:
                    break;
                case 1:
                case 2:
                case 3:
                    if (currentPos > 196)
                    {
                        SetLayerMeshRender("Default", 2);
                        isIndex2 = false;
                        isIndex1 = true;
                    }
                    else if (currentPos < 196 && currentPos > 146)
                    {
                        SetLayerMeshRender("Player1", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    else if (currentPos < 146)
                    {
                        SetLayerMeshRender("Player4", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    break;
                case 4:
                    if (currentPos > 177)
                    {
                        SetLayerMeshRender("Default", 2);
                        isIndex2 = false;
                        isIndex1 = true;
                    }
                    else if (currentPos < 178 && currentPos > 146)
                    {
                        SetLayerMeshRender("Player1", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    else if (currentPos < 146)
                    {
                        SetLayerMeshRender("Player4", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    break;
            }
        }
        else
        {
            // Route finished: -1 tells ActionMove to run the arrival handler and makes the next
            // route start at index 0.
            indexPos = -1;
        }
    }

    /// <summary>
    /// Puts the status canvas and the Spine mesh on the same sorting layer and order, so the bubble
    /// draws with its customer. When ObjMeshRenderer is unset it does nothing, and the canvas keeps
    /// its layer too.
    /// </summary>
    private void SetLayerMeshRender(string layerName, int orderIndex)
    {
        if (ObjMeshRenderer != null)
        {
            _ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName = layerName;
            _ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder = orderIndex;
        }
    }

    /// <summary>
    /// Arrival handler for restaurant 2 on the phone layout, keyed on the last node of the route
    /// just walked. START at node 149 chooses the next destination. TAKEACHAIR and GOTOBAR seat the
    /// customer at a chair or bar place and load the order. DONTSERVE at an exit node removes the
    /// customer.
    /// </summary>
    private void ActionRes1_Iphone(int _valueLastIndex)
    {
        switch (MoveTarget)
        {
            case Target.START:
                if (_valueLastIndex == 149)
                {
                    // Slots are tried in a fixed order: bar product 7, bar product 8, then chairs
                    // 0 to 3, and the first unlocked one is claimed. If CheckTimesInitCus is false
                    // and CUS_NUM is at most 3, or every slot is taken, the customer leaves along
                    // exit row 6 and CountPointNull is decremented.
                    if (!GamePlay.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();

                        GameSetting.CountPointNull--;
                    }
                    else if (!LstProduct[7].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        // IsLock is set right after MoveCustomer, which only starts a tween, so
                        // the slot is reserved before any other customer's arrival handler can
                        // run.
                        LstProduct[7].IsLock = true;
                    }
                    else if (!LstProduct[8].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[8].IsLock = true;
                    }
                    else if (!LstChair[0].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[0].IsLock = true;
                        // IndexLine is set when a chair is claimed, ahead of the arrival, and set
                        // again when the chair is reached.
                        IndexLine = 2;
                    }
                    else if (!LstChair[1].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[1].IsLock = true;
                        IndexLine = 3;
                    }
                    else if (!LstChair[2].IsLock)
                    {
                        CurrentIndexTouch = 2;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[2].IsLock = true;
                        IndexLine = 4;
                    }
                    else if (!LstChair[3].IsLock)
                    {
                        CurrentIndexTouch = 3;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[3].IsLock = true;
                        IndexLine = 5;
                    }
                    else
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                    }
                }
                break;
            case Target.TAKEACHAIR:

                if (_audio != null)
                {
                    _audio.Stop();
                }
                // The final node identifies the chair: 151 and 157 are chairs 0 and 2, while 155
                // and 161 are chairs 1 and 3, which also mirror the character. Other final nodes
                // leave _chairObj as it was.
                if (_valueLastIndex == 155 || _valueLastIndex == 161)
                {
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);

                    if (_valueLastIndex == 155)
                    {
                        _chairObj = LstChair[1];
                        // Reparenting first makes the anchored position below relative to the
                        // chair. StateMove records this so that DoneLest can reparent the customer
                        // back.
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90f);

                        transform.SetParent(_chairObj.transform);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 2;

                        IndexLine = 3;
                        // Player order 0 is the seated layer; CheckTargetAction copies it to the
                        // status canvas afterwards.
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 161)
                    {
                        _chairObj = LstChair[3];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90f);

                        transform.SetParent(_chairObj.transform);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 3;

                        IndexLine = 5;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                }
                else if (_valueLastIndex == 151)
                {
                    _chairObj = LstChair[0];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6, -90f);
                    _chairObj.ObjCustomerCurrent = this;
                    if (TutorialHC.Instance != null)
                    {
                        TutorialHC.Instance.SetStep(56);
                    }
                    idClick = 2;

                    IndexLine = 2;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }
                else if (_valueLastIndex == 157)
                {
                    _chairObj = LstChair[2];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6, -90f);

                    transform.SetParent(_chairObj.transform);
                    _chairObj.ObjCustomerCurrent = this;
                    idClick = 3;

                    IndexLine = 4;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }

                // Common tail for every chair: stop the walk sound, sit, copy the chair's TypePos,
                // mark it occupied through isNull, then show the order.
                StopSoundWalk();
                AnimationPlay("sitting-idle", false, 1.0f, false);

                _typePos = _chairObj.TypePos;
                _chairObj.isNull = true;

                LoaddingProduct();
                break;
            case Target.GOTOBAR:
                SetLayerMeshRender("Player4", 5);
                if (_audio != null)
                {
                    _audio.Stop();
                }
                // Node 92 is bar product 7, with IndexLine 0 and coin id 1. Any other final node
                // is treated as product 8, with IndexLine 1 and coin id 2, whose tip bubble is
                // also moved and given another sprite.
                if (_valueLastIndex == 92)
                {
                    LstProduct[7].ObjException.SetActive(true);
                    _productObj = LstProduct[7];
                    _productObj.ObjCustomerCurrent = this;

                    // Tutorial steps fire only for restaurant 2. With the first tutorial customer
                    // (CountCusTus 1), levels 1, 3, 12, 18 and 25 advance the step. Otherwise
                    // levels 1 and 3 hide GamePlay's tutorial object.
                    if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 2)
                    {
                        if (GamePlay.Instance.CountCusTus == 1)
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                TutorialHC.Instance.SetStep(3);
                            }
                            else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
                            {
                                TutorialHC.Instance.SetStep(52);
                            }
                            else if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(27);
                            }
                            else if (GameSetting.Num_Levels == 12)
                            {
                                TutorialHC.Instance.SetStep(27);
                            }
                        }
                        else
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                if (GamePlay.Instance)
                                {
                                    GamePlay.Instance.Tutorial.gameObject.SetActive(false);
                                }
                                Debug.LogError("Is running ");
                            }
                            else if (GameSetting.Num_Levels == 3)
                            {
                                if (GamePlay.Instance)
                                {
                                    GamePlay.Instance.Tutorial.gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                    // The product's click target is hidden and the product marked occupied while
                    // this customer stands at it.
                    _productObj.CheckClick.SetActive(false);
                    _productObj.isNull = true;
                    idClick = 1;
                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                    IndexLine = 0;
                    StateMove = false;
                }
                else
                {
                    // The second bar place snaps x to -222 and keeps the walk's y.
                    RtfCustomer.anchoredPosition = new Vector2(-222, RtfCustomer.anchoredPosition.y);

                    LstProduct[8].ObjException.SetActive(true);
                    _productObj = LstProduct[8];
                    _productObj.ObjCustomerCurrent = this;
                    _productObj.isNull = true;

                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                    ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
                    ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite>("Order/tratienR");
                    idClick = 1;
                    IndexLine = 1;
                    StateMove = false;
                }
                StopSoundWalk();
                // Unlike the seated idle, the bar idle loops straight away; LoaddingProduct also
                // replays sitting-idle looping for chairs.
                AnimationPlay("idle", true, 1.0f, false);
                _typePos = _productObj.TypePos;
                StatusPopup.SetActive(true);
                LoaddingProduct();
                break;
            case Target.DONTSERVE:
                // Exit route finished. When the last node is 202 or 111, the hunger flag passes to
                // GameSetting, the customer is removed from LstCustomerCreate and then
                // deactivated, which also cancels its tween through OnDisable.
                int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                if (valueDonServe == 202 || valueDonServe == 111)
                {
                    if (isHungry)
                    {
                        GameSetting.isHungry = true;
                    }

                    if (GameSetting.LstCustomerCreate.Contains(this))
                    {
                        GameSetting.LstCustomerCreate.Remove(this);
                    }
                    gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// iPad twin of ActionRes1_Iphone for restaurant 2. The START slot order is the same, but the
    /// chair nodes are 152, 155, 157 and 159, the first bar node is 64, and seats sit 100 units
    /// down instead of 90. Chair customers get idClick 5 or 6 and coin id 2, bar customers get
    /// idClick 2, and exits end at 202 or 80.
    /// </summary>
    private void ActionRes1_Ipad(int _valueLastIndex)
    {
        switch (MoveTarget)
        {
            case Target.START:
                if (_valueLastIndex == 149)
                {
                    // Same rule as the phone layout: leave at once along exit row 6 when
                    // CheckTimesInitCus is false and CUS_NUM is at most 3.
                    if (!GamePlay.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();

                        GameSetting.CountPointNull--;
                    }
                    else if (!LstProduct[7].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[7].IsLock = true;
                    }
                    else if (!LstProduct[8].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[8].IsLock = true;
                    }
                    else if (!LstChair[0].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[0].IsLock = true;
                        IndexLine = 2;
                    }
                    else if (!LstChair[1].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[1].IsLock = true;
                        IndexLine = 3;
                    }
                    else if (!LstChair[2].IsLock)
                    {
                        CurrentIndexTouch = 2;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[2].IsLock = true;
                        IndexLine = 4;
                    }
                    else if (!LstChair[3].IsLock)
                    {
                        CurrentIndexTouch = 3;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[3].IsLock = true;
                        IndexLine = 5;
                    }
                    else
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                    }
                }
                break;
            case Target.TAKEACHAIR:
                // Chairs 1 and 3, at nodes 155 and 159, face the other way. All four chairs set
                // coin id 2.
                if (_valueLastIndex == 155 || _valueLastIndex == 159)
                {
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);

                    if (_valueLastIndex == 155)
                    {
                        _chairObj = LstChair[1];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 5;

                        IndexLine = 3;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;

                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                    }
                    else if (_valueLastIndex == 159)
                    {
                        _chairObj = LstChair[3];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 6;

                        IndexLine = 5;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                    }
                }
                else if (_valueLastIndex == 152)
                {
                    _chairObj = LstChair[0];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6, -100);
                    _chairObj.ObjCustomerCurrent = this;
                    if (TutorialHC.Instance != null)
                    {
                        TutorialHC.Instance.SetStep(56);
                    }
                    idClick = 5;

                    IndexLine = 2;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                }
                else if (_valueLastIndex == 157)
                {
                    _chairObj = LstChair[2];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6, -100);
                    _chairObj.ObjCustomerCurrent = this;
                    idClick = 6;

                    IndexLine = 4;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                }

                StopSoundWalk();
                AnimationPlay("sitting-idle", false, 1.0f, false);

                _typePos = _chairObj.TypePos;
                _chairObj.isNull = true;

                LoaddingProduct();
                break;
            case Target.GOTOBAR:
                SetLayerMeshRender("Player4", 5);
                if (_audio != null)
                {
                    _audio.Stop();
                }
                // Bar arrival also snaps x, to -409 for product 7 at node 64 and to -210 for
                // product 8; y is kept from the walk.
                if (_valueLastIndex == 64)
                {
                    RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                    LstProduct[7].ObjException.SetActive(true);
                    _productObj = LstProduct[7];
                    _productObj.ObjCustomerCurrent = this;

                    // Same tutorial gating as the phone layout, except that level 12 advances to
                    // step 59.
                    if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 2)
                    {
                        if (GamePlay.Instance.CountCusTus == 1)
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                TutorialHC.Instance.SetStep(3);
                            }
                            else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
                            {
                                TutorialHC.Instance.SetStep(52);
                            }
                            else if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(27);
                            }
                            else if (GameSetting.Num_Levels == 12)
                            {
                                TutorialHC.Instance.SetStep(59);
                            }

                        }
                        else
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                if (GamePlay.Instance)
                                {
                                    GamePlay.Instance.Tutorial.gameObject.SetActive(false);
                                }
                                Debug.LogError("is Running 2");
                            }
                            else if (GameSetting.Num_Levels == 3)
                            {
                                if (GamePlay.Instance)
                                {
                                    GamePlay.Instance.Tutorial.gameObject.SetActive(false);
                                }
                            }
                        }
                    }

                    _productObj.isNull = true;
                    idClick = 2;
                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                    IndexLine = 0;
                    StateMove = false;
                }
                else
                {
                    RtfCustomer.anchoredPosition = new Vector2(-210, RtfCustomer.anchoredPosition.y);
                    LstProduct[8].ObjException.SetActive(true);
                    _productObj = LstProduct[8];
                    _productObj.ObjCustomerCurrent = this;
                    _productObj.isNull = true;

                    ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                    ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
                    ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite>("Order/tratienR");

                    idClick = 2;
                    IndexLine = 1;
                    StateMove = false;
                }
                StopSoundWalk();
                AnimationPlay("idle", true, 1.0f, false);
                _typePos = _productObj.TypePos;
                StatusPopup.SetActive(true);
                LoaddingProduct();
                break;
            case Target.DONTSERVE:
                int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                // The iPad exit routes end at node 202 or 80; any other last node leaves the
                // customer active where it stopped.
                if (valueDonServe == 202 || valueDonServe == 80)
                {
                    if (isHungry)
                    {
                        GameSetting.isHungry = true;
                    }

                    if (GameSetting.LstCustomerCreate.Contains(this))
                    {
                        GameSetting.LstCustomerCreate.Remove(this);
                    }
                    gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Restaurant 2 arrival dispatcher. It reads the route's last node and runs the iPad or phone
    /// handler, then copies the mesh sorting to the status canvas so the bubble matches the layer
    /// the handler chose. If the handler started a new walk, the copy reflects the layer set by
    /// that walk's first step.
    /// </summary>
    private void CheckTargetAction()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            ActionRes1_Ipad(_valueLastIndex);
        }
        else
        {
            ActionRes1_Iphone(_valueLastIndex);
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Arrival handler for restaurant 4, built like the restaurant 2 one but on
    /// GameManage.LstItemClick. Items 9 and 10 are the bar places, with IndexLine 0 and 1 set when
    /// claimed, and items 15 to 18 are the chairs, with IndexLine 2 to 5. Seated and bar customers
    /// store the item's TypePos in _typeMovePos. Exits end at 193 or 81 on the iPad and at 193 or
    /// 109 on the phone.
    /// </summary>
    private void CheckTargetActionSteakhouse()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 149)
                    {
                        // Leave straight from the entrance along row 6 when no more customers
                        // should be seated; otherwise claim the first unlocked item in the order
                        // 9, 10, then 15 to 18.
                        if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();

                            GameSetting.CountPointNull--;
                        }
                        else
                        {
                            if (!LstItemClick[9].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[9].IsLock = true;
                                IndexLine = 0;
                            }
                            else if (!LstItemClick[10].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[10].IsLock = true;
                                IndexLine = 1;
                            }

                            else if (!LstItemClick[15].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[15].IsLock = true;
                                IndexLine = 2;
                            }
                            else if (!LstItemClick[16].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[16].IsLock = true;
                                IndexLine = 3;
                            }
                            else if (!LstItemClick[17].IsLock)
                            {
                                CurrentIndexTouch = 2;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[17].IsLock = true;
                                IndexLine = 4;
                            }
                            else if (!LstItemClick[18].IsLock)
                            {
                                CurrentIndexTouch = 3;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[18].IsLock = true;
                                IndexLine = 5;
                            }
                            else
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();
                                GameSetting.CountPointNull--;
                            }

                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // iPad chair nodes: 151 and 156 sit unmirrored in items 15 and 17, while 154
                    // and 159 sit mirrored in items 16 and 18. idClick is 7 for items 15 and 16
                    // and 6 for items 17 and 18.
                    if (_valueLastIndex == 154 || _valueLastIndex == 159)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 154)
                        {
                            _itemClick = LstItemClick[16];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 7;

                            IndexLine = 3;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 159)
                        {
                            _itemClick = LstItemClick[18];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 6;

                            IndexLine = 5;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[15];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5, -100);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 7;

                        IndexLine = 2;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 156)
                    {
                        _itemClick = LstItemClick[17];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5, -100);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 6;

                        IndexLine = 4;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    // Unlike restaurant 2, the seat is not marked with isNull here; only its
                    // TypePos is copied.
                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // Bar: node 64 is item 9 and keeps the walk's y. Any other last node is item
                    // 10, placed at (-210, -252).
                    if (_valueLastIndex == 64)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[9];
                        _itemClick.ObjCustomerCurrent = this;

                        // When TutorialHC exists and this is restaurant 4, levels 1, 3 and 7 go to
                        // tutorial step 2 and levels 2, 4 and 8 go to step 9.
                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 4)
                        {
                            if (GameSetting.Num_Levels == 1 || GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 7)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 2 || GameSetting.Num_Levels == 4 || GameSetting.Num_Levels == 8)
                            {
                                TutorialHC.Instance.SetStep(9);
                            }

                        }

                        idClick = 1;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;
                    }
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-210, -252);
                        _itemClick = LstItemClick[10];
                        _itemClick.ObjCustomerCurrent = this;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                    // iPad exit routes end at node 193 or 81.
                    if (valueDonServe == 193 || valueDonServe == 81)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 149)
                    {
                        if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();

                            GameSetting.CountPointNull--;
                        }
                        else
                        {
                            if (!LstItemClick[9].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[9].IsLock = true;
                                IndexLine = 0;
                            }
                            else if (!LstItemClick[10].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[10].IsLock = true;
                                IndexLine = 1;
                            }

                            else if (!LstItemClick[15].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[15].IsLock = true;
                                IndexLine = 2;
                            }
                            else if (!LstItemClick[16].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[16].IsLock = true;
                                IndexLine = 3;
                            }
                            else if (!LstItemClick[17].IsLock)
                            {
                                CurrentIndexTouch = 2;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[17].IsLock = true;
                                IndexLine = 4;
                            }
                            else if (!LstItemClick[18].IsLock)
                            {
                                CurrentIndexTouch = 3;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[18].IsLock = true;
                                IndexLine = 5;
                            }
                            else
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();
                                GameSetting.CountPointNull--;
                            }

                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // Phone chair nodes: 151 is item 15, 155 is item 16 (mirrored), 158 is item 17
                    // and 161 is item 18 (mirrored). All sit 90 units down.
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[16];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 7;

                            IndexLine = 3;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[18];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 6;

                            IndexLine = 5;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[15];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5, -90);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 7;

                        IndexLine = 2;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 158)
                    {
                        _itemClick = LstItemClick[17];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5, -90);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 6;

                        IndexLine = 4;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // Phone bar: node 91 is item 9 at (-536, -210), and any other last node is
                    // item 10 at (-335, -210).
                    if (_valueLastIndex == 91)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-536, -210);
                        _itemClick = LstItemClick[9];
                        _itemClick.ObjCustomerCurrent = this;

                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 4)
                        {
                            if (GameSetting.Num_Levels == 1 || GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 7)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 2 || GameSetting.Num_Levels == 4 || GameSetting.Num_Levels == 8)
                            {
                                TutorialHC.Instance.SetStep(9);
                            }

                        }

                        idClick = 1;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;
                    }
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-335, -210);
                        _itemClick = LstItemClick[10];
                        _itemClick.ObjCustomerCurrent = this;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                    // Phone exit routes end at node 193 or 109.
                    if (valueDonServe == 193 || valueDonServe == 109)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }


    /// <summary>
    /// Makes the status object visible and sets the order popup's visibility from activeStatus.
    /// </summary>
    void SetChangeBubble(bool activeStatus, bool activeImgproduct)
    {
        StatusObj.gameObject.SetActive(true);
        StatusPopup.SetActive(activeStatus);
    }

    //---Food Seafood
    private void CheckTargetActionSeafood()
    {
        // Arrival handler for restaurant 3. The START decision happens at node 148, the bar places
        // are LstItemClick 16 and 17, and the chairs are 20 to 23 with IndexLine 2 to 5. Bar
        // IndexLine is set only on arrival, 0 at the first bar node and 1 otherwise. Bar customers
        // have their status bubble moved to (0, 267). Exits end at 198 or 109 on both layouts.
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];

        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 148)
                    {
                        if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();

                            GameSetting.CountPointNull--;
                        }
                        else
                        {
                            // Claim order is 16, 17, then 20 to 23. A fully booked restaurant
                            // sends the customer out along row 6.
                            if (!LstItemClick[16].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[16].IsLock = true;
                            }
                            else if (!LstItemClick[17].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[17].IsLock = true;
                            }

                            else if (!LstItemClick[20].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[20].IsLock = true;
                                IndexLine = 2;
                            }
                            else if (!LstItemClick[21].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[21].IsLock = true;
                                IndexLine = 3;
                            }
                            else if (!LstItemClick[22].IsLock)
                            {
                                CurrentIndexTouch = 2;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[22].IsLock = true;
                                IndexLine = 4;
                            }
                            else if (!LstItemClick[23].IsLock)
                            {
                                CurrentIndexTouch = 3;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[23].IsLock = true;
                                IndexLine = 5;
                            }
                            else
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();
                                GameSetting.CountPointNull--;
                            }

                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    // Sorting is set to Player 0 before the seat is chosen, so it applies even
                    // when the last node matches no chair.
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // iPad chairs: 151 is item 20 and 155 is item 21 (mirrored), both with idClick
                    // 4; 156 is item 22 and 159 is item 23 (mirrored), both with idClick 5.
                    if (_valueLastIndex == 155 || _valueLastIndex == 159)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[21];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;

                            IndexLine = 3;

                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 159)
                        {
                            _itemClick = LstItemClick[23];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 5;

                            IndexLine = 5;

                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[20];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;

                        IndexLine = 2;

                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 156)
                    {
                        _itemClick = LstItemClick[22];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 5;

                        IndexLine = 4;

                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // iPad bar: node 92 is item 16 at (-409, -200), with tutorial step 2 or 8 by
                    // level. Any other last node is item 17 at (-210, -200), which leaves the
                    // ClickCoin id as it was.
                    if (_valueLastIndex == 92)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, -200);
                        _itemClick = LstItemClick[16];
                        _itemClick.ObjCustomerCurrent = this;

                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                        {
                            if (GameSetting.Num_Levels == 1 || GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 7)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 2 || GameSetting.Num_Levels == 4 || GameSetting.Num_Levels == 8)
                            {
                                TutorialHC.Instance.SetStep(8);
                            }

                        }

                        idClick = 1;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;
                    }
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-210, -200);
                        _itemClick = LstItemClick[17];
                        _itemClick.ObjCustomerCurrent = this;

                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);

                    // Bar customers get their bubble raised to (0, 267); seated ones are placed by
                    // LoaddingProduct at (0, 240).
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);
                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                    if (valueDonServe == 198 || valueDonServe == 109)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 148)
                    {
                        if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();

                            GameSetting.CountPointNull--;
                        }
                        else
                        {
                            if (!LstItemClick[16].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[16].IsLock = true;
                            }
                            else if (!LstItemClick[17].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.GOTOBAR;
                                MoveCustomer();
                                LstItemClick[17].IsLock = true;
                            }

                            else if (!LstItemClick[20].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[20].IsLock = true;
                                IndexLine = 2;
                            }
                            else if (!LstItemClick[21].IsLock)
                            {
                                CurrentIndexTouch = 1;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[21].IsLock = true;
                                IndexLine = 3;
                            }
                            else if (!LstItemClick[22].IsLock)
                            {
                                CurrentIndexTouch = 2;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[22].IsLock = true;
                                IndexLine = 4;
                            }
                            else if (!LstItemClick[23].IsLock)
                            {
                                CurrentIndexTouch = 3;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[23].IsLock = true;
                                IndexLine = 5;
                            }
                            else
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();
                                GameSetting.CountPointNull--;
                            }

                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // Phone chairs: 151 is item 20, 155 is item 21 (mirrored), 157 is item 22 and
                    // 161 is item 23 (mirrored), all 90 units down.
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[21];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;

                            IndexLine = 3;

                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[23];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 5;

                            IndexLine = 5; SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[20];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;

                        IndexLine = 2;

                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[22];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 5;

                        IndexLine = 4;

                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // Phone bar: node 91 is item 16 at (-534, -200), and any other last node is
                    // item 17 at (-335, -200).
                    if (_valueLastIndex == 91)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-534, -200);
                        _itemClick = LstItemClick[16];
                        _itemClick.ObjCustomerCurrent = this;

                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 3)
                        {
                            if (GameSetting.Num_Levels == 1 || GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 7)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 2 || GameSetting.Num_Levels == 4 || GameSetting.Num_Levels == 8)
                            {
                                TutorialHC.Instance.SetStep(8);
                            }

                        }

                        idClick = 1;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;
                    }
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-335, -200);
                        _itemClick = LstItemClick[17];
                        _itemClick.ObjCustomerCurrent = this;

                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);

                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);
                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    int valueDonServe = LstPositionMove[LstPositionMove.Length - 1];
                    // Both layouts share the exit nodes 198 and 109 for restaurant 3.
                    if (valueDonServe == 198 || valueDonServe == 109)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Restaurant 3 route lookup over the IPADS and S prefixed tables. NextPosSeafood must read
    /// exactly the same tables for the step positions to match LstPositionMove.
    /// </summary>
    private void GenerateListPositionSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPADS_LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.S_LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.SLstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.SLstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
    }

    /// <summary>
    /// Restaurant 3 step position: the map position of LstPositionMove[indexPos], or (0, 0) for a
    /// target with no table.
    /// </summary>
    private Vector2 NextPosSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.IPADS_LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.S_LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.SLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.SLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
            }
        }

        return new Vector2(0.0f, 0.0f);
    }

    //----------BBQ
    private Vector2 NextPosBBQ()
    {
        // Restaurant 1 step position from the BBQ tables. It must stay in step with
        // GenerateListPositionBBQ, and falls back to (0, 0) for an unlisted target.
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.BBQIPAD_LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.BBQ_LstPositionStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.BBQ_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.BBQ_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.BBQ_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
            }
        }
        return new Vector2(0.0f, 0.0f);
    }

    /// <summary>
    /// Restaurant 1 route lookup over the BBQIPAD and BBQ tables, filling LstPositionMove for the
    /// current MoveTarget and CurrentIndexTouch.
    /// </summary>
    private void GenerateListPositionBBQ()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.BBQIPAD_LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.BBQIPAD_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.BBQIPAD_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.BBQIPAD_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.BBQ_LstPositionStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.BBQ_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.BBQ_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.BBQ_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
    }


    /// <summary>
    /// Arrival handler for restaurant 1 on GameManage.LstItemClick: items 0 and 1 are the bar and
    /// items 2 to 5 are the chairs. It logs the last node and the target on every call. Exits end
    /// only at node 111 on both layouts.
    /// </summary>
    private void CheckTargetActionBBQ()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];

        if (GameSetting.isSceneIPAD)
        {
            Debug.LogError("CustomerObj -- valueLastIndex " + _valueLastIndex);
            Debug.LogError("CustomerObj -- MoveTarget " + MoveTarget);

            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 149)
                    {
                        // Tutorial shortcut for level 1: the second tutorial customer goes
                        // straight to chair item 2. If that item is already locked, the customer
                        // stays where it stopped, because the method returns without trying
                        // another slot and skips the sorting copy at the end.
                        if (GameSetting.Num_Levels == 1 && GameSetting.IDRestaurant == 1 && TutorialHC.Instance != null && GameManage.Instance.CountCusTus == 2)
                        {

                            if (!LstItemClick[2].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[2].IsLock = true;
                            }
                            return;
                        }
                        else
                        {
                            if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();

                                GameSetting.CountPointNull--;
                            }
                            else
                            {
                                // Normal claim order: bar items 0 and 1, then chairs 2 to 5. Row 6
                                // is the exit when every item is locked.
                                if (!LstItemClick[0].IsLock)
                                {
                                    CurrentIndexTouch = 0;
                                    MoveTarget = Target.GOTOBAR;
                                    MoveCustomer();
                                    LstItemClick[0].IsLock = true;
                                }
                                else if (!LstItemClick[1].IsLock)
                                {
                                    CurrentIndexTouch = 1;
                                    MoveTarget = Target.GOTOBAR;
                                    MoveCustomer();
                                    LstItemClick[1].IsLock = true;
                                }

                                else if (!LstItemClick[2].IsLock)
                                {
                                    CurrentIndexTouch = 0;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[2].IsLock = true;
                                    IndexLine = 2;
                                }
                                else if (!LstItemClick[3].IsLock)
                                {
                                    CurrentIndexTouch = 1;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[3].IsLock = true;
                                    IndexLine = 3;
                                }
                                else if (!LstItemClick[4].IsLock)
                                {
                                    CurrentIndexTouch = 2;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[4].IsLock = true;
                                    IndexLine = 4;
                                }
                                else if (!LstItemClick[5].IsLock)
                                {
                                    CurrentIndexTouch = 3;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[5].IsLock = true;
                                    IndexLine = 5;
                                }
                                else
                                {
                                    CurrentIndexTouch = 6;
                                    MoveTarget = Target.DONTSERVE;
                                    MoveCustomer();
                                    GameSetting.CountPointNull--;
                                }

                            }
                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null)
                    {
                        _audio.Stop();
                    }
                    // iPad chairs: 151 is item 2 and 155 is item 3 (mirrored), both with idClick
                    // 2; 157 is item 4 and 161 is item 5 (mirrored), both with idClick 3.
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[3];

                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 2;

                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[5];

                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -100);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 3;

                            IndexLine = 5;
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[2];

                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);

                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;

                        IndexLine = 2;
                        StateMove = true;

                        // Reaching chair item 2 at node 151 also advances the tutorial to step 56
                        // when TutorialHC exists.
                        if (TutorialHC.Instance != null)
                        {
                            TutorialHC.Instance.SetStep(56);
                        }
                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[4];

                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -100);

                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 3;

                        IndexLine = 4;
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    // iPad bar: node 64 is item 0, snapped to x = -409 with coin id 1. Any other
                    // last node is item 1 at x = -210. y is kept from the walk in both cases.
                    if (_valueLastIndex == 64)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[0];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;


                        // For restaurant 1, the first tutorial customer advances the step on
                        // levels 1, 3, 6, 11, 13 and 14, and a later customer does so on levels 1
                        // and 3.
                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 1)
                        {
                            Debug.LogError(" GameManage.Instance.CountCusTus = " + GameManage.Instance.CountCusTus);
                            Debug.LogError(" GameSetting.Num_Levels = " + GameSetting.Num_Levels);
                            if (GameManage.Instance.CountCusTus == 1)
                            {
                                if (GameSetting.Num_Levels == 1)
                                {
                                    TutorialHC.Instance.SetStep(2);
                                }
                                else if (GameSetting.Num_Levels == 6 || GameSetting.Num_Levels == 11)
                                {
                                    TutorialHC.Instance.SetStep(52);

                                }
                                else if (GameSetting.Num_Levels == 3)
                                {
                                    TutorialHC.Instance.SetStep(15);
                                }

                                else if (GameSetting.Num_Levels == 13)
                                {
                                    TutorialHC.Instance.SetStep(27);
                                }
                                else if (GameSetting.Num_Levels == 14)
                                {
                                    TutorialHC.Instance.SetStep(44);
                                }

                            }
                            else
                            {
                                if (GameSetting.Num_Levels == 1)
                                {
                                    TutorialHC.Instance.SetStep(9);
                                }
                                else if (GameSetting.Num_Levels == 3)
                                {
                                    TutorialHC.Instance.SetStep(59);
                                }
                            }

                        }
                    }
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-210, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[1];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;

                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);

                    // Bar customers get their bubble raised to (0, 267) before the order is drawn.
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);

                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    if (LstPositionMove[LstPositionMove.Length - 1] == 111)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }
        else
        {
            Debug.LogError("CustomerObj -- valueLastIndex " + _valueLastIndex);
            Debug.LogError("CustomerObj -- MoveTarget " + MoveTarget);
            switch (MoveTarget)
            {
                case Target.START:
                    if (_valueLastIndex == 149)
                    {
                        if (GameSetting.Num_Levels == 1 && GameSetting.IDRestaurant == 1 && TutorialHC.Instance != null && GameManage.Instance.CountCusTus == 2)
                        {

                            if (!LstItemClick[2].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstItemClick[2].IsLock = true;
                            }
                            return;
                        }
                        else
                        {
                            if (!GameManage.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                            {
                                CurrentIndexTouch = 6;
                                MoveTarget = Target.DONTSERVE;
                                MoveCustomer();

                                GameSetting.CountPointNull--;
                            }
                            else
                            {
                                if (!LstItemClick[0].IsLock)
                                {
                                    CurrentIndexTouch = 0;
                                    MoveTarget = Target.GOTOBAR;
                                    MoveCustomer();
                                    LstItemClick[0].IsLock = true;
                                }
                                else if (!LstItemClick[1].IsLock)
                                {
                                    CurrentIndexTouch = 1;
                                    MoveTarget = Target.GOTOBAR;
                                    MoveCustomer();
                                    LstItemClick[1].IsLock = true;
                                }

                                else if (!LstItemClick[2].IsLock)
                                {
                                    CurrentIndexTouch = 0;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[2].IsLock = true;
                                    IndexLine = 2;
                                }
                                else if (!LstItemClick[3].IsLock)
                                {
                                    CurrentIndexTouch = 1;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[3].IsLock = true;
                                    IndexLine = 3;
                                }
                                else if (!LstItemClick[4].IsLock)
                                {
                                    CurrentIndexTouch = 2;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[4].IsLock = true;
                                    IndexLine = 4;
                                }
                                else if (!LstItemClick[5].IsLock)
                                {
                                    CurrentIndexTouch = 3;
                                    MoveTarget = Target.TAKEACHAIR;
                                    MoveCustomer();
                                    LstItemClick[5].IsLock = true;
                                    IndexLine = 5;
                                }
                                else
                                {
                                    CurrentIndexTouch = 6;
                                    MoveTarget = Target.DONTSERVE;
                                    MoveCustomer();
                                    GameSetting.CountPointNull--;
                                }

                            }
                        }
                    }
                    break;
                case Target.TAKEACHAIR:
                    SetLayerMeshRender("Player", 0);
                    // Phone chairs use the same nodes as the iPad layout, but sit 90 units down
                    // and use idClick 3 and 4.
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);

                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[3];

                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 3;

                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[5];

                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5, -90);

                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;

                            IndexLine = 5;
                            StateMove = true;
                        }
                    }
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[2];

                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90);

                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 3;

                        IndexLine = 2;
                        StateMove = true;

                        if (TutorialHC.Instance != null)
                        {
                            TutorialHC.Instance.SetStep(56);
                        }
                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[4];

                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5, -90);

                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;

                        IndexLine = 4;
                        StateMove = true;
                    }

                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1.0f, false);

                    _typeMovePos = _itemClick.TypePos;

                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    SetLayerMeshRender("Player4", 5);
                    // Phone bar: node 91 is item 0 and anything else is item 1. The position is
                    // not snapped, and idClick is 2 for both places.
                    if (_valueLastIndex == 91)
                    {
                        _itemClick = LstItemClick[0];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;
                        ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;

                        IndexLine = 0;
                        StateMove = false;


                        if (TutorialHC.Instance != null && GameSetting.IDRestaurant == 1)
                        {
                            Debug.LogError(" GameManage.Instance.CountCusTus = " + GameManage.Instance.CountCusTus);
                            Debug.LogError(" GameSetting.Num_Levels = " + GameSetting.Num_Levels);
                            if (GameManage.Instance.CountCusTus == 1)
                            {
                                if (GameSetting.Num_Levels == 1)
                                {
                                    TutorialHC.Instance.SetStep(2);
                                }
                                else if (GameSetting.Num_Levels == 6 || GameSetting.Num_Levels == 11)
                                {
                                    TutorialHC.Instance.SetStep(52);

                                }
                                else if (GameSetting.Num_Levels == 3)
                                {
                                    TutorialHC.Instance.SetStep(15);
                                }

                                else if (GameSetting.Num_Levels == 13)
                                {
                                    TutorialHC.Instance.SetStep(27);
                                }
                                else if (GameSetting.Num_Levels == 14)
                                {
                                    TutorialHC.Instance.SetStep(44);
                                }

                            }
                            else
                            {
                                if (GameSetting.Num_Levels == 1)
                                {
                                    TutorialHC.Instance.SetStep(9);
                                }
                                else if (GameSetting.Num_Levels == 3)
                                {
                                    TutorialHC.Instance.SetStep(59);
                                }
                            }

                        }
                    }
                    else
                    {
                        _itemClick = LstItemClick[1];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;

                        IndexLine = 1;
                        StateMove = false;
                    }
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1.0f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);

                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);

                    LoaddingProduct();
                    break;
                case Target.DONTSERVE:
                    // Restaurant 1 only removes a customer whose exit route ends at node 111.
                    if (LstPositionMove[LstPositionMove.Length - 1] == 111)
                    {
                        if (isHungry)
                        {
                            GameSetting.isHungry = true;
                        }

                        if (GameSetting.LstCustomerCreate.Contains(this))
                        {
                            GameSetting.LstCustomerCreate.Remove(this);
                        }
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    //------------------Steakhouse
    private void GenerateListPositionSteakhouse()
    {
        // Restaurant 4 route lookup over the CusToStart, Cus0ToBar, Cus0ToChair and SH exit
        // tables, with IPAD_ prefixed versions for the iPad scene.
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPAD_LstCusToStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.IPAD_LstCus0ToBar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPAD_LstCus0ToChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.LstCusToStart[CurrentIndexTouch];
                    break;
                case Target.GOTOBAR:
                    LstPositionMove = Common.LstCus0ToBar[CurrentIndexTouch];
                    break;
                case Target.TAKEACHAIR:
                    LstPositionMove = Common.LstCus0ToChair[CurrentIndexTouch];
                    break;
                case Target.DONTSERVE:
                    LstPositionMove = Common.SHLstTypeCusTakeExit[CurrentIndexTouch];
                    break;
            }
        }
    }

    /// <summary>
    /// Restaurant 4 step position from the same tables GenerateListPositionSteakhouse reads,
    /// falling back to (0, 0) for an unlisted target.
    /// </summary>
    private Vector2 NextPosSteakhouse()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstCusToStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstCus0ToBar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.IPAD_LstCus0ToChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Map.Instance.LstNodePostion[Common.LstCusToStart[CurrentIndexTouch][indexPos]];
                case Target.GOTOBAR:
                    return Map.Instance.LstNodePostion[Common.LstCus0ToBar[CurrentIndexTouch][indexPos]];
                case Target.TAKEACHAIR:
                    return Map.Instance.LstNodePostion[Common.LstCus0ToChair[CurrentIndexTouch][indexPos]];
                case Target.DONTSERVE:
                    return Map.Instance.LstNodePostion[Common.SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];
            }
        }
        return new Vector2(0.0f, 0.0f);
    }

    /// <summary>
    /// Loads the order on arrival and fills the bubble. LoadInfoOrder refreshes the dish ids and
    /// appends the first order to the lists. Seated customers get the bubble at (0, 240) and a
    /// looping sitting idle. With two first-order dishes, CheckMaxFood2 shows both and OrderNum
    /// appears when an extra dish is also defined; with only ID_Food1, CheckMaxFood1 shows one.
    /// Example: ids 3, 5, 0 and 8 show dishes 3 and 5 plus the OrderNum marker.
    /// </summary>
    void LoaddingProduct()
    {
        LoadInfoOrder(GameSetting.Num_Levels, ID_Cus);
        StatusPopup.SetActive(true);

        if (MoveTarget == Target.TAKEACHAIR)
        {
            StatusObj.transform.localPosition = new Vector2(0, 240);
            AnimationPlay("sitting-idle", true, 1.0f, false);
        }

        if (ID_Food1 != 0 && ID_Food2 != 0)
        {
            if (ID_Food3 != 0 || ID_FastFood != 0)
            {
                StatusObj.OrderNum.SetActive(true);
            }
            StatusObj.CheckMaxFood2(ID_Food1, ID_Food2);
        }
        else if (ID_Food1 != 0)
        {
            StatusObj.CheckMaxFood1(ID_Food1);
        }
    }


    /// <summary>
    /// Runs 0.4 s after a serve to retire the served dish. With one dish it hides disk 1 and marks
    /// done order 0. With two, it takes the first slot in LstIDFoodTemp equal to id. For
    /// restaurants 1, 3 and 4 it destroys that slot's first food child. It then hides the matching
    /// disk, marks done order slot + 1 and sets the slot to -1 so that the same id next matches the
    /// other slot. Example: [4, 4] served 4 twice becomes [-1, 4], then [-1, -1].
    /// </summary>
    private IEnumerator PlessWaitServeProductDone(int id)
    {
        yield return new WaitForSeconds(0.4f);
        switch (randomType)
        {
            case 1:
                StatusObj._disk1.gameObject.SetActive(false);
                StatusObj.ActiveDoneOrder(0);
                break;
            case 2:
                for (int i = 0; i < LstIDFoodTemp.Count; i++)
                {
                    if (id == LstIDFoodTemp[i])
                    {
                        if (GameSetting.IDRestaurant == 1 || GameSetting.IDRestaurant == 3 || GameSetting.IDRestaurant == 4)
                        {
                            if (i == 0)
                            {
                                if (StatusObj.LstFood1.childCount > 0)
                                {
                                    Destroy(StatusObj.LstFood1.GetChild(0).gameObject);
                                }
                            }
                            else if (i == 1)
                            {
                                if (StatusObj.LstFood2.childCount > 0)
                                {
                                    Destroy(StatusObj.LstFood2.GetChild(0).gameObject);
                                }
                            }
                        }
                        if (i == 0)
                        {
                            StatusObj._disk1.gameObject.SetActive(false);
                        }
                        else if (i == 1)
                        {
                            StatusObj._disk2.gameObject.SetActive(false);
                        }
                        StatusObj.ActiveDoneOrder(i + 1);
                        LstIDFoodTemp[i] = -1;
                        break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Only level types 4, 14, 16, 17 and 18 get the effect. A Dishes prefab from Resources is
    /// created under the object named Canvas, moved to pos in world space and given unit scale.
    /// </summary>
    void ShowDishEffect(Vector3 pos)
    {
        switch (GameSetting.Type_Level)
        {
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                GameObject go = Instantiate(Resources.Load("Prefab/Dishes") as GameObject, GameObject.Find("Canvas").transform);
                go.transform.position = pos;
                go.transform.localScale = Vector3.one;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Hides the heart on the status timer and asks ManageLike to play its effect for this
    /// customer's slot IndexLine.
    /// </summary>
    public void ShowLikeEffect()
    {
        StatusObj.TimeLest._heart.gameObject.SetActive(false);
        ManageLike.Instance.ShowLikeEffect(IndexLine);
    }
    /// <summary>
    ///服务完每种食物都会播放一次效果
    /// </summary>
    /// <param name="id">Serving id</param>
    public void ServeProductDone(int id)
    {
        // Finds the dish slot for id the same way the coroutine does, and plays the hand and dish
        // effects on that disk now. Hiding the disk and marking the slot are left to
        // PlessWaitServeProductDone 0.4 s later. With randomType 1, disk 1 is used whatever id is.
        // With randomType 0, as while eating, no effect plays and the coroutine does nothing.
        switch (randomType)
        {
            case 1:
                StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
                ShowDishEffect(StatusObj._disk1.transform.position);
                break;
            case 2:
                for (int i = 0; i < LstIDFoodTemp.Count; i++)
                {
                    if (id == LstIDFoodTemp[i])
                    {
                        if (i == 0)
                        {
                            StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
                            ShowDishEffect(StatusObj._disk1.transform.position);
                            break;
                        }
                        else if (i == 1)
                        {
                            StatusObj._disk2.GetComponent<HandEffect>().OnPlayEffectFood();
                            ShowDishEffect(StatusObj._disk2.transform.position);
                            break;
                        }

                    }
                }
                break;
        }
        StartCoroutine(PlessWaitServeProductDone(id));
    }

    /// <summary>
    /// Finishes a bar customer. It hides the tip bubble and plays the Yummy effect for its bar
    /// place: effect 0 for IndexLine 0, and effect 1 otherwise. For restaurant 2 it also clears the
    /// product's ObjException, then sends the customer out through DoneLest. Seated customers leave
    /// through PaymentClick instead, so for them this only resets the mesh sorting order.
    /// </summary>
    public void LestDoneServe()
    {
        if (MoveTarget == Target.GOTOBAR)
        {
            ObjCoinsTIP.gameObject.SetActive(false);
            if (GameSetting.IDRestaurant == 2)
            {
                if (IndexLine == 0)
                {
                    GamePlay.Instance.LstYummy[0].gameObject.SetActive(true);
                    GamePlay.Instance.LstYummy[0].PlayAnim();

                    GamePlay.Instance.ListProductObj[7].ObjException.SetActive(false);
                }
                else
                {
                    GamePlay.Instance.LstYummy[1].gameObject.SetActive(true);
                    GamePlay.Instance.LstYummy[1].PlayAnim();

                    GamePlay.Instance.ListProductObj[8].ObjException.SetActive(false);
                }
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
            }
            else
            {
                if (IndexLine == 0)
                {
                    GameManage.Instance.LstYummy[0].gameObject.SetActive(true);
                    GameManage.Instance.LstYummy[0].PlayAnim();
                }
                else
                {
                    GameManage.Instance.LstYummy[1].gameObject.SetActive(true);
                    GameManage.Instance.LstYummy[1].PlayAnim();
                }
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
            }
        }
        // Sorting order 0 is applied after DoneLest, so it overrides the order chosen by the first
        // exit step until the next CheckDirection.
        ObjMeshRenderer.sortingOrder = 0;
    }

    /// <summary>
    /// Releases the slot and sends the customer out along exit row index. Once
    /// GameSetting.isGamewin is set it does nothing at all. The slot is released before MoveTarget
    /// is overwritten, because restaurant 2 uses MoveTarget to tell a bar product from a chair;
    /// other restaurants always release _itemClick. index is IndexLine, so slots 0 to 5 each have
    /// their own exit row, and row 6 is also used, so the exit tables need at least seven rows.
    /// </summary>
    private void DoneLest(int index, bool parent, Target trg)
    {
        if (!GameSetting.isGamewin)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                case 3:
                case 4:
                    _itemClick.IsLock = false;
                    _itemClick.ObjCustomerCurrent = null;
                    break;
                case 2:
                    if (MoveTarget == Target.GOTOBAR)
                    {
                        _productObj.IsLock = false;
                        _productObj.isNull = false;
                        _productObj.ObjCustomerCurrent = null;
                    }
                    else if (MoveTarget == Target.TAKEACHAIR)
                    {
                        _chairObj.IsLock = false;
                        _chairObj.isNull = false;
                        _chairObj.ObjCustomerCurrent = null;
                    }
                    break;
            }
            if (StatusPopup != null)
            {
                StatusPopup.SetActive(false);
            }
            CurrentIndexTouch = index;
            MoveTarget = trg;
            // Seated customers are children of their seat. SetParent with its default keeps the
            // world position, so the exit walk starts where the customer sat.
            if (parent)
            {
                switch (GameSetting.IDRestaurant)
                {
                    case 2:
                        transform.SetParent(GamePlay.Instance.LstCustomer.transform);
                        break;
                    case 1:
                    case 3:
                    case 4:
                        transform.SetParent(GameManage.Instance.LstCustomer.transform);
                        break;
                }

                parent = false;
            }
            // MoveCustomer runs the first exit step synchronously, including its CheckDirection
            // layer change, before this method returns.
            MoveCustomer();
        }
    }
    /// <summary>
    /// Freezes the Spine state by setting its time scale to 0; UnPauseAnimation restores it to 1.
    /// </summary>
    public void OnPauseAnimation()
    {
        ObjSkeleton.state.TimeScale = 0f;
    }
    /// <summary>
    /// Resumes Spine and, if a walk was in progress, starts a new tween toward the same WalkData.
    /// That tween takes the full Common.TimeWalkCus from wherever the customer stands.
    /// </summary>
    public void UnPauseAnimation()
    {
        ObjSkeleton.state.TimeScale = 1f;
        if (IsMoving)
        {
            StartActionMoveCustomer();
        }
    }
    /// <summary>
    /// Tweens RtfCustomer to WalkData over Common.TimeWalkCus and stores the tween id for
    /// OnDisable. While GameSetting.isOnPause is set no tween starts, so the walk stays halted
    /// until UnPauseAnimation calls this again. The completion callback continues the walk only if
    /// the object is still active.
    /// </summary>
    public void StartActionMoveCustomer()
    {
        try
        {
            if (!GameSetting.isOnPause)
            {
                idMove = LeanTween.move(RtfCustomer, WalkData, Common.TimeWalkCus).setOnComplete(() =>
                {
                    if (gameObject.activeSelf)
                    {
                        ActionMove();
                    }
                }).id;
            }
        }
        catch
        {


        }

    }

    /// <summary>
    /// Shows RtfStatus 0.05 s after the coroutine starts.
    /// </summary>
    IEnumerator AnimationStatePopup()
    {
        yield return new WaitForSeconds(0.05f);
        RtfStatus.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sends a customer away before its visit ends. Pending CheckOrderExtra and ReceiveFoodDone
    /// invokes are cancelled first, so a leaving customer is neither paid nor given an extra order.
    /// CountPointNull is decremented and the slot released through DoneLest. isLeave is stored in
    /// isHungry, which the exit handler copies to GameSetting.isHungry when the exit node is
    /// reached.
    /// </summary>
    public void ExitTimeLest(bool isLeave)
    {
        if (IsInvoking("CheckOrderExtra"))
        {
            CancelInvoke("CheckOrderExtra");
        }
        if (IsInvoking("ReceiveFoodDone"))
        {
            CancelInvoke("ReceiveFoodDone");
        }
        GameSetting.CountPointNull--;

        switch (GameSetting.IDRestaurant)
        {
            // Restaurant 2 bar customers also hide the ObjException of product 7 or 8 by IndexLine
            // before the slot is released.
            case 2:
                if (MoveTarget == Target.GOTOBAR)
                {
                    if (IndexLine == 0)
                    {
                        LstProduct[7].ObjException.SetActive(false);
                    }
                    else
                    {
                        LstProduct[8].ObjException.SetActive(false);
                    }
                }
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
                break;
            case 1:
            case 3:
            case 4:
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
                break;
        }
        // DoneLest has already run the first exit step, so this overrides the layer CheckDirection
        // chose until the next step sets it again.
        SetLayerMeshRender("Player1", 2);

        isHungry = isLeave;
        isOrder = false;
    }

    /// <summary>
    /// 玩家服务完食物，客户离开，有一些特殊效果
    /// </summary>
    public void ReceiveFoodDone()
    {
        // Invoked by name from CusHappyDone and StartAnimationEating, and called directly by
        // CheckOrderExtra when there is no extra order. It settles payment, then adds one to the
        // Type6 achievement score and records the served customer.
        PlessWaitDone();
        AchievementControl.AddScoreAchiment(AchievementType.Type6, 1);
        CharacterObject.Instance.SaveCusServed();
    }

    /// <summary>
    /// Records ID_Cus in GameSetting.LstCusID and settles payment. At the bar, only a positive
    /// PriceFood raises the coin bubble on ObjCoinsTIP, with id 1 or 2 from IndexLine, and the
    /// customer stays until LestDoneServe runs. Seated customers are marked paid, use the
    /// BubblePayment ClickCoin with id IndexLine + 1 (IndexLine 4 gives id 5), and leave one second
    /// later through PaymentClick.
    /// </summary>
    private void PlessWaitDone()
    {
        GameSetting.LstCusID.Add(ID_Cus);
        isOrder = false;
        StatusPopup.SetActive(false);

        if (MoveTarget == Target.GOTOBAR)
        {
            if (PriceFood > 0)
            {
                isPayment = true;
                _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                switch (IndexLine)
                {
                    case 0:
                        _clickCoins.id = 1;
                        break;
                    case 1:
                        _clickCoins.id = 2;
                        break;
                }

                // NumCoins accumulates: with 20 already on the bubble and PriceFood 15 it becomes
                // 35, while NumCoinsTIP is replaced by _coinsTIP.
                _clickCoins.NumCoins += PriceFood;
                _clickCoins.NumCoinsTIP = _coinsTIP;
                _clickCoins.ClickBubbleCoins();
            }
        }
        else
        {
            AnimationPlay("sitting-idle", false, 1.0f, false);
            isPayment = true;
            if (PriceFood > 0)
            {
                _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                switch (IndexLine)
                {
                    case 2:
                        _clickCoins.id = 3;
                        break;
                    case 3:
                        _clickCoins.id = 4;
                        break;
                    case 4:
                        _clickCoins.id = 5;
                        break;
                    case 5:
                        _clickCoins.id = 6;
                        break;
                }
                _clickCoins.NumCoins += PriceFood;
                _clickCoins.NumCoinsTIP = _coinsTIP;
            }
            // Raised for seated customers even when PriceFood is zero, using whichever ClickCoin
            // _clickCoins last held.
            _clickCoins.ClickBubbleCoins();
            StartCoroutine(PaymentClick());
        }
    }

    /// <summary>
    /// After one second, sends the seated customer out through DoneLest, releasing its chair.
    /// </summary>
    private IEnumerator PaymentClick()
    {
        yield return new WaitForSeconds(1f);
        DoneLest(IndexLine, StateMove, Target.DONTSERVE);
    }

    /// <summary>
    ///开始动画  
    /// </summary>
    public void StartAnimationEating()
    {
        // Cancels a pending CheckStateAnim from CusHappy, so it cannot replace the eating
        // animation with an idle one.
        CancelInvoke("CheckStateAnim");

        StatusPopup.SetActive(false);
        // The Yummy effect is picked by chair IndexLine 2 to 5 for restaurants 2, 3 and 4;
        // restaurant 1 plays none here.
        if (GameSetting.IDRestaurant == 2)
        {
            if (IndexLine == 2)
            {
                GamePlay.Instance.LstYummy[2].gameObject.SetActive(true);
                GamePlay.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                GamePlay.Instance.LstYummy[3].gameObject.SetActive(true);
                GamePlay.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                GamePlay.Instance.LstYummy[4].gameObject.SetActive(true);
                GamePlay.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                GamePlay.Instance.LstYummy[5].gameObject.SetActive(true);
                GamePlay.Instance.LstYummy[5].PlayAnim();
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            if (IndexLine == 2)
            {
                GameManage.Instance.LstYummy[2].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                GameManage.Instance.LstYummy[3].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                GameManage.Instance.LstYummy[4].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                GameManage.Instance.LstYummy[5].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[5].PlayAnim();
            }
        }
        else if (GameSetting.IDRestaurant == 4)
        {
            if (IndexLine == 2)
            {
                GameManage.Instance.LstYummy[2].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                GameManage.Instance.LstYummy[3].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                GameManage.Instance.LstYummy[4].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                GameManage.Instance.LstYummy[5].gameObject.SetActive(true);
                GameManage.Instance.LstYummy[5].PlayAnim();
            }
        }

        // randomType 0 makes any serve calls while eating do nothing.
        randomType = 0;
        AnimationPlay("eating", true, 1f, false);
        // After 3 s the first completion runs CheckOrderExtra and a later one runs
        // ReceiveFoodDone, the same choice CusHappyDone makes at the bar.
        if (!isCheckOrderExtra)
        {
            Invoke("CheckOrderExtra", 3);
            isCheckOrderExtra = true;
        }
        else
        {
            Invoke("ReceiveFoodDone", 3);
        }
    }

    /// <summary>
    /// Starts the optional second order, or ends the visit if there is none. Both lists are cleared
    /// and refilled from ID_Food3 and ID_FastFood with the restaurant 2 minus-one shift, randomType
    /// becomes the dish count, and the bubble switches to extra-order mode. Example: restaurant 2
    /// with ID_Food3 = 7 and ID_FastFood = 0 gives ProductID [6] and randomType 1. If both are
    /// zero, ReceiveFoodDone runs at once.
    /// </summary>
    public void CheckOrderExtra()
    {
        ProductID.Clear();
        LstIDFoodTemp.Clear();

        if (MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-idle", true, 1.0f, false);
        }
        else if (MoveTarget == Target.GOTOBAR)
        {
            StatusPopup.SetActive(false);
            AnimationPlay("idle", true, 1.0f, false);
        }

        // The order-number text is set to 1 before the branches, so it shows 1 whether or not an
        // extra order follows.
        StatusObj.txtOrderNum.text = "1";

        if (ID_Food3 != 0 && ID_FastFood != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 2;
            if (GameSetting.IDRestaurant == 2)
            {
                ProductID.Add(ID_Food3 - 1);
                LstIDFoodTemp.Add(ID_Food3 - 1);

                ProductID.Add(ID_FastFood - 1);
                LstIDFoodTemp.Add(ID_FastFood - 1);
            }
            else
            {
                ProductID.Add(ID_Food3);
                LstIDFoodTemp.Add(ID_Food3);

                ProductID.Add(ID_FastFood);
                LstIDFoodTemp.Add(ID_FastFood);
            }
            StatusObj.CheckMaxFood2(ID_Food3, ID_FastFood);
            StatusObj.isExtraOrder = true;
        }
        else if (ID_Food3 != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 1;
            if (GameSetting.IDRestaurant == 2)
            {
                ProductID.Add(ID_Food3 - 1);
                LstIDFoodTemp.Add(ID_Food3 - 1);
            }
            else
            {
                ProductID.Add(ID_Food3);
                LstIDFoodTemp.Add(ID_Food3);
            }
            StatusObj.CheckMaxFood1(ID_Food3);
            StatusObj.isExtraOrder = true;
        }
        else if (ID_FastFood != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 1;
            if (GameSetting.IDRestaurant == 2)
            {
                ProductID.Add(ID_FastFood - 1);
                LstIDFoodTemp.Add(ID_FastFood - 1);
            }
            else
            {
                ProductID.Add(ID_FastFood);
                LstIDFoodTemp.Add(ID_FastFood);
            }
            StatusObj.CheckMaxFood1(ID_FastFood);
            StatusObj.isExtraOrder = true;
        }
        else
        {
            ReceiveFoodDone();
        }
    }


    /// <summary>
    /// Restores a looping mood animation after a one-shot reaction. Sad wins over angry, which wins
    /// over idle. The bar uses the standing names and any other target uses the sitting ones. Also
    /// clears isSelect.
    /// </summary>
    public void CheckStateAnim()
    {
        isSelect = false;
        if (isSad)
        {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("sad", true, 1, false);
            }
            else
            {
                AnimationPlay("sitting-sad", true, 1, false);
            }
        }
        else if (isAngry)
        {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("angry", true, 1, false);
            }
            else
            {
                AnimationPlay("sitting-angry", true, 1, false);
            }
        }
        else
        {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("idle", true, 1, false);
            }
            else
            {
                AnimationPlay("sitting-idle", true, 1, false);
            }
        }
    }

    /// <summary>
    /// With isState true, _clip becomes the source's looping clip and plays. With false, the source
    /// stops and _clip plays once.
    /// </summary>
    public void PlaySound(bool isState, AudioClip _clip)
    {
        if (isState)
        {
            _audio.clip = _clip;
            _audio.loop = true;
            _audio.Play();
        }
        else
        {
            _audio.Stop();
            _audio.PlayOneShot(_clip);
        }
    }
}
