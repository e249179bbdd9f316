/*
 * Shows a buyable button for the currently active special pack. Start adds a Button that calls Buy
 * on this object, then runs Init. Init clones the specialPacks prefab whose ID matches
 * SpecialPack's active ID, places it at the placeholder, scales it and hands its buttonToAnim to
 * ButtonAnim. Buy forwards to the cloned SpecialOfferButton. Calling Init again destroys the
 * earlier clone before it picks a new one.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ShowActiveSpecialPack : MonoBehaviour {

    private Button button;
    private Vector3 position;
    public static ShowActiveSpecialPack instance;

    public bool isIngame;

    public Transform placeHolder;

    public pack[] specialPacks;

    private SpecialOfferButton Item;

    private ButtonAnim buttonAnim;
    private string purchaseId;
    // Use this for initialization
    void Start () {
        gameObject.AddComponent<Button>();
        button = gameObject.GetComponent<Button>();
        button.control = this;
        button.methodToCall = "Buy";
        instance = this;
        Init();
    }

    /// <summary>
    /// Multiplies the cloned prefab's own scale, so 1 becomes 0.8 by default.
    /// </summary>
    public float scale = 0.8f;

    public void Init()
    {
        // The placeholder only supplies a position and is kept hidden.
        placeHolder.gameObject.SetActive(false);
        position = placeHolder.position;
        if (Item != null)
        {
            Destroy(Item.gameObject);
        }
        Item = new SpecialOfferButton();
        GameObject packObject = null;
        for (int i = 0; i < specialPacks.Length; i++)
        {
            // Clones the first entry whose ID matches the active pack. If none matches, the button
            // is hidden until a later call finds one.
            if (SpecialPack.GetActiveSpecialPack().GetId() == specialPacks[i].ID)
            {
                packObject = Instantiate(specialPacks[i].go, position, gameObject.transform.rotation);
                break;
            }
        }
        gameObject.SetActive(packObject != null);
        if (packObject == null)
            return;
        packObject.transform.parent = gameObject.transform;
        packObject.transform.localScale = packObject.transform.localScale * scale;
        // The position is reapplied after parenting and scaling so the clone sits exactly on the
        // placeholder.
        packObject.transform.position = position;
        Item = packObject.GetComponent<SpecialOfferButton>();
        Item.IsShopItem = false;
        Item.IdOfSpecialPack = SpecialPack.GetActiveSpecialPack().GetId();
        Item.Initialize();
        buttonAnim = GetComponent<ButtonAnim>();
        buttonAnim.Init(Item.buttonToAnim);
    }

    public void Buy()
    {
        Item.Buy();
    }
}
