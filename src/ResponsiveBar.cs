/*
 * Rescales a GUITexture bar laid out for 800 by 480 to the real screen once, then each frame sets
 * its width to Percent of the scaled full width.
 */
using UnityEngine;
[System.Serializable]
public class ResponsiveBar : MonoBehaviour {
public int Percent =100;
public GUITexture bar_center;
float bar_x;
float bar_y;
float bar_width;
float bar_height;

	
	// Use this for initialization
	public void Start () {
		 		// Each ratio is the reference size over the layout value, so dividing the screen
		 		// size by it scales that value: an x of 100 gives a ratio of 8, and on a 1600-wide
		 		// screen the new x is 200.
		 		bar_x=800/bar_center.GetComponent<GUITexture>().pixelInset.x;
 	     	bar_y=480/bar_center.GetComponent<GUITexture>().pixelInset.y;
 	     	bar_width=800/bar_center.GetComponent<GUITexture>().pixelInset.width;
 	     	 		bar_height=480/bar_center.GetComponent<GUITexture>().pixelInset.height;
 	     	

           	bar_center.GetComponent<GUITexture>().pixelInset=new Rect(Screen.width/bar_x,Screen.height/bar_y,Screen.width/bar_width,Screen.height/bar_height);
	}
	
	// Update is called once per frame
	public void Update () {
		// With Percent 50, a layout width of 200 (ratio 4) and a 1600-wide screen, this gives
		// 1600*50/400 = 200.
		var my_width=Screen.width*Percent/(bar_width*100);
		var rect = bar_center.GetComponent<GUITexture>().pixelInset;
     	   rect.width = my_width;
     	   bar_center.GetComponent<GUITexture>().pixelInset = rect;
	}
}
