/*
 * Toggles the saved sound setting, with key sound set to 1 for on and 0 for off, and shows
 * btns_texture[0] for on and [1] for off. Mouse release flips it off Android; Update flips it when
 * a touch ends on the button.
 */
using UnityEngine;
[System.Serializable]
public class btns_sound : MonoBehaviour {


	public Texture2D[] btns_texture;
	public GUITexture ToggleImage;

	public AudioSource audio_source ;
	 
	// Use this for initialization
	public void Start () {
	 // Sound defaults to on the first time.
	 if(!PlayerPrefs.HasKey("sound")) PlayerPrefs.SetInt("sound",1) ;
	 
	if(PlayerPrefs.GetInt("sound")==1)
 		ToggleImage.GetComponent<GUITexture>().texture=btns_texture[0];			
	
	else
		ToggleImage.GetComponent<GUITexture>().texture=btns_texture[1];
}
	

	public void OnMouseUp()
	
	{	 if(!IsMobile())
	if(PlayerPrefs.GetInt("sound")==1)
		{
		PlayerPrefs.SetInt("sound",0);
	ToggleImage.GetComponent<GUITexture>().texture=btns_texture[1];	
		}
	else
		{
		PlayerPrefs.SetInt("sound",1);
		ToggleImage.GetComponent<GUITexture>().texture=btns_texture[0];	
	audio_source.Play();
		}

		
	}

	// Update is called once per frame
	public	void Update()
	{
	      	if(Input.touchCount>0)
		{
	for(int i=0;i<Input.touchCount;i++)
			{
			Touch touch=Input.GetTouch(i);


			if(touch.phase==TouchPhase.Began)	if(GetComponent<GUITexture>().HitTest(touch.position))
					{
						// The click plays on press only while sound is off, so it is heard as the
						// touch turns sound on; turning it off stays silent.
						if(PlayerPrefs.GetInt("sound")==0)
						
								audio_source.Play();

					}

			

			   if(touch.phase==TouchPhase.Ended)	
			   			{
			   			  if(GetComponent<GUITexture>().HitTest(touch.position))
					
						if(PlayerPrefs.GetInt("sound")==1)
							{
							PlayerPrefs.SetInt("sound",0);
							ToggleImage.GetComponent<GUITexture>().texture=btns_texture[1];	
							}
						else
							{
							PlayerPrefs.SetInt("sound",1);
							ToggleImage.GetComponent<GUITexture>().texture=btns_texture[0];	
								
							}
			   			}


			}
		}
	}
	

	public bool IsMobile()
	{
		return (Application.platform == RuntimePlatform.Android);
	}	
}
