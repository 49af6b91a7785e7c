/*
 * Runs one GUITexture button of the in-game pause flow, with btn choosing its action. Touches are
 * polled in Update, while the mouse callbacks act only off Android; both routes end in ActionUp,
 * which loads scenes, swaps the play and pause windows and sets Time.timeScale. The static
 * is_btn_press is shared by every instance and, while true, blocks the mouse action and the Escape
 * quit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseButton : MonoBehaviour {

public sPause btn=sPause.Mainmenu;
public Texture2D normal_texture;
public Texture2D selectr_texture;
public AudioSource audio_source ;
static public bool is_btn_press;
public GameObject Play_window ;
public GameObject Loaing_window ;
public GameObject window_Pause ;
public int Level_no;

public void Start ()
{
 
}

public void Pause()
{
 is_btn_press=false;
}

public void play_btn_sound()
{
	if(PlayerPrefs.GetInt("sound")==1)
audio_source.Play();
}

public	void Update()
{


	if(Input.touchCount>0)
		{
	for(int i=0;i<Input.touchCount;i++)
			{
			Touch touch=Input.GetTouch(i);


			// Each touch is checked on its own. A press that begins on the button highlights it
			// and clicks, and a touch that ends on it runs the action. The normal texture returns
			// on any ended touch, on the button or not.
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


     if(btn==sPause.Mainmenu)
      if (!is_btn_press && Input.GetKeyDown(KeyCode.Escape) ) 
	  Application.Quit();
	
}

public void OnMouseEnter()
{
	if(!IsMobile())
	GetComponent<GUITexture>().texture=selectr_texture ;

}

public void OnMouseExit()
{	

	if(!IsMobile())
	GetComponent<GUITexture>().texture=normal_texture ;
}



public void OnMouseUp()
{

	if(!is_btn_press)

	if(!IsMobile())
	{
		ActionUp();
		play_btn_sound() ;
	}
	
}

public void ActionUp()
{
	switch(btn)
	{
		case sPause.Mainmenu:
		Time.timeScale=1;
		Application.LoadLevel(0);
		break;
		case sPause.Replay:
			Time.timeScale=1;
		Application.LoadLevel("Level 9");
		break;
		case sPause.Pause:
			Play_window.active=false;
			window_Pause.active=true;
			// A timeScale of 0 stops scaled time, and with it the WaitForSeconds in reset, until
			// Resume or a scene load sets it back to 1.
			Time.timeScale=0;
		break;
		case sPause.Resume:
			Play_window.active=true;
			window_Pause.active=false;
			Time.timeScale=1;
		break;
		case sPause.Next:
		// Unlocks the level after Level_no; a higher stored count, from a replayed level, stays.
		if(Level_no+1>PlayerPrefs.GetInt("Total_unlock_levels"))
		PlayerPrefs.SetInt("Total_unlock_levels",Level_no+1) ;
		Application.LoadLevel(0);
		Time.timeScale=1;
		break;
		
	}


	
}

public bool IsMobile () 
{
    return (Application.platform == RuntimePlatform.Android);
}


public IEnumerator reset()
{
		yield return new WaitForSeconds(0.2f);
         	is_btn_press=false;

}

}
