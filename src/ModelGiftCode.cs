/// <summary>
/// Holds one gift code's coin and gem amounts, its state and a device id.
/// </summary>
[System.Serializable]
public class ModelGiftCode
{
    public string code;
    public int amountCoin;
    public int amountGem;
    public int state;
    public string deviceID;

}
