using UnityEngine;
using UnityEngine.UI;

public class UIDefaultMask3 : MonoBehaviour
{
    public Image target;
    private Vector3[] corners = new Vector3[4];
    private Vector4 center;
    //内圆直径
    private float diameter;
    private Material _material;
    public bool preferAfer = false;
    private float current = 0;

    private float yVelocity = 0;
    private float xVelocity = 0;
    void Awake()
    {
        // Needs a GameObject named "Canvas" that has a Canvas. The target's corners are read only
        // once, so later moves of the target are not followed.
        var canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        target.rectTransform.GetWorldCorners(corners);
        //计算内圆直径(使用左下，右上两个点)
        diameter = Vector2.Distance(WordToCanvasPos(canvas, corners[0]), WordToCanvasPos(canvas, corners[2])) / 2;
        //计算圆在画布中的位置
        float ccx = corners[0].x + (corners[3].x - corners[0].x) / 2;
        float ccy = corners[0].y + (corners[1].y - corners[0].y) / 2;
        Vector3 cc = new Vector3(ccx, ccy, 0);
        Vector2 _ccl = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, cc, canvas.GetComponent<Camera>(), out _ccl);
        cc = new Vector4(_ccl.x, _ccl.y * 13f / 5f, 0, 0);

        _material = GetComponent<Image>().material;
        _material.SetVector("_Center",cc);
        var _rt = canvas.transform as RectTransform;
        _rt.GetWorldCorners(corners);
        for (int i = 0; i < corners.Length; i++)
        {
            current = Mathf.Max(Vector3.Distance(WordToCanvasPos(canvas, corners[i]), cc), current);
        }
        // The radius passed to the shader is three quarters of diameter. A diameter of 200 gives
        // 150.
        _material.SetFloat("_Silder", diameter * 3 / 4);
    }

    void Update()
    {
        // Rewritten every frame with the same value that Awake set.
        _material.SetFloat("_Silder", diameter * 3 / 4*1f);
    }


    /// <summary>
    /// 世界坐标转化为画布坐标
    /// </summary>
    Vector2 WordToCanvasPos(Canvas canvas, Vector3 world)
    {
        Vector2 _temp = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, world, canvas.GetComponent<Camera>(), out _temp);
        return _temp;
    }


}
