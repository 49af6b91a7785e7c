/*
 * Pages the level-select grid and draws each slot's number, star image and lock from saved
 * progress. The static portion_no is the current page; it is shared by all instances, kept across
 * scene loads and read by levelno. Next and Back buttons change it in ActionUp and redraw the
 * slots at once. Update also advances a small animation state machine that redraws the slots when
 * an outgoing slide clip finishes and then plays the incoming one.
 */
using UnityEngine;


[System.Serializable]
public class arrow : MonoBehaviour {
public Texture2D normal_texture;
public Texture2D selectr_texture;
public AudioSource audio_source ;
public int levelno=1;
public Arrow btn=Arrow.Next;
public GUITexture Portion_gui ;
public Texture2D[] portion_Texture ;
/// <summary>
/// Page index, kept between 0 and 4 by ActionUp, so portion_Texture needs at least five entries.
/// </summary>
static public int portion_no;
public GameObject[] lock_ ;
public GUITexture[] star_gui;
public Texture2D[] star_Texture;
public GUIText[] levelno_gui;
public GameObject _level_window ;
public Animation_status animation_Status=Animation_status.idle;
public static int total_level_unlock=10;
int slot;
public void Start (){
 	// On first launch the saved unlock count is seeded to 1, so only level 1 is open.
 	if(!PlayerPrefs.HasKey("Total_unlock_levels")) PlayerPrefs.SetInt("Total_unlock_levels",1) ;
 	    total_level_unlock=PlayerPrefs.GetInt("Total_unlock_levels");
	        for ( int i=0 ; i < levelno_gui.Length ; i++)
            {
   
            // Slots are numbered from 1 across pages: with 16 slots, slot 0 on page 1 shows level
            // 17. levelno assumes 16 levels per page, so the two agree only when levelno_gui holds
            // 16 entries.
            levelno_gui[i].text=""+(i+1+(portion_no*levelno_gui.Length));     
                        	// The saved star count for that level indexes star_Texture. A level
                        	// with no saved key reads 0, so star_Texture[0] is shown for unplayed
                        	// levels, and the array must cover the highest stored count.
                        	star_gui[i].texture=star_Texture[PlayerPrefs.GetInt("LevelStars"+(i+1+(portion_no*levelno_gui.Length)))];
                 // Compares the 0-based level index with the count, so a count of 1 leaves only
                 // level 1 open. For example, slot 0 on page 1 (index 16) is locked while the
                 // count is 16 or less.
                 if((portion_no*levelno_gui.Length+i) >= total_level_unlock  )	
                {
                lock_[i].SetActive(true);
                levelno_gui[i].gameObject.SetActive(false);
                }
                
                else{
                lock_[i].SetActive(false);		
                levelno_gui[i].gameObject.SetActive(true); 				

                }


            
            }

}

public void play_btn_sound(){
if(PlayerPrefs.GetInt("sound")==1)
audio_source.Play();
}
public void Update ()
{ 

	if(Input.touchCount>0)
		{
	for(int i=0;i<Input.touchCount;i++)
			{
			Touch touch=Input.GetTouch(i);


			// Touch is handled here for highlight, click and action. The press must begin on the
			// button, and the action fires when a touch ends on it, while the texture resets on
			// any ended touch.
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

 // Each out state waits until its outgoing clip on _level_window stops, redraws the slots for the
 // new page and starts the matching in clip. Each in state returns to idle when that clip ends.
 switch(animation_Status)
 	{
	 case Animation_status.idle :
	 
	 
	 break;
	 
	 	 	 	 case Animation_status.l_animation_in:
	 	if(!_level_window.GetComponent<Animation>().IsPlaying("selection_l_in"))
	 	animation_Status=Animation_status.idle;
	 
	 break;


	
	 	 	 	 case Animation_status.l_animation_out:
	 	if(!_level_window.GetComponent<Animation>().IsPlaying("selection_l_out"))
	 	{
		for ( slot=0 ; slot < levelno_gui.Length ; slot++)
            {
   
            levelno_gui[slot].text=""+(slot+1+(portion_no*levelno_gui.Length));         
               	star_gui[slot].texture=star_Texture[PlayerPrefs.GetInt("LevelStars"+(slot+1+(portion_no*levelno_gui.Length)))];

                if((portion_no*levelno_gui.Length+slot) >= total_level_unlock  )	
                {
                lock_[slot].SetActive(true);
                levelno_gui[slot].gameObject.SetActive(false);
                // Locked slots also lose their number text here, which Start does not clear.
                levelno_gui[slot].text="";         
                }
                
                else{
                lock_[slot].SetActive(false);		
                levelno_gui[slot].gameObject.SetActive(true); 				
                }
            }
		_level_window.GetComponent<Animation>().Play("selection_l_in");
	 	animation_Status=Animation_status.l_animation_in;
	 	}
	 break;

	  	 	case Animation_status.r_animation_in:
	 	if(!_level_window.GetComponent<Animation>().IsPlaying("selection_r_in"))
	 	animation_Status=Animation_status.idle;
	 
	 break;

	   	 	case Animation_status.r_animation_out:
	 	if(!_level_window.GetComponent<Animation>().IsPlaying("selection_r_out"))
	 	{ 
 		for ( slot=0 ; slot < levelno_gui.Length ; slot++)
            {
         		 levelno_gui[slot].text=""+(slot+1+(portion_no*levelno_gui.Length));
                	star_gui[slot].texture=star_Texture[PlayerPrefs.GetInt("LevelStars"+(slot+1+(portion_no*levelno_gui.Length)))];
	     
                	if((portion_no*levelno_gui.Length+slot) >= total_level_unlock  )	
                	{
                	lock_[slot].active=true;
                	levelno_gui[slot].gameObject.active=false;
                	levelno_gui[slot].text="";         
                	}
                	else
                	{
                	lock_[slot].active=false;		
                	levelno_gui[slot].gameObject.active=true; 				
                	}

            }
	 	_level_window.GetComponent<Animation>().Play("selection_r_in");
	 	animation_Status=Animation_status.r_animation_in;
	 	}
	 break;

 
 }
 
      // On Android, Escape on a Next arrow returns to the main menu scene.
      if(btn==Arrow.Next && IsMobile()  && Input.GetKeyDown(KeyCode.Escape) )
		Application.LoadLevel("mainmenu");		
 

}

public void OnMouseEnter ()
{
	if(!IsMobile())
	GetComponent<GUITexture>().texture=selectr_texture ;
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
		case Arrow.Next:
		// Runs only when no slide is playing and the grid is not already on the last page, so the
		// shared portion_no cannot step past 4.
		if(animation_Status==Animation_status.idle && portion_no!=4)
		{
			if(portion_no<4) portion_no++;
		
			Portion_gui.texture=portion_Texture[portion_no] ;



		
		for ( slot=0 ; slot < levelno_gui.Length ; slot++)
            {
         		 levelno_gui[slot].text=""+(slot+1+(portion_no*levelno_gui.Length));
                	star_gui[slot].texture=star_Texture[PlayerPrefs.GetInt("LevelStars"+(slot+1+(portion_no*levelno_gui.Length)))];
	     
                	if((portion_no*levelno_gui.Length+slot) >= total_level_unlock  )	
                	{
                	lock_[slot].active=true;
                	levelno_gui[slot].gameObject.active=false;
                	levelno_gui[slot].text="";         
                	}
                	else
                	{
                	lock_[slot].active=false;		
                	levelno_gui[slot].gameObject.active=true; 				
                	}



            }
		
	}
	break;
	case Arrow.Back: 
	// Mirrors Next: it acts only when idle and not on the first page.
	if(animation_Status==Animation_status.idle && portion_no!=0)
		{
		if(portion_no>0)		portion_no--;
				 
		Portion_gui.texture=portion_Texture[portion_no] ;

  		for ( slot=0 ; slot < levelno_gui.Length ; slot++)
            {
         		 levelno_gui[slot].text=""+(slot+1+(portion_no*levelno_gui.Length));
                	star_gui[slot].texture=star_Texture[PlayerPrefs.GetInt("LevelStars"+(slot+1+(portion_no*levelno_gui.Length)))];
	     
                	if((portion_no*levelno_gui.Length+slot) >= total_level_unlock  )	
                	{
                	lock_[slot].active=true;
                	levelno_gui[slot].gameObject.active=false;
                	levelno_gui[slot].text="";         
                	}
                	else
                	{
                	lock_[slot].active=false;		
                	levelno_gui[slot].gameObject.active=true; 				
                	}

            }
		}
	break;
	}



}

public void getunlocklevels()
{
}

public bool IsMobile ()
{
	return Application.platform == RuntimePlatform.Android;
}
}
