/*
 * Runs one level button on the level-select page. It reads the saved unlock count and highlights
 * itself only when its level is open. On release it computes the level number across pages and
 * loads the game scene for it.
 */
using UnityEngine;
[System.Serializable]
public class levelno : MonoBehaviour {
public Texture2D normal_texture;
public Texture2D selectr_texture;
public  GUITexture btn_gui ;
public AudioSource audio_source ;
public int LevelIndex=1;
static public int level_no;
public static int total_level_unlock=10;
public GameObject Loading_window ;
 public void Start ()
{
// PlayerPrefs returns 0 for a missing key, which locks every level here.
getunlocklevels();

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


			// Checks this button's own level, as ActionUp computes it, against the unlock count.
			if(touch.phase==TouchPhase.Began)	if(GetComponent<GUITexture>().HitTest(touch.position) && LevelIndex+(arrow.portion_no*16)<=total_level_unlock)
					{

						btn_gui.texture=selectr_texture;
						
						play_btn_sound();
					}

			

			   if(touch.phase==TouchPhase.Ended && LevelIndex+(arrow.portion_no*16)<=total_level_unlock)	
			   			{
						btn_gui.texture=normal_texture;
			   			}


			}
		}

	}

public void OnMouseEnter()
{
	if(!IsMobile())
	{
	btn_gui.texture=selectr_texture ;
		play_btn_sound();
	}
}

public void OnMouseExit()
{	
	if(!IsMobile())
	btn_gui.texture=normal_texture ;


}



public void OnMouseUp()
{
	// Runs on any platform. It is the only path to ActionUp, since touches here only change the
	// texture.
	ActionUp();
	
   

}

public void ActionUp()
{
// Pages hold 16 levels, so LevelIndex 3 on page 2 gives level 35. The result stays in the static
// level_no after the scene load.
level_no=LevelIndex+(arrow.portion_no*16)  ;
Debug.Log("levelno= "+level_no);

if(level_no<=total_level_unlock)
{
	Loading_window.active=true;
	Debug.Log("levelno  d= "+level_no);
Application.LoadLevel("final 26");
	
	}




}

public void getunlocklevels()
{
 total_level_unlock=PlayerPrefs.GetInt("Total_unlock_levels");
}
 

 public bool IsMobile ()
 {
    return (Application.platform == RuntimePlatform.Android);
 }

}
