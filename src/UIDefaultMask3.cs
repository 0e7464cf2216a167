/*
 * Sets the shader center and radius of a circular cut-out on this object's Image material so that
 * it sits over the target Image. Awake measures the target's corners in canvas-local space, and
 * Update writes the same radius again each frame.
 */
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
        // Needs a scene object named "Canvas" that has a Canvas component.
        var canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        // GetWorldCorners fills the array in the order bottom-left, top-left, top-right,
        // bottom-right, which the index math below relies on.
        target.rectTransform.GetWorldCorners(corners);
        //计算内圆直径(使用左下，右上两个点)
        diameter = Vector2.Distance(WorldToCanvasPos(canvas, corners[0]), WorldToCanvasPos(canvas, corners[2])) / 2;
        //计算圆在画布中的位置
        float centerX = corners[0].x + (corners[3].x - corners[0].x) / 2;
        // X is the midpoint of the bottom edge (corners 0 and 3) and Y is the midpoint of the left
        // edge (corners 0 and 1). Together they give the rect's center.
        float centerY = corners[0].y + (corners[1].y - corners[0].y) / 2;
        Vector3 canvasCenter = new Vector3(centerX, centerY, 0);
        Vector2 localCenter = Vector2.zero;
        // The world-space center is passed in as a screen point and converted into the canvas's
        // local space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, canvasCenter, canvas.GetComponent<Camera>(), out localCenter);
        canvasCenter = new Vector4(localCenter.x, localCenter.y * 13f / 5f, 0, 0);

        _material = GetComponent<Image>().material;
        _material.SetVector("_Center",canvasCenter);
        var _rt = canvas.transform as RectTransform;
        _rt.GetWorldCorners(corners);
        for (int i = 0; i < corners.Length; i++)
        {
            current = Mathf.Max(Vector3.Distance(WorldToCanvasPos(canvas, corners[i]), canvasCenter), current);
        }
        // For example, canvas points (0,0) and (200,100) give a diagonal of about 223.6. Halving
        // that gives diameter ≈111.8, so "_Silder" becomes ≈83.85.
        _material.SetFloat("_Silder", diameter * 3 / 4);
    }

    void Update()
    {
        // Recomputed from the value cached in Awake, so the radius stays fixed after startup.
        _material.SetFloat("_Silder", diameter * 3 / 4);
    }


    /// <summary>
    /// 世界坐标转化为画布坐标
    /// </summary>
    Vector2 WorldToCanvasPos(Canvas canvas, Vector3 world)
    {
        Vector2 localPoint = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, world, canvas.GetComponent<Camera>(), out localPoint);
        return localPoint;
    }


}
