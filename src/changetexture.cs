/*
 * Draws a two-position gear lever for the car and shares its state through the static swipegear
 * field. Start chooses the handle texture, which differs on levels 3 and 9, and places the handle
 * at the top of the gearset track. OnMouseDown and OnMouseUp record the press and release points.
 * Update turns a vertical drag of more than 80 pixels into a down position, which sets swipegear
 * true, or an up position, which sets it false.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	public GameObject gear;
	public static bool swipegear=false;
	public GUITexture gearset;
	bool isclicked;
	bool isdown;
	bool isright;
	bool isup;
	public static bool park;
	static bool yesornot;
	Vector2 pos1=new Vector2(0,0);
	Vector2 pos2=new Vector2(0,0);

	void Start () {
		Input.multiTouchEnabled=true;
		if(JControlledCar.currentlevel!=3 && JControlledCar.currentlevel!=9){
			gear.AddComponent<GUITexture>().texture=Resources.Load("bup") as Texture2D;
		}
		else{
			gear.AddComponent<GUITexture>().texture=Resources.Load("bup1") as Texture2D;
		}
		gearset.guiTexture.pixelInset=new Rect(Screen.width/35,0,Screen.width/20,Screen.width/7f);
		gear.guiTexture.pixelInset=new Rect(gearset.pixelInset.width/45,gearset.pixelInset.height/1.5f,Screen.width/10,Screen.width/15);
		swipegear=false;
		park=false;
	}
	
	void Update () {
		// Screen y grows upward, so pos1 minus pos2 above 80 means the pointer was released more
		// than 80 pixels below where it was pressed. Because the points stay unchanged afterwards,
		// this branch reruns every frame until the next press.
		if(pos1.y-pos2.y>80 && !isright)
		{
			print("down swipe");
			if(JControlledCar.currentlevel!=3 && JControlledCar.currentlevel!=9){
				gear.guiTexture.texture=Resources.Load("bup") as Texture2D;
			}
			else{
				gear.guiTexture.texture=Resources.Load("bup1") as Texture2D;
			}
			gear.guiTexture.pixelInset=new Rect(gear.guiTexture.pixelInset.x,-gearset.guiTexture.pixelInset.height/9,Screen.width/10,Screen.width/15);
			isdown=true;
			isup=false;
			swipegear=true;

		}
		if(pos1.y-pos2.y<(-80) && !isright)
		{
			if(JControlledCar.currentlevel!=3 && JControlledCar.currentlevel!=9){
				gear.guiTexture.texture=Resources.Load("bup") as Texture2D;
			}
			else{
				gear.guiTexture.texture=Resources.Load("bup1") as Texture2D;
			}
			gear.guiTexture.pixelInset=new Rect(gear.guiTexture.pixelInset.x,gearset.guiTexture.pixelInset.height/1.5f,Screen.width/10,Screen.width/15);
			isup=true;
			isdown=false;
			swipegear=false;
			
		}
	}
	void OnMouseDown(){
		isclicked=true;
		// Setting both points to the press position makes their difference zero, which stops the
		// previous swipe from being applied again during the new press.
		pos1=Input.mousePosition;
		pos2=Input.mousePosition;
	}
	void OnMouseUp(){
		isclicked=false;
		pos2=Input.mousePosition;
	}
	void OnGUI(){
	}


}
