/*
 * A popup that shows one of three boosts and lets the player get it with gems or by watching a
 * rewarded video. ShowInfoBoost fills the texts and records the chosen boost in IDBoost, and
 * ShowUIBoostInfo pauses the game and animates the panel in. Each grant path (BuyBoost, BuyBoost1,
 * and WatchAds through RewardAds and its coroutine) raises the matching counter in GameData,
 * refreshes BoostGameplay's counter text, applies the boost, unpauses and hides the panel. When
 * gems are short, the purchase paths store IDBoost in isShowPopupBoost and send the player to a
 * starter pack, special offer, gem shop or no-internet screen.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using ExternalModules.UpLTV;

public class UIBoostInfo : MonoBehaviour
{
	[SerializeField]
	private Text txtBoostName;

	[SerializeField]
	private Text txtPrice;

	[SerializeField]
	private Text txtContent;

	[SerializeField]
	private Text txtBuy1;

	[SerializeField]
	private Text txtBuy3;

	[SerializeField]
	private Image imgBlack;

	[SerializeField]
	private Image ImgBoost;

	/// <summary>
	/// Which boost is shown: 1, 2 or 3, set by ShowInfoBoost. Any other value makes the grant paths
	/// add nothing, but they still unpause and hide.
	/// </summary>
	private int IDBoost;

	[SerializeField]
	private Button btnBuy3;

	[SerializeField]
	private Button btnWatchAds;

	/// <summary>
	/// A third of the listed price plus one, using integer division. For example, a price of 10
	/// gives 10 / 3 = 3, plus 1 = 4. It is only displayed in txtBuy1.
	/// </summary>
	private int priceBoost;

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so it is null whenever the panel is inactive.
	/// </summary>
	public static UIBoostInfo Instance { get; set; }

	private void OnEnable()
	{
		Instance = this;
		GameSetting.isNeedBoostGP = true;
		GameSetting.isStateGamePause = true;
		// Exactly one of the two buttons is visible. When ADS_COUNTRY is 1, the watch-ads button
		// takes the place of the buy-three button.
		if (GameSetting.ADS_COUNTRY == 1)
		{
			btnBuy3.gameObject.SetActive(false);
			btnWatchAds.gameObject.SetActive(true);
		}
		else
		{
			btnWatchAds.gameObject.SetActive(false);
			btnBuy3.gameObject.SetActive(true);
		}
	}

	private void OnDisable()
	{
		Instance = null;
	}

	/// <summary>
	/// Restores the pause flag, game state and audio without granting anything.
	/// </summary>
	public void Close()
	{
		AudioManage.instance.PlayButtonClick();
		GameSetting.UnPauseGame();
		GameSetting.isStateGamePause = false;
		GameSetting.PlayAllAudio();
		HideUIBoostInfo();
	}

	public void WatchAds()
	{
		// The connectivity check comes before the click sound. With no internet, only the
		// no-internet screen is shown.
		if (!SkeletonIRVExample.HasInternet())
		{
			UIGamePlayHandle.Instance.OnInitNoInternet();
			return;
		}
		AudioManage.instance.PlayButtonClick();
		if ((bool)base.gameObject)
		{
			GameSetting.IDWatchAds = 1;
			// The callback rewards only when b is true, so a video that is not completed leaves
			// the panel open and grants nothing.
			Singleton<UpLtvController>.Instance.showRewardVideo(delegate(bool b)
			{
				if (b)
				{
					RewardAds();
				}
			}, "BoostInfo");
		}
	}

	private IEnumerator PlesswaitReward()
	{
		// WaitForSecondsRealtime is unaffected by Time.timeScale, so the wait also finishes while
		// the game is paused. This path grants a single unit.
		yield return new WaitForSecondsRealtime(0.1f);
		switch (IDBoost)
		{
		case 1:
			GameSupport.GameData.boostShoeSpeed++;
			BoostGameplay.Instance.txtNumBoost1.text = GameSupport.GameData.boostShoeSpeed.ToString();
			BoostGameplay.Instance.UsingBoost1();
			break;
		case 2:
			GameSupport.GameData.boostPatience++;
			BoostGameplay.Instance.txtNumBoost2.text = GameSupport.GameData.boostPatience.ToString();
			BoostGameplay.Instance.UsingBoost2();
			break;
		case 3:
			GameSupport.GameData.boostFastCook++;
			BoostGameplay.Instance.txtNumBoost3.text = GameSupport.GameData.boostFastCook.ToString();
			BoostGameplay.Instance.UsingBoost3();
			break;
		}
		GameSetting.UnPauseGame();
		GameSetting.isStateGamePause = false;
		GameSetting.PlayAllAudio();
		HideUIBoostInfo();
	}

	public void RewardAds()
	{
		// Cleared to 0, as on a successful purchase. While the player is short of gems, it holds
		// the wanted IDBoost instead.
		GameSetting.isShowPopupBoost = 0;
		StartCoroutine(PlesswaitReward());
	}

	public void HideUIBoostInfo()
	{
		AudioManage.instance.PlaySoundSlide();
		imgBlack.gameObject.SetActive(false);
		// SetUpdate(true) runs the tween on unscaled time. The object is deactivated only in
		// OnComplete, once the shrink has finished.
		base.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			HideComplete();
		});
	}

	private void HideComplete()
	{
		// isNeedBoostGP stays true for the whole close animation and is cleared only here.
		GameSetting.isNeedBoostGP = false;
		base.gameObject.SetActive(false);
	}

	public void ShowUIBoostInfo()
	{
		// Position and scale are reset to zero so the panel always grows from nothing at the
		// centre.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(true);
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
		GameSetting.OnPauseGame();
		// The panel enters in two stages: an OutBack overshoot to startScale, then a settle to
		// realScale while the dim image fades in. Audio stops only after the first stage.
		base.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
			.OnComplete(delegate
			{
				base.transform.DOScale(GameSupport.GameSupportUI.realScale * 1f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
				imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
				GameSetting.StopAllAudio();
			});
	}

	/// <summary>
	/// For an ID outside 1 to 3, the sprite, txtBuy3 and priceBoost keep their previous values,
	/// while the texts and IDBoost are still overwritten.
	/// </summary>
	public void ShowInfoBoost(int ID, string name, string price, string content)
	{
		if (ID == 1)
		{
			this.ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/bst-4");
			priceBoost = GameSetting.PriceSpeedCharacter / 3 + 1;
			txtBuy3.text = GameSetting.PriceSpeedCharacter.ToString();
		}
		else if (ID == 2)
		{
			this.ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/bst-5");
			priceBoost = GameSetting.PricePartience / 3 + 1;
			txtBuy3.text = GameSetting.PricePartience.ToString();
		}
		else if (ID == 3)
		{
			this.ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/bst-6");
			priceBoost = GameSetting.PriceBoost3 / 3 + 1;
			txtBuy3.text = GameSetting.PriceBoost3.ToString();
		}
		IDBoost = ID;
		this.txtBoostName.text = name;
		this.txtPrice.text = price;
		this.txtContent.text = content;
		txtBuy1.text = priceBoost.ToString();
	}

	public void BuyBoost()
	{
		AudioManage.instance.PlayButtonClick();
		// The gem cost is read back from txtPrice, so that text must hold a plain integer.
		// Otherwise int.Parse throws.
		if (GameConstan.GetGem() < int.Parse(txtPrice.text))
		{
			GameSetting.isShowPopupBoost = IDBoost;
			// The panel is hidden only when online. Offline, it stays behind the no-internet
			// screen.
			if (GameSupport.GameSupportUI.OnGetNetworkStatus())
			{
				HideUIBoostInfo();
			}
			if (GameSupport.GameSupportUI.OnGetNetworkStatus())
			{
				// The offers come in a fixed order: the starter pack until its key exists, then
				// the special offer, then the gem tab of the shop.
				if (!PlayerPrefs.HasKey("BuyStaterPack"))
				{
					UIGamePlayHandle.Instance.OnShowStarterPack();
				}
				else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
				{
					UIGamePlayHandle.Instance.OnShowSpecialOffer();
				}
				else
				{
					UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);
				}
			}
			else
			{
				UIGamePlayHandle.Instance.OnInitNoInternet();
			}
		}
		else
		{
			GameSetting.isShowPopupBoost = 0;
			switch (IDBoost)
			{
			case 1:
				// This purchase grants three units for the listed price.
				GameSupport.GameData.boostShoeSpeed += 3;
				BoostGameplay.Instance.txtNumBoost1.text = GameSupport.GameData.boostShoeSpeed.ToString();
				BoostGameplay.Instance.UsingBoost1();
				break;
			case 2:
				GameSupport.GameData.boostPatience += 3;
				BoostGameplay.Instance.txtNumBoost2.text = GameSupport.GameData.boostPatience.ToString();
				BoostGameplay.Instance.UsingBoost2();
				break;
			case 3:
				GameSupport.GameData.boostFastCook += 3;
				BoostGameplay.Instance.txtNumBoost3.text = GameSupport.GameData.boostFastCook.ToString();
				BoostGameplay.Instance.UsingBoost3();
				break;
			}
			// The gems are deducted after the grant, by passing the negated price.
			GameConstan.AddGem(-int.Parse(txtPrice.text), true);
			GameSetting.UnPauseGame();
			GameSetting.PlayAllAudio();
			GameSetting.isStateGamePause = false;
			HideUIBoostInfo();
		}
	}

	/// <summary>
	/// A single-unit variant that uses fixed gem amounts instead of txtPrice. It requires at least
	/// 4 gems and deducts 6.
	/// </summary>
	public void BuyBoost1()
	{
		AudioManage.instance.PlayButtonClick();
		if (GameConstan.GetGem() < 4)
		{
			GameSetting.isShowPopupBoost = IDBoost;
			if (GameSupport.GameSupportUI.OnGetNetworkStatus())
			{
				HideUIBoostInfo();
			}
			if (GameSupport.GameSupportUI.OnGetNetworkStatus())
			{
				if (!PlayerPrefs.HasKey("BuyStaterPack"))
				{
					UIGamePlayHandle.Instance.OnShowStarterPack();
				}
				else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
				{
					UIGamePlayHandle.Instance.OnShowSpecialOffer();
				}
				else
				{
					UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);
				}
			}
			else
			{
				UIGamePlayHandle.Instance.OnInitNoInternet();
			}
		}
		else
		{
			GameSetting.isShowPopupBoost = 0;
			switch (IDBoost)
			{
			case 1:
				GameSupport.GameData.boostShoeSpeed++;
				BoostGameplay.Instance.txtNumBoost1.text = GameSupport.GameData.boostShoeSpeed.ToString();
				BoostGameplay.Instance.UsingBoost1();
				break;
			case 2:
				GameSupport.GameData.boostPatience++;
				BoostGameplay.Instance.txtNumBoost2.text = GameSupport.GameData.boostPatience.ToString();
				BoostGameplay.Instance.UsingBoost2();
				break;
			case 3:
				GameSupport.GameData.boostFastCook++;
				BoostGameplay.Instance.txtNumBoost3.text = GameSupport.GameData.boostFastCook.ToString();
				BoostGameplay.Instance.UsingBoost3();
				break;
			}
			GameConstan.AddGem(-6, true);
			GameSetting.UnPauseGame();
			GameSetting.PlayAllAudio();
			GameSetting.isStateGamePause = false;
			HideUIBoostInfo();
		}
	}
}
