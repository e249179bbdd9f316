/*
 * Store entry that on Start copies IAPValue into ID and uses it to fill the optional Gold and
 * Silver texts from PurchaseData. It then schedules UpdatePrice by name, once immediately and
 * every second after. A click returns 0 and does nothing else.
 */
using UnityEngine;

public class SinglePurchaseItem : MonoBehaviour, IClickable
{
    public string ID;

    public string IAPKey;
    public string IAPValue;
    public TextMesh Price;
    public TextMesh Gold;
    public TextMesh Silver;

    private bool setPrice;
    private float time = 2f;

    // Use this for initialization
    void Start()
    {
        ID = IAPValue;

        if (Gold != null)
        {
            Gold.text = PurchaseData.GetRealGold(ID).ToString();
        }
        if (Silver != null)
        {
            Silver.text = PurchaseData.GetRealSilver(ID).ToString();
        }


        InvokeRepeating("UpdatePrice", 0, 1);
    }

    void UpdatePrice()
    {
    }

    public float Clicked()
    {
        return 0;
    }
}
