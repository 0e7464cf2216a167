/*
 * Holds a character entry's serialized shop data, UI references and a Spine skeleton that plays an
 * animation by name.
 */
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelCharacter {
    public int id;
    public string name;
    public int gemPrice, coinPrice, unlockAt;
    public Image imgUse, imgItem;
    public GameObject imgLight, imgCoin, imgGem;
    public Text txtCoin, txtGem, txtDescription, txtLock;
    public SkeletonGraphic animationCharacter;
    public int data;
    /// <summary>
    /// Initialize(true) rebuilds the skeleton first, so the named animation always starts fresh on
    /// track 0.
    /// </summary>
    public void OnPlayAnim(string _name, bool _loop) {
        animationCharacter.Initialize(true);
        animationCharacter.AnimationState.SetAnimation(0, _name, _loop);
    }
}
