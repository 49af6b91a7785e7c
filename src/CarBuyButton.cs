/*
 * Acts as a buy button for the car at index arrow_cars.portion_no, showing the highlight texture
 * on touch start or hover. ActionUp runs when a touch ends over the button on Android, or on
 * mouse-up on other platforms. It debits the balance saved in PlayerPrefs, marks the car owned and
 * current, and swaps the lock and price objects for start_.
 */
using UnityEngine;
[System.Serializable]
public class CarBuyButton : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;

	public int total_doller; 
	/// <summary>
	/// Needs an entry for every value arrow_cars.portion_no can hold, or ActionUp throws.
	/// </summary>
	public int[] price;
	public GameObject car_price;
	public GUIText text_total;
	public GameObject lock_;
	public GameObject start_;
	public GameObject auto;
	public GameObject manual;
	
	// Use this for initialization
	public virtual void  Start (){
	
	}
	public virtual void  play_btn_sound (){
		// A missing "sound" key reads as 0, so the click stays silent.
		if (PlayerPrefs.GetInt("sound")==1)
			GetComponent<AudioSource>().PlayOneShot(btn_sound);
	
	}	
	// Update is called once per frame
	public virtual void  Update (){
	if (Input.touchCount > 0){
		
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began){
                    if (GetComponent<GUITexture>().HitTest(touch.position)) {
                        GetComponent<GUITexture>().texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                if (touch.phase == TouchPhase.Ended){
                    if (GetComponent<GUITexture>().HitTest(touch.position))
                        ActionUp();
                    // Resets on every ended touch, even one lifted off the button.
                    GetComponent<GUITexture>().texture = normal_texture;
                }
			}
		}
	}
	public virtual void  OnMouseEnter (){
		if(IsMobile() == false)
		GetComponent<GUITexture>().texture = selectr_texture;
	}
	public virtual void  OnMouseExit (){
		if(IsMobile() == false)
		GetComponent<GUITexture>().texture = normal_texture;
	}
	public virtual void  OnMouseUp (){
	if(IsMobile() == false)
		ActionUp();
	}
	public virtual void  ActionUp (){
		total_doller = PlayerPrefs.GetInt("totolprice");
		Debug.Log("total_doller = " + total_doller + "price  = " + price[arrow_cars.portion_no] );
		// With 500 saved and a price of 300, 200 is stored; with 200 and a price of 300 nothing
		// changes, yet the text still shows 200.
		if(total_doller >= price[arrow_cars.portion_no])
		{
			 total_doller = total_doller - price[arrow_cars.portion_no];
			PlayerPrefs.SetInt("totolprice",total_doller);
			PlayerPrefs.SetInt("is_car_buyed"+arrow_cars.portion_no,1);
			GetComponent<GUITexture>().gameObject.SetActive(false);
			lock_.active = false;
			PlayerPrefs.SetInt("currentcar", arrow_cars.portion_no);
			start_.active = true;	
			car_price.active = false;
		}
		text_total.text = ""+total_doller+"";		
	}
	public virtual bool  IsMobile (){
		
		return Application.platform == RuntimePlatform.Android;
	}
}
