/*
 * Pops in a no-internet dialog when enabled: its scale grows from zero, overshoots to startScale
 * and settles at realScale, while the dim image fades in from transparent to fadeAmount. Pressing
 * OK shrinks the dialog, destroys it, and shows the top bar again if one exists.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UINoInternetHandle : MonoBehaviour
{
	public Image imgBlack;

	public Text txtContent;

	public Button btnOK;

	public bool isDownloadBundle;

	private void OnEnable()
	{
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		this.imgBlack.gameObject.SetActive(true);
		GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);
		base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
		{
			base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
			this.imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
		});
	}

	private void Start()
	{
		this.btnOK.onClick.AddListener(new UnityAction(this.OnClickCloseButton));
	}

	private void OnClickCloseButton()
	{
		AudioManage.instance.PlayButtonClick();
		GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);
		// The dim image turns transparent at once. The dialog is destroyed only after the shrink
		// to endScale finishes, and TopBarMap.Instance is null-checked because the top bar may not
		// be present.
		base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			Destroy(base.gameObject);
			if (TopBarMap.Instance != null)
			{
				TopBarMap.Instance.ShowTopBar();
			}
		});
	}
}
