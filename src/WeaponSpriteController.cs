/*
 * The first instance becomes the shared instance, survives scene loads, caches the gun count and
 * initializes GunData; it then serves gun sprites by ID.
 */
using UnityEngine;

public class WeaponSpriteController : MonoBehaviour {

    public static WeaponSpriteController instance;
	public Gun[] gunsInfo;
    [HideInInspector]
    public int count;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            count = gunsInfo.Length;

            GunData.Initialize();
        }

    }
	
	public Sprite weaponSprites(int id) {


		foreach (Gun g in gunsInfo) {
			
			if (g.ID == id){
				
				return g.GunTexture;
			}
			
			
		}
		
		// When no ID matches, falls back to the first gun's sprite.
		return gunsInfo[0].GunTexture;
		
	}
    public Sprite weaponSpritesById(int id)
    {


        // Assumes IDs run 1..gunsInfo.Length in array order; an id of 0, or one beyond the length,
        // throws IndexOutOfRangeException.
        return gunsInfo[id-1].GunTexture;


    }


}
