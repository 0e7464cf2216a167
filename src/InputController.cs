/*
 * On pointer down, converts the screen position into the canvas's local space, then scans every
 * map cell for one whose rectangle, centred on its stored position, contains that point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputController : MonoBehaviour, IPointerDownHandler {
    public Canvas MyCanvas;
    public Vector2 LocalCusor;
    public Map MyMap;
    public void OnPointerDown (PointerEventData data) {
        GetPositionTouchLocal (data);
        ConvertPositionCanvasToPostionNode ();
    }
    private void GetPositionTouchLocal (PointerEventData data) {
        RectTransformUtility.ScreenPointToLocalPointInRectangle ((MyCanvas.transform as RectTransform),
            data.position, MyCanvas.worldCamera, out LocalCusor);
    }
    private void ConvertPositionCanvasToPostionNode () {
        for (int i = 0; i < Common.sizeMapX * Common.sizeMapY; i++) {
            // A cell matches when the point lies within half a cell width and half a cell height
            // of its centre; the scan stops at the first match.
            if (Mathf.Abs (Singleton<Map>.Instance.LstNodePostion[i].x - LocalCusor.x) < Common.sizeWidth / 2d &&
                Mathf.Abs (Singleton<Map>.Instance.LstNodePostion[i].y - LocalCusor.y) < Common.sizeHeight / 2d) {
                break;
            }
        }
    }
}
