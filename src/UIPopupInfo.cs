/*
 * Shows an info tooltip for a boost. ShowInforBoost picks the icon by index, fills the name and
 * description from fixed localization keys, places the popup at a start point, and animates it up
 * and to the right while it grows. OnEnable resets the popup to zero scale with a transparent dim
 * image. OnDisable hides the dim image and starts a shrink tween.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupInfo : MonoBehaviour
{
	public Image imgBlack;

	[SerializeField]
	private Text txtName;

	[SerializeField]
	private Text txtContent;

	[SerializeField]
	private Image imgIcon;

	[SerializeField]
	private Sprite[] listIcon;

	private void OnEnable()
	{
		base.transform.localScale = Vector3.zero;
		this.imgBlack.gameObject.SetActive(true);
		GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);
	}

	/// <summary>
	/// Hides the dim image at once, then starts a shrink to endScale whose completion sets the
	/// object inactive.
	/// </summary>
	private void OnDisable()
	{
		this.imgBlack.gameObject.SetActive(false);
		base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			base.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Each case first spends 0.1 s tweening the scale to (0, 0, 1), which holds the popup at zero
	/// size when it comes straight from OnEnable. It then moves and grows to full scale together
	/// over 0.3 s. Start points lie in two rows (y -35 and y 230) and four columns (x -427, -200,
	/// 25, 248).
	/// </summary>
	public void ShowInforBoost(int typeBoost)
	{
		// listIcon is indexed before the switch, so a typeBoost outside the array throws even
		// though the default branch would just return. Any other unhandled index still changes the
		// icon.
		this.imgIcon.sprite = this.listIcon[typeBoost];
		switch (typeBoost)
		{
		// Example: the popup starts at (-200, -35) and ends at (-158, 35), a shift of 42 right and
		// 70 up. The lower-row cases all rise by 70 and shift right by 42 to 44.
		case 0:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost2", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Shop6", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(-200f, -35f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(-158f, 35f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		case 1:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost3", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Shop7", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(25f, -35f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(68f, 35f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		case 2:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost4", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Shop8", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(248f, -35f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(292f, 35f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		// Cases 3, 4, 6 and 7 use the upper row: they start at y 230, end at y 296 (a rise of 66),
		// and shift right by 41 to 47.
		case 3:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost1", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Tus26", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(25f, 230f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(66f, 296f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		case 4:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost10", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Tus27", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(248f, 230f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(292f, 296f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		// Leftmost column of the lower row: the popup moves from (-427, -35) to (-383, 35).
		case 5:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost11", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Tus28", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(-427f, -35f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(-383f, 35f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		case 6:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost9", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Boost5", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(-427f, 230f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(-380f, 296f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		case 7:
		{
			this.txtName.text = I2.Loc.LocalizationManager.GetTranslation("Boost8", true, 0, true, false, null, null);
			this.txtContent.text = I2.Loc.LocalizationManager.GetTranslation("Boost6", true, 0, true, false, null, null);
			base.transform.localPosition = new Vector3(-200f, 230f, 0f);
			base.transform.DOScale(new Vector3(0f, 0f, 1f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				base.transform.DOLocalMove(new Vector3(-158f, 296f, 0f), 0.3f, false).SetUpdate(true).SetEase(Ease.OutQuad);
				base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(delegate
				{
				});
			});
			break;
		}
		// Indexes outside 0–7 leave the texts, position and scale untouched, so the popup stays at
		// its zero scale from OnEnable.
		default:
			return;
		}
	}
}
