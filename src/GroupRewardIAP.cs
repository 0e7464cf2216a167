/*
 * Shows the reward popup after an in-app purchase. setValue plays a Spine box animation; after a
 * 2.5 second real-time wait, OnSetValue hides the box and fills either a small coin/gem panel or a
 * full panel with coin, gem and boost amounts taken from GameSetting for the pack type. About 0.3
 * seconds later the claim button pops in. Claim_IAP switches on the stored pack type to start
 * CoinGemEffect entries aimed at whichever currency display exists, then refreshes boosts and may
 * load the map after a won game. Instance is set while the popup is enabled and cleared when it is
 * disabled.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GroupRewardIAP : MonoBehaviour
{
	/// <summary>
	/// Other code can test this with a bool check to learn whether the popup is currently showing.
	/// </summary>
	public static GroupRewardIAP Instance { get; set; }

	[SerializeField]
	private SkeletonGraphic box;

	public GameObject groupFull;

	public GameObject groupSmall;

	public GameObject coinsSmall;

	public GameObject gemsSmall;

	public GameObject iCon_Coins;

	public GameObject iCon_Gems;

	public GameObject iCon_Nobunrt;

	public GameObject iCon_Timer;

	public GameObject iCon_x2Coin;

	public GameObject iCon_Speed;

	public GameObject iCon_paitence;

	public GameObject iCon_fastCook;

	public GameObject iCon_Fashion;

	public GameObject iCon_NMT;

	public GameObject iCon_NMC;

	public GameObject iCon_2nd;

	public Text txtCoinSmall;

	public Text txtGemSmall;

	public Text txtCoins;

	public Text txtGems;

	public Text txtNoBurn;

	public Text txtTimer;

	public Text txtx2Coins;

	public Text txtSpeed;

	public Text txtPatience;

	public Text txtFastcook;

	public Text txtNMC;

	public Text txtNMT;

	public Text txt2nd;

	public GameObject ClaimBtn;

	/// <summary>
	/// Written only after OnSetValue's delay, and read by Claim_IAP to pick which effects to play.
	/// </summary>
	private PACK_IAP _packType;

	/// <summary>
	/// Index 0 is used for coin packs, 1 for gem packs, and 2 and 3 for the coin and gem parts of
	/// starter, special-offer and combo packs, so the array needs at least four entries.
	/// </summary>
	[SerializeField]
	private CoinGemEffect[] LstEffect;

	private void OnEnable()
	{
		// Each showing resets the panel to (0, 80) and reinitializes the Spine graphic so its
		// animation starts from a fresh skeleton state.
		base.transform.localPosition = new Vector2(0f, 80f);
		box.Initialize(true);
		Instance = this;
	}

	private void OnDisable()
	{
		Instance = null;
	}

	private IEnumerator OnSetValue(PACK_IAP _type)
	{
		// Real-time waiting ignores Time.timeScale, so the reveal still happens while gameplay is
		// paused; the wait gives the "run1" box animation time to play before the box is hidden.
		yield return new WaitForSecondsRealtime(2.5f);
		box.gameObject.SetActive(false);
		_packType = _type;
		switch (_type)
		{
		// The coin and gem pack cases differ only in which small icon is shown and which
		// GameSetting amount is written with a leading "+"; for example, an amount of 500 becomes
		// "+500".
		case PACK_IAP.COINS_PACK1:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack1;
			break;
		case PACK_IAP.COINS_PACK2:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack2;
			break;
		case PACK_IAP.COINS_PACK3:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack3;
			break;
		case PACK_IAP.COINS_PACK4:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack4;
			break;
		case PACK_IAP.COINS_PACK5:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack5;
			break;
		case PACK_IAP.COINS_PACK6:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(false);
			coinsSmall.SetActive(true);
			txtCoinSmall.text = "+" + GameSetting.CoinsPack6;
			break;
		case PACK_IAP.GEMS_PACK1:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack1;
			break;
		case PACK_IAP.GEMS_PACK2:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack2;
			break;
		case PACK_IAP.GEMS_PACK3:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack3;
			break;
		case PACK_IAP.GEMS_PACK4:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack4;
			break;
		case PACK_IAP.GEMS_PACK5:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack5;
			break;
		case PACK_IAP.GEMS_PACK6:
			groupFull.SetActive(false);
			groupSmall.SetActive(true);
			gemsSmall.SetActive(true);
			coinsSmall.SetActive(false);
			txtGemSmall.text = "+" + GameSetting.GemsPack6;
			break;
		// Starter pack and special offer share one boost layout at Cb1_BoostX and differ only in
		// their coin and gem amounts.
		case PACK_IAP.STARTERPACK:
			SetCoinGemCombo(GameSetting.CoinStarterPack, GameSetting.GemStarterPack);
			ShowStaterPack();
			break;
		case PACK_IAP.SPECIAL_OFFER:
			SetCoinGemCombo(GameSetting.CoinSpecialOffer, GameSetting.GemSpecialOffer);
			ShowStaterPack();
			break;
		// Combo packs 1 to 4 take coins and gems from CoinsPack7..10 and GemsPack7..10, each
		// paired with its own boost layout.
		case PACK_IAP.COMBO_PACK1:
			SetCoinGemCombo(GameSetting.CoinsPack7, GameSetting.GemsPack7);
			ShowCombo1();
			break;
		case PACK_IAP.COMBO_PACK2:
			SetCoinGemCombo(GameSetting.CoinsPack8, GameSetting.GemsPack8);
			ShowCombo2();
			break;
		case PACK_IAP.COMBO_PACK3:
			SetCoinGemCombo(GameSetting.CoinsPack9, GameSetting.GemsPack9);
			ShowCombo3();
			break;
		case PACK_IAP.COMBO_PACK4:
			SetCoinGemCombo(GameSetting.CoinsPack10, GameSetting.GemsPack10);
			ShowCombo4();
			break;
		}
		// A pack value not listed above leaves both panels as they were, but the claim button is
		// still shown.
		StartCoroutine(showbtnClaim());
	}

	/// <summary>
	/// Scale is zeroed before activation so the button never appears at full size first. The 0 to 0
	/// tween acts as a 0.1 s hold, then the button overshoots to 1.02 in 0.2 s and settles at 1 in
	/// 0.15 s. SetUpdate(true) keeps the tweens running when timeScale is 0.
	/// </summary>
	private IEnumerator showbtnClaim()
	{
		yield return new WaitForSecondsRealtime(0.3f);
		ClaimBtn.transform.localScale = Vector3.zero;
		ClaimBtn.gameObject.SetActive(true);
		ClaimBtn.transform.DOScale(new Vector3(0f, 0f, 0f), 0.1f).SetUpdate(isIndependentUpdate: true).SetEase(Ease.OutQuad)
			.OnComplete(delegate
			{
				ClaimBtn.transform.DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.2f).SetUpdate(isIndependentUpdate: true).SetEase(Ease.OutQuad)
					.OnComplete(delegate
					{
						ClaimBtn.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetUpdate(isIndependentUpdate: true).SetEase(Ease.OutQuad);
					});
			});
	}

	/// <summary>
	/// The popup must already be active when this is called, because Unity does not start
	/// coroutines on an inactive object. The animation plays once on track 0.
	/// </summary>
	public void setValue(PACK_IAP Type_Pack)
	{
		box.gameObject.SetActive(true);
		box.AnimationState.SetAnimation(0, "run1", loop: false);
		StartCoroutine(OnSetValue(Type_Pack));
	}

	/// <summary>
	/// A zero amount hides that icon and leaves its text untouched; for example, (1000, 0) shows
	/// only a "+1000" coin entry.
	/// </summary>
	private void SetCoinGemCombo(int _coins, int _gems)
	{
		groupFull.SetActive(true);
		groupSmall.SetActive(false);
		if (_coins != 0)
		{
			iCon_Coins.SetActive(true);
			txtCoins.text = "+" + _coins;
		}
		else
		{
			iCon_Coins.SetActive(false);
		}
		if (_gems != 0)
		{
			iCon_Gems.SetActive(true);
			txtGems.text = "+" + _gems;
		}
		else
		{
			iCon_Gems.SetActive(false);
		}
	}

	/// <summary>
	/// Shows all nine boost icons at Cb4_BoostX with the fashion icon hidden, and places the panel
	/// at y 205.
	/// </summary>
	private void ShowCombo4()
	{
		groupFull.transform.localPosition = new Vector3(0f, 205f, 0f);
		iCon_Nobunrt.SetActive(true);
		iCon_Timer.SetActive(true);
		iCon_x2Coin.SetActive(true);
		iCon_Speed.SetActive(true);
		iCon_paitence.SetActive(true);
		iCon_fastCook.SetActive(true);
		iCon_NMT.SetActive(true);
		iCon_NMC.SetActive(true);
		iCon_2nd.SetActive(true);
		iCon_Fashion.SetActive(false);
		txtNoBurn.text = "x" + GameSetting.Cb4_BoostX;
		txtTimer.text = "x" + GameSetting.Cb4_BoostX;
		txtx2Coins.text = "x" + GameSetting.Cb4_BoostX;
		txtSpeed.text = "x" + GameSetting.Cb4_BoostX;
		txtPatience.text = "x" + GameSetting.Cb4_BoostX;
		txtFastcook.text = "x" + GameSetting.Cb4_BoostX;
		txtNMC.text = "x" + GameSetting.Cb4_BoostX;
		txtNMT.text = "x" + GameSetting.Cb4_BoostX;
		txt2nd.text = "x" + GameSetting.Cb4_BoostX;
	}

	/// <summary>
	/// Same as combo 4 but without the 2nd icon, using Cb3_BoostX. Texts of hidden icons are not
	/// rewritten, so they keep earlier values while invisible.
	/// </summary>
	private void ShowCombo3()
	{
		groupFull.transform.localPosition = new Vector3(0f, 205f, 0f);
		iCon_Nobunrt.SetActive(true);
		iCon_Timer.SetActive(true);
		iCon_x2Coin.SetActive(true);
		iCon_Speed.SetActive(true);
		iCon_paitence.SetActive(true);
		iCon_fastCook.SetActive(true);
		iCon_NMT.SetActive(true);
		iCon_NMC.SetActive(true);
		iCon_2nd.SetActive(false);
		iCon_Fashion.SetActive(false);
		txtNoBurn.text = "x" + GameSetting.Cb3_BoostX;
		txtTimer.text = "x" + GameSetting.Cb3_BoostX;
		txtx2Coins.text = "x" + GameSetting.Cb3_BoostX;
		txtSpeed.text = "x" + GameSetting.Cb3_BoostX;
		txtPatience.text = "x" + GameSetting.Cb3_BoostX;
		txtFastcook.text = "x" + GameSetting.Cb3_BoostX;
		txtNMC.text = "x" + GameSetting.Cb3_BoostX;
		txtNMT.text = "x" + GameSetting.Cb3_BoostX;
	}

	/// <summary>
	/// Shows only the first six boost icons at Cb2_BoostX, and moves the panel to y 140.
	/// </summary>
	private void ShowCombo2()
	{
		groupFull.transform.localPosition = new Vector3(0f, 140f, 0f);
		iCon_Nobunrt.SetActive(true);
		iCon_Timer.SetActive(true);
		iCon_x2Coin.SetActive(true);
		iCon_Speed.SetActive(true);
		iCon_paitence.SetActive(true);
		iCon_fastCook.SetActive(true);
		iCon_NMT.SetActive(false);
		iCon_NMC.SetActive(false);
		iCon_2nd.SetActive(false);
		iCon_Fashion.SetActive(false);
		txtNoBurn.text = "x" + GameSetting.Cb2_BoostX;
		txtTimer.text = "x" + GameSetting.Cb2_BoostX;
		txtx2Coins.text = "x" + GameSetting.Cb2_BoostX;
		txtSpeed.text = "x" + GameSetting.Cb2_BoostX;
		txtPatience.text = "x" + GameSetting.Cb2_BoostX;
		txtFastcook.text = "x" + GameSetting.Cb2_BoostX;
	}

	/// <summary>
	/// Shows only the NMT, NMC and 2nd icons at Cb1_BoostX, also at y 140.
	/// </summary>
	private void ShowCombo1()
	{
		groupFull.transform.localPosition = new Vector3(0f, 140f, 0f);
		iCon_Nobunrt.SetActive(false);
		iCon_Timer.SetActive(false);
		iCon_x2Coin.SetActive(false);
		iCon_Speed.SetActive(false);
		iCon_paitence.SetActive(false);
		iCon_fastCook.SetActive(false);
		iCon_NMT.SetActive(true);
		iCon_NMC.SetActive(true);
		iCon_2nd.SetActive(true);
		iCon_Fashion.SetActive(false);
		txtNMC.text = "x" + GameSetting.Cb1_BoostX;
		txtNMT.text = "x" + GameSetting.Cb1_BoostX;
		txt2nd.text = "x" + GameSetting.Cb1_BoostX;
	}

	/// <summary>
	/// Shows all nine boost icons at Cb1_BoostX, matching combo 4's layout and position.
	/// </summary>
	private void ShowStaterPack()
	{
		groupFull.transform.localPosition = new Vector3(0f, 205f, 0f);
		iCon_Nobunrt.SetActive(true);
		iCon_Timer.SetActive(true);
		iCon_x2Coin.SetActive(true);
		iCon_Speed.SetActive(true);
		iCon_paitence.SetActive(true);
		iCon_fastCook.SetActive(true);
		iCon_NMT.SetActive(true);
		iCon_NMC.SetActive(true);
		iCon_2nd.SetActive(true);
		iCon_Fashion.SetActive(false);
		txtNoBurn.text = "x" + GameSetting.Cb1_BoostX;
		txtTimer.text = "x" + GameSetting.Cb1_BoostX;
		txtx2Coins.text = "x" + GameSetting.Cb1_BoostX;
		txtSpeed.text = "x" + GameSetting.Cb1_BoostX;
		txtPatience.text = "x" + GameSetting.Cb1_BoostX;
		txtFastcook.text = "x" + GameSetting.Cb1_BoostX;
		txtNMC.text = "x" + GameSetting.Cb1_BoostX;
		txtNMT.text = "x" + GameSetting.Cb1_BoostX;
		txt2nd.text = "x" + GameSetting.Cb1_BoostX;
	}

	/// <summary>
	/// Hides every boost icon, so only the coin and gem entries remain visible, with the panel at y
	/// 205.
	/// </summary>
	private void ShowSO()
	{
		groupFull.transform.localPosition = new Vector3(0f, 205f, 0f);
		iCon_Nobunrt.SetActive(false);
		iCon_Timer.SetActive(false);
		iCon_x2Coin.SetActive(false);
		iCon_Speed.SetActive(false);
		iCon_paitence.SetActive(false);
		iCon_fastCook.SetActive(false);
		iCon_NMT.SetActive(false);
		iCon_NMC.SetActive(false);
		iCon_2nd.SetActive(false);
		iCon_Fashion.SetActive(false);
	}

	/// <summary>
	/// Plays the click sound plus LstSounds[16]. For most pack types the shop's currency images are
	/// preferred when a shop exists, with the map's top bar as the fallback. This method calls Hide
	/// itself only for starter or special-offer packs when no top bar exists.
	/// </summary>
	public void Claim_IAP()
	{
		AudioManage.instance.PlayButtonClick();
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
		switch (_packType)
		{
		case PACK_IAP.COINS_PACK1:
		case PACK_IAP.COINS_PACK2:
		case PACK_IAP.COINS_PACK3:
		case PACK_IAP.COINS_PACK4:
		case PACK_IAP.COINS_PACK5:
		case PACK_IAP.COINS_PACK6:
			// When neither a shop nor a map handler exists, no effect starts for coin or gem
			// packs.
			if ((bool)ShopController.Instance)
			{
				LstEffect[0].OnClickEffect(ShopController.Instance.imgCoin);
			}
			else if ((bool)UIMapHandle.Instance)
			{
				LstEffect[0].OnClickEffect(TopBarMap.Instance.imgCoins);
			}
			break;
		case PACK_IAP.GEMS_PACK1:
		case PACK_IAP.GEMS_PACK2:
		case PACK_IAP.GEMS_PACK3:
		case PACK_IAP.GEMS_PACK4:
		case PACK_IAP.GEMS_PACK5:
		case PACK_IAP.GEMS_PACK6:
			if ((bool)ShopController.Instance)
			{
				LstEffect[1].OnClickEffect(ShopController.Instance.imgGem);
			}
			else if ((bool)UIMapHandle.Instance)
			{
				LstEffect[1].OnClickEffect(TopBarMap.Instance.imgGems);
			}
			break;
		// Starter and special-offer packs aim only at the top bar; without one they skip the
		// effects and close the popup directly.
		case PACK_IAP.STARTERPACK:
			if ((bool)TopBarMap.Instance)
			{
				LstEffect[2].OnClickEffect(TopBarMap.Instance.imgCoins);
				LstEffect[3].OnClickEffect(TopBarMap.Instance.imgGems);
			}
			else
			{
				Hide();
			}
			break;
		case PACK_IAP.SPECIAL_OFFER:
			if ((bool)TopBarMap.Instance)
			{
				LstEffect[2].OnClickEffect(TopBarMap.Instance.imgCoins);
				LstEffect[3].OnClickEffect(TopBarMap.Instance.imgGems);
			}
			else
			{
				Hide();
			}
			break;
		case PACK_IAP.COMBO_PACK1:
		case PACK_IAP.COMBO_PACK2:
		case PACK_IAP.COMBO_PACK3:
		case PACK_IAP.COMBO_PACK4:
			// Each combo effect runs only if its own GameObject is active, so a combo can start a
			// coin effect, a gem effect, both, or neither.
			if (LstEffect[2].gameObject.activeSelf)
			{
				if ((bool)ShopController.Instance)
				{
					LstEffect[2].OnClickEffect(ShopController.Instance.imgCoin);
				}
				else if ((bool)UIMapHandle.Instance)
				{
					LstEffect[2].OnClickEffect(TopBarMap.Instance.imgCoins);
				}
			}
			if (!LstEffect[3].gameObject.activeSelf)
			{
				break;
			}
			// The break after the shop branch keeps the map branch from also running when both are
			// present.
			if ((bool)ShopController.Instance)
			{
				LstEffect[3].OnClickEffect(ShopController.Instance.imgGem);
				break;
			}
			if ((bool)UIMapHandle.Instance)
			{
				LstEffect[3].OnClickEffect(TopBarMap.Instance.imgGems);
			}
			break;
		}
		// Runs after every claim, so a boost shop that is open shows the counts granted by the
		// pack.
		if ((bool)BuyBosster.Instance)
		{
			BuyBosster.Instance.ReUpdateBoots();
		}
		// Only in gameplay with no shop open does a claim go on to the win check, which can send
		// the player back to the map.
		if ((bool)UIGamePlayHandle.Instance && !ShopController.Instance)
		{
			checkShowPopUp();
		}
	}

	/// <summary>
	/// Refreshes the shop and top-bar currency displays with animation, then deactivates the panels
	/// and button so the next showing starts hidden. Deactivating this object runs OnDisable, which
	/// clears Instance, and stops any coroutine still running here.
	/// </summary>
	public void Hide()
	{
		if ((bool)ShopController.Instance)
		{
			ShopController.Instance.UpdateCoinGemShop(isAnim: true);
		}
		if ((bool)TopBarMap.Instance)
		{
			TopBarMap.Instance.UpdateCoinsGemEffect();
		}
		groupFull.SetActive(false);
		groupSmall.SetActive(false);
		ClaimBtn.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Proceeds only after a won game and while the gameplay UI still exists.
	/// </summary>
	private void checkShowPopUp()
	{
		if (GameSetting.isGamewin && (bool)UIGamePlayHandle.Instance)
		{
			Loading(0, GameConstan.id_map);
		}
	}

	/// <summary>
	/// Activates the gameplay loading object and starts loading nextScene; the caller passes
	/// GameConstan.id_map.
	/// </summary>
	private void Loading(int timeAnimation, int nextScene)
	{
		UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
		UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
	}
}
