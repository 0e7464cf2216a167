/*
 * Shows the current coin total when enabled, then after 0.5 s flies to _target, starts GameWin's
 * double-coin text and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RanDomRewardVideo : MonoBehaviour {

	[SerializeField] private Text numberCoin;
	
	public Transform _target;

	private void OnEnable()
	{
	    numberCoin.text = GameSetting.Current_Coins.ToString();
	    StartCoroutine(Move());
	}
	

	IEnumerator Move()
	{
		yield return  new WaitForSeconds(0.5f);
        // SetUpdate(true) makes the tween ignore Time.timeScale.
        transform.DOMove(_target.position, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            GameWin.Instance.PlayTextDoubleCoins();
            gameObject.SetActive(false);
        });
	}
} 
