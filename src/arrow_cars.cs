/*
 * Runs the car shop's Next and Back arrows. The static portion_no picks a car; its texture goes on
 * the shared car_material, and its index is saved as currentcar. Saved ownership flags decide
 * whether the lock, price and buy objects or the play object are shown, and the arrows hide at
 * either end of the list.
 */
using UnityEngine;


[System.Serializable]
public class arrow_cars : MonoBehaviour {
public Texture2D normal_texture ;
public Texture2D selectr_texture;
public AudioClip btn_sound ;
public Arrows btn=Arrows.Next;
static public int portion_no;
public GameObject lock_g ;
public GameObject buy_g;
public GameObject play_g;
public GUITexture gui_price ;
public Texture2D[] tex_price ;

 public string shop_type  ;
 public int current_car;
 int total_price ;
 public GUIText text_total;
 public Material car_material ;
 public Texture2D []  car_texture ;
 public static int total_level_unlock=10;
  public GUITexture gui_next ;
 public GUITexture gui_back;
 
public void Start ()
{
	// Every shop visit starts on car 0, with the Back arrow hidden.
	portion_no=0 ;
	 gui_back.gameObject.SetActive(false);
total_price=PlayerPrefs.GetInt("totolprice") ;
text_total.text=total_price+""; 
// Car 0 is marked owned under both key styles on each start, so the first car shows Play.
PlayerPrefs.SetInt(shop_type+0,1) ;
 PlayerPrefs.SetInt("is_car_buyed"+0,1) ;
 PlayerPrefs.SetInt("currentcar",portion_no);
  car_material.mainTexture=car_texture[portion_no];

if(PlayerPrefs.GetInt("is_car_buyed"+portion_no)==1)
{
	lock_g.gameObject.SetActive(false);
	gui_price.gameObject.SetActive(false);
	buy_g.gameObject.SetActive(false);
	play_g.gameObject.SetActive(true);
}
else
{
	lock_g.gameObject.SetActive(true);
	gui_price.gameObject.SetActive(true);
	buy_g.gameObject.SetActive(true);
	play_g.gameObject.SetActive(false);
}
}

public  void play_btn_sound()
{
if(PlayerPrefs.GetInt("sound")==1)
	GetComponent<AudioSource>().PlayOneShot(btn_sound);
}
public void Update ()
{
	if(Input.touchCount>0)
		{
	for(int i=0;i<Input.touchCount;i++)
			{
			Touch touch=Input.GetTouch(i);


			if(touch.phase==TouchPhase.Began)	if(GetComponent<GUITexture>().HitTest(touch.position))
					{
						GetComponent<GUITexture>().texture=selectr_texture;
						
						play_btn_sound();
					}

			

			   if(touch.phase==TouchPhase.Ended)	
			   			{
			   			  if(GetComponent<GUITexture>().HitTest(touch.position))
					
						
						ActionUp();
						GetComponent<GUITexture>().texture=normal_texture;
			   			}


			}
		}
	

  if(btn==Arrows.Next && IsMobile()  && Input.GetKeyDown(KeyCode.Escape) )
		Application.LoadLevel("mainmenu");

}

public void OnMouseEnter ()
{
	if(!IsMobile())
	{
		GetComponent<GUITexture>().texture=selectr_texture ;
		
		// Unlike touch, which clicks on press, the mouse clicks on hover.
		play_btn_sound();
	}
}

public void OnMouseExit ()
{	
	   if(!IsMobile())
		GetComponent<GUITexture>().texture=normal_texture ;
}

public void  OnMouseUp()
{
	
 		if(!IsMobile())
		
			ActionUp();

	
}

public void ActionUp()
{
	switch(btn)
	{
		case Arrows.Next:
		// The index stays within 0 and car_texture.Length-1. At either end a press leaves it
		// unchanged but still refreshes the view below.
		if(portion_no<car_texture.Length-1)
			portion_no++;

	break;
	case Arrows.Back: 
	if(portion_no>0)							
			portion_no--;
	break;
	}
	 // Saved on every press, even when the index did not move.
	 PlayerPrefs.SetInt("currentcar",portion_no);
	
		if(PlayerPrefs.GetInt("is_car_buyed"+portion_no)==1)
			{	
				lock_g.gameObject.SetActive(false);
				gui_price.gameObject.SetActive(false);
				buy_g.gameObject.SetActive(false);
				play_g.gameObject.SetActive(true);
			}
		else
			{
				lock_g.gameObject.SetActive(true);
				gui_price.gameObject.SetActive(true);
				buy_g.gameObject.SetActive(true);
				play_g.gameObject.SetActive(false);
			}
	
		// tex_price is indexed by the same car number, so it needs as many entries as car_texture.
		gui_price.texture=tex_price[portion_no] ;
		
		car_material.mainTexture =car_texture[portion_no] ;
// Arrow visibility follows the index: on car 0 only Next shows, on the last car only Back, and in
// between both.
if(portion_no==0)
	{
		gui_next.gameObject.SetActive(true);
		gui_back.gameObject.SetActive(false);
	}
else if (portion_no==car_texture.Length-1)
	{
		gui_next.gameObject.SetActive(false);
		gui_back.gameObject.SetActive(true);
	}
else
	{
		gui_next.gameObject.SetActive(true);
		gui_back.gameObject.SetActive(true);
	}
    		
}

public bool IsMobile ()
{
	return (Application.platform == RuntimePlatform.Android);
}
}
