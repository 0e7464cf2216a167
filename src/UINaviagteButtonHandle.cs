/*
 * Runs a slide-in navigation panel over a horizontally scrolling map. Each scrollTo method tweens
 * the shared scrollPos field toward a fixed normalized position, copies it into the ScrollRect on
 * every tween update, and then calls ToggleButton, which flips the panel between open and closed.
 * scrollToIceCreamTruck checks a saved level count first; below the threshold it shows a warning
 * text whose pop-in ends by scheduling UIDisable. A static Instance points at this component only
 * while it is enabled. Every tween uses SetUpdate(true), so it runs independent of Time.timeScale.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UINaviagteButtonHandle : MonoBehaviour
{
	public ScrollRect scrollMap;

	public GameObject navPanel;

	public Text cupcakeWarning;

	public Transform navPanelTransform;

	/// <summary>
	/// Value the map tweens animate and write back to scrollMap. Only Start, scrollToBurger and the
	/// unlocked branch of scrollToIceCreamTruck reload it from the map, so the other scrollTo
	/// tweens start from whatever value the last tween left here.
	/// </summary>
	private float scrollPos;

	private bool isShown;

	/// <summary>
	/// Set while the warning animation is running so repeated taps don't restart it; UIDisable's
	/// final callback clears it.
	/// </summary>
	private bool showWarning;

	public Image navBBQLockImg;

	public Image navSeafoodLockImg;

	public Image navSteakHouseLockImg;

	public Button btnComingSoon;

	public Image imgBlack;

	public Button exitBtn;

	/// <summary>
	/// Lets other components reach the enabled handler; it is null whenever this component is
	/// disabled.
	/// </summary>
	public static UINaviagteButtonHandle Instance
	{
		get;
		private set;
	}

	private void OnDisable()
	{
		UINaviagteButtonHandle.Instance = null;
	}

	private void OnEnable()
	{
		UINaviagteButtonHandle.Instance = this;
	}

	private void Start()
	{
		this.scrollPos = this.scrollMap.horizontalNormalizedPosition;
		this.HideLockImages();
	}

	private void HideLockImages()
	{
		PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
	}

	/// <summary>
	/// Flips isShown. Closing moves the panel to world Y -8 over 0.3 s and hides the dim image and
	/// exit button; opening moves it to Y -5 and shows both. On iPad scenes it also sets this
	/// object's scale first.
	/// </summary>
	public void ToggleButton()
	{
		AudioManage.instance.PlayButtonClick();
		if (GameSetting.isSceneIPAD)
		{
			base.transform.localScale = new Vector2(0.75f, 0.75f);
			if (this.isShown)
			{
				this.navPanelTransform.DOMoveY(-8f, 0.3f, false);
				this.isShown = false;
				this.imgBlack.gameObject.SetActive(false);
				this.exitBtn.gameObject.SetActive(false);
				return;
			}
			this.navPanelTransform.DOMoveY(-5f, 0.3f, false);
			this.isShown = true;
			this.imgBlack.gameObject.SetActive(true);
			this.exitBtn.gameObject.SetActive(true);
			return;
		}
		else
		{
			if (this.isShown)
			{
				this.navPanelTransform.DOMoveY(-8f, 0.3f, false);
				this.isShown = false;
				this.imgBlack.gameObject.SetActive(false);
				this.exitBtn.gameObject.SetActive(false);
				return;
			}
			this.navPanelTransform.DOMoveY(-5f, 0.3f, false);
			this.isShown = true;
			this.imgBlack.gameObject.SetActive(true);
			this.exitBtn.gameObject.SetActive(true);
			return;
		}
	}

	/// <summary>
	/// Reloads scrollPos from the map's current position before tweening to 0, the left edge, over
	/// 1 s.
	/// </summary>
	public void scrollToBurger()
	{
		this.scrollPos = this.scrollMap.horizontalNormalizedPosition;
		DOTween.To(() => this.scrollPos, delegate(float x)
		{
			this.scrollPos = x;
		}, 0f, 1f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
		});
		this.ToggleButton();
	}

	/// <summary>
	/// Targets 0.32 of the map width. The tween starts from the stored scrollPos, not from a fresh
	/// read of the map.
	/// </summary>
	public void scrollToBBQ()
	{
		DOTween.To(() => this.scrollPos, delegate(float x)
		{
			this.scrollPos = x;
		}, 0.32f, 1f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
		});
		this.ToggleButton();
	}

	public void scrollToSeafood()
	{
		DOTween.To(() => this.scrollPos, delegate(float x)
		{
			this.scrollPos = x;
		}, 0.54f, 1f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
		});
		this.ToggleButton();
	}

	public void scrollToSteakHouse()
	{
		DOTween.To(() => this.scrollPos, delegate(float x)
		{
			this.scrollPos = x;
		}, 0.85f, 1f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
		});
		this.ToggleButton();
	}

	/// <summary>
	/// After scrolling to the right edge (1) and toggling the panel, fires btnComingSoon's onClick
	/// listeners as if that button had been pressed.
	/// </summary>
	public void scrollToComingSoon()
	{
		DOTween.To(() => this.scrollPos, delegate(float x)
		{
			this.scrollPos = x;
		}, 1f, 1f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
		});
		this.ToggleButton();
		this.btnComingSoon.onClick.Invoke();
	}

	/// <summary>
	/// With saved "Levels_1" below 10 (e.g. 9) the warning pops in, or nothing happens if it is
	/// already showing. At 10 or more the map scrolls to 0. Neither branch calls ToggleButton.
	/// </summary>
	public void scrollToIceCreamTruck()
	{
		AudioManage.instance.PlayButtonClick();
		if (PlayerPrefs.GetInt("Levels_1") < 10)
		{
			if (!this.showWarning)
			{
				this.showWarning = true;
				// Starting from zero scale lets the following DOScale pop the text in while it
				// fades toward fadeAmount1.
				this.cupcakeWarning.gameObject.transform.localScale = Vector3.zero;
				this.cupcakeWarning.gameObject.SetActive(true);
				this.cupcakeWarning.DOFade(GameSupportUI.fadeAmount1, 0.5f).SetUpdate(true);
				this.cupcakeWarning.gameObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
				{
					this.cupcakeWarning.gameObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true).OnComplete(delegate
					{
						// The text overshoots to startScale, settles at realScale, then waits 0.3
						// s before calling UIDisable. Invoke looks the method up by its string
						// name, so renaming UIDisable breaks this call without any compile error.
						base.Invoke("UIDisable", 0.3f);
					});
				});
				return;
			}
		}
		else
		{
			this.scrollPos = this.scrollMap.horizontalNormalizedPosition;
			DOTween.To(() => this.scrollPos, delegate(float x)
			{
				this.scrollPos = x;
			}, 0f, 1f).SetUpdate(true).OnUpdate(delegate
			{
				this.scrollMap.horizontalNormalizedPosition = this.scrollPos;
			});
		}
	}

	/// <summary>
	/// Fades the warning out while sliding it to local (75, 65) over 0.3 s. On completion it
	/// deactivates the text, puts it back at (75, 0) for the next showing, and allows the warning
	/// to show again.
	/// </summary>
	public void UIDisable()
	{
		this.cupcakeWarning.DOFade(GameSupportUI.fadeAmount0, 0.3f).SetUpdate(true);
		this.cupcakeWarning.gameObject.transform.DOLocalMove(new Vector3(75f, 65f, 0f), 0.3f, false).SetUpdate(true).OnComplete(delegate
		{
			this.cupcakeWarning.gameObject.SetActive(false);
			this.cupcakeWarning.gameObject.transform.localPosition = new Vector3(75f, 0f, 0f);
			this.showWarning = false;
		});
	}

	/// <summary>
	/// Uses a local scrollPos captured by the closures instead of the field. It sweeps the map from
	/// 0 to 1 over 10 s, then starts an 8 s tween from 1 to 0 that changes only the local, so the
	/// map stays at 1.
	/// </summary>
	public void ScrollToLevel()
	{
		float scrollPos = 0f;
		DOTween.To(() => scrollPos, delegate(float x)
		{
			scrollPos = x;
		}, 1f, 10f).SetUpdate(true).OnUpdate(delegate
		{
			this.scrollMap.horizontalNormalizedPosition = scrollPos;
		}).OnComplete(delegate
		{
			scrollPos = 1f;
			DOTween.To(() => scrollPos, delegate(float x)
			{
				scrollPos = x;
			}, 0f, 8f).SetUpdate(true).OnUpdate(delegate
			{
			}).OnComplete(delegate
			{
			});
		});
	}
}
