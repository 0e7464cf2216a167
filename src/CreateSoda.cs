/*
 * Shows the product image with a sprite loaded from Resources when isFull is set, and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateSoda : MonoBehaviour {
    public Image ImgProduct;
    public bool isFull;

    public void InitSoda () {
        if (isFull) {
            ImgProduct.gameObject.SetActive (true);
            ImgProduct.sprite = Resources.Load<Sprite> ("GamePlay/Room/Product/we");
            // Resizes the image to the loaded sprite's own pixel size.
            ImgProduct.SetNativeSize ();
        } else {
            ImgProduct.gameObject.SetActive (false);
        }
    }
}
