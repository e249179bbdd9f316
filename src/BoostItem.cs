/*
 * One entry in a boost shop strip. It lays out its own parts and forwards mouse presses, drags,
 * releases and buys, with its boost, to its BoostItemController.
 */
using UnityEngine;

public class BoostItem : MonoBehaviour
{
	public BoostItemController boostItemController;
    public SpriteRenderer BoostPlaceHolder;
    public bool Infinite;
    public TextMesh Name;
    public TextMesh Desc;
    public TextMesh Cost;
    public BoostEnum boost;
	public GameObject InfiniteIco;
	public TextMesh Amount;
    float time;
	public GameObject ColorBg;
    // Use this for initialization
    void Start()
    {
        // DOUBLE_EXPERIENCE moves its icon to local x = 18.
        if (boost == BoostEnum.DOUBLE_EXPERIENCE)
        {
            Vector3 v = BoostPlaceHolder.transform.localPosition;
            v.x = 18f;
            BoostPlaceHolder.transform.localPosition = v;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

	public void Init()
	{
		// An infinite item shows its description and infinite icon and hides the amount; a finite
		// item does the reverse.
		Amount.gameObject.SetActive (!Infinite);
		Desc.gameObject.SetActive (Infinite);
		InfiniteIco.SetActive (Infinite);
	}

    void OnMouseDown()
    {
        // While Clicker.touchLock is set, none of the press, drag or release reach the controller.
        if (!Clicker.touchLock)
        {
            boostItemController.OnTouchDown1();
        }


    }

    void OnMouseDrag()
    {
        if (!Clicker.touchLock)
        {
            boostItemController.OnTouchDrag1();
        }


    }

    void OnMouseUp()
    {
        if (!Clicker.touchLock)
        {
            boostItemController.OnTouchUp1(boost);
        }
    }



    public void Buy()
    {

        boostItemController.Buy(boost);
    }


}
