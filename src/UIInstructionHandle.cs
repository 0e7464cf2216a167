using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Instruction panel of the burger level: a long press on a dish slides it out with the dish's
/// instruction page; releasing slides it back in.
/// </summary>
public class UIInstructionHandle : MonoBehaviour
{
    public RectTransform panel;
    public Image imgInstruction;
    public Text txtPage;
    public Vector2 posOut = new Vector2(0f, 0f);
    public Vector2 posIn = new Vector2(0f, -800f);
    public float timeMove = 0.3f;
    public static UIInstructionHandle Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows page idPage of totalPage and slides the panel out.
    /// </summary>
    public void OnSetData(int idPage, int totalPage)
    {
        if (imgInstruction)
        {
            imgInstruction.sprite = Resources.Load<Sprite>("Instruction/" + idPage);
        }
        if (txtPage)
        {
            txtPage.text = idPage + "/" + totalPage;
        }
        panel.gameObject.SetActive(true);
        panel.DOAnchorPos(posOut, timeMove).SetUpdate(true);
    }

    public void OnMoveIn()
    {
        panel.DOAnchorPos(posIn, timeMove).SetUpdate(true).OnComplete(delegate
        {
            panel.gameObject.SetActive(false);
        });
    }
}
