/*
 * Shows one gun in the selection list as locked or unlocked, selected or not, and passes touches
 * to GunSelect. Init runs on every enable and checks GunData.GunIsBought for GunNum; an unbought
 * gun gets half-alpha sprite tint and the lock icon. Touches pass only while Clicker.touchLock is
 * false; release sends GunNum and Lock.
 */
using UnityEngine;

public class GunChoosenStamp:MonoBehaviour{	
	public GunSelect gunselect;
	
	public int GunNum;
	
	public TextMesh GunName;
	public SpriteRenderer GunTexture;
	
	public GameObject LockIco;
	public GameObject UnlockIco;
	public GameObject Selected;
	public GameObject NotSelected;
	
	public bool Lock = true;
	
	// Use this for initialization
	void Start () {
	}
	
	public void SetSelected(bool selected)
	{
		if(selected)
		{
			Selected.SetActive(true);
			NotSelected.SetActive(false);
		}
		else
		{
			NotSelected.SetActive(true);
			Selected.SetActive(false);
		}
	}
	
	public void OnEnable(){
		Init();
	}
	
	public void Init(){
		if(GunData.GunIsBought(GunNum))
		{
			Lock=false;
		}
		else{
			Lock=true;
		}
		
		if(Lock){
			GunTexture.GetComponent<Renderer>().material.SetColor("_Color", new Color(1,1,1,0.5f));
			LockIco.SetActive(true);
			UnlockIco.SetActive(false);
		}else{
			GunTexture.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
			LockIco.SetActive(false);
			UnlockIco.SetActive(true);
		}
	}
	
	void OnMouseDown()
	{
		if(!Clicker.touchLock){gunselect.OnTouchDown1();}
	}
	
	void OnMouseDrag()
	{
		if(!Clicker.touchLock){gunselect.OnTouchDrag1();}
	}
	
	void OnMouseUp()
	{
		if(!Clicker.touchLock){gunselect.OnTouchUp1(GunNum,Lock);}
	}
}
