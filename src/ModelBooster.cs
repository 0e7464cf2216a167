/*
 * Holds the serialized UI text and image references for one booster slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelBooster {
  public Text txtQuantity, txtUnlockLevel;
  public Image imgItemLock, imgBG, imgBGuse, imgUse, imgLock, imgIcon, imgQuanity, imgCheck, imgPlus;
}
