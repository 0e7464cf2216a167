/*
 * Holds a static MissonItem property, a MissonItem list and achievement text and icon references;
 * Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissonController : MonoBehaviour
{

    public static MissonItem Instant { get; set; }

    public List<MissonItem> listMissonItem = new List<MissonItem>();

    public Text txtAchievement;
    public Text txtAchievementDone;
    public GameObject iconNote;
    void Start()
    {

    }

    void Update()
    {

    }

}
