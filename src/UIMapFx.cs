/*
 * Animates the world map's button groups and tracks two things while the map is open. Once a
 * second it switches the network icon between an online and an offline sprite. It also awards an
 * achievement point for daily play, keeping the last award time under a saved key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIMapFx : MonoBehaviour {
    public GameObject listbtTop;
    public GameObject ListbtLeft;
    public GameObject ListbtRight;
    [SerializeField]
    private Image iconNetwork;
    [SerializeField]
    private Sprite[] sprNetwork;

    private void OnEnable() {
        // OnEnable runs before Start on first activation, so the check runs twice in a row; the
        // second call finds the stamp just written, under a day old, and awards nothing more.
        OnCheckTimePlay();
    }

    private void OnCheckTimePlay() {
        DateTime currentTime = DateTime.Now;
        if (!PlayerPrefs.HasKey("TIME_PLAY")) {
            PlayerPrefs.SetString("TIME_PLAY", currentTime.ToString());
            // The first check ever awards a point and stores the time.
            AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
        } else {
            string date = PlayerPrefs.GetString("TIME_PLAY");
            // Parses with the current culture, matching how ToString wrote the value; a stamp this
            // culture can't read (saved under another language or region) yields MinValue, so the
            // day counts and the stamp is saved again.
            DateTime lastLogin;
            DateTime.TryParse(date, out lastLogin);
            TimeSpan timespan = currentTime - lastLogin;
            // Days counts whole 24-hour spans: a stamp at 20:00 checked at 19:00 the next day
            // gives 0, so nothing is awarded until 20:00.
            if (timespan.Days >= 1) {
                AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
                PlayerPrefs.SetString("TIME_PLAY", currentTime.ToString());
            }
        }
    }

    private void Start() {
        EffectButton();
        // Polls every second, starting at once, until this component is destroyed or disabled.
        InvokeRepeating("CheckNetWork", 0, 1);
        this.OnCheckTimePlay();
    }

    private void CheckNetWork() {
        if (SkeletonIRVExample.HasInternet()) {
            iconNetwork.sprite = sprNetwork[0];
        } else {
            iconNetwork.sprite = sprNetwork[1];
        }
    }

    private void EffectButton() {
        // From() moves each group from these world positions to where it was placed, over one
        // second.
        listbtTop.transform.DOMove(new Vector3(0f, 100f, 0f), 1f).From();
        ListbtLeft.transform.DOMove(new Vector3(-64, 0f, 0f), 1f).From();
        ListbtRight.transform.DOMove(new Vector3(59f, 0f, 0f), 1f).From();
    }

    public void EffectButtonHiden() {
        // Sends the groups back out to the same positions EffectButton brings them in from, over
        // two seconds.
        listbtTop.transform.DOMove(new Vector3(0f, 100f, 0f), 2f);
        ListbtLeft.transform.DOMove(new Vector3(-64, 0f, 0f), 2f);
        ListbtRight.transform.DOMove(new Vector3(59f, 0f, 0f), 2f);
    }
}
