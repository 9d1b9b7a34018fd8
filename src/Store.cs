/*
 * Builds and runs an in-game store screen. Start looks up each scene GUITexture by object name,
 * sizes it from the screen dimensions and animates it into place with iTween. Every frame that the
 * left button or touch is held, Update passes the pointer to MovementControl. MovementControl
 * hit-tests the textures: the home button loads the menu scene, the three product tiles start a
 * Billing purchase and hide their lock overlay when it succeeds, and one button opens a store
 * search page. The productclicked and mgamesclicked latches are cleared only on release, so a held
 * press triggers each action once.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	private GUITexture background;
	private GUITexture completetext;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	/// <summary>
	/// Only the y component of each of these is used, as the MoveTo target in Start, so x and z
	/// have no effect.
	/// </summary>
	private Vector3 _titlePos=new Vector3(.12f,0.79f, 1f);
	private Vector3 _lvlcomboxpos=new Vector3(.01f,.079f, 1f);
	private Vector3 _homepos=new Vector3(0.3f,0.12f, 1f);
	private Vector3 _mgamespos=new Vector3(0.37f,0.12f, 1f);
	private Vector3 _nextpos=new Vector3(0.44f,0.075f, 1f);
	private Vector3 _fbpos=new Vector3(0.15f,0.06f, 1f);
	private Vector3 _lvlcomtxtpos=new Vector3(.15f,0.67f, 1f);
	private Vector3 _lvltxtpos=new Vector3(.06f,0.75f, 1f);
	private Vector3 _lboardpos=new Vector3(.01f,0f, 1f);
	private Vector3 _googlepos=new Vector3(.632f,0.09f, 1f);
	private Vector3 _achpos=new Vector3(.1f,0f, 1f);
	private Vector3 _completetextpos=new Vector3(.2f,0.2f, 1f);
	private GUITexture noads;
	private GUITexture trucks;
	private GUITexture levels;
	private GUITexture lockTex1;
	private GUITexture lockTex2;
	private GUITexture lockTex3;
	/// <summary>
	/// The three product tiles share the target y of 0.24 and the three locks share 0.25, so each
	/// row of tiles and locks ends level.
	/// </summary>
	private Vector3 _noadspos=new Vector3(.23f,0.24f, 1f);
	private Vector3 _truckspos=new Vector3(.23f,0.24f, 1f);
	private Vector3 _levelspos=new Vector3(.23f,0.24f, 1f);
	private Vector3 _lock1pos=new Vector3(.23f,.25f, 1f);
	private Vector3 _lock2pos=new Vector3(.23f,0.25f, 1f);
	private Vector3 _lock3pos=new Vector3(.23f,0.25f, 1f);
	 /// <summary>
	 /// MovementControl indexes these by position: 0 goes with noads and lockTex1, 1 with trucks
	 /// and lockTex2, and 2 with levels and lockTex3, so reordering the array changes which product
	 /// each tile buys.
	 /// </summary>
	 static string[] skus = new string[] {
		"com.calvivia.aeroplaneparking3d.noads",
		"com.calvivia.aeroplaneparking3d.unlockallplanes",
		"com.calvivia.aeroplaneparking3d.unlockalllevelsandplanes",
	};
	/// <summary>
	/// GameObject.Find returns null when no object has that exact name, and reading guiTexture on
	/// null then throws a NullReferenceException. Sizes using Screen.width/6 are integer divisions,
	/// so on a 1280x720 screen home gets an inset of 213 by 60 pixels.
	/// </summary>
	void Start () {
		background=GameObject.Find("BG").guiTexture;
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		completetext=GameObject.Find("completetext").guiTexture;
		completetext.pixelInset=new Rect(0,0,Screen.width/1.75f,Screen.height/2);

		title=GameObject.Find("title").guiTexture;
		title.pixelInset=new Rect(0,0,Screen.width/4,Screen.height/10);
		home=GameObject.Find("home").guiTexture;
		home.pixelInset=new Rect(0,0,Screen.width/6,Screen.width/21);
		mgames=GameObject.Find("mgames").guiTexture;
		mgames.pixelInset=new Rect(0,0,Screen.width/6,Screen.width/21);
		fb=GameObject.Find("facebook").guiTexture;
		fb.pixelInset=new Rect(0,0,Screen.width/5,Screen.height/8);
		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		lvlcomtext=GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset=new Rect(0,0,Screen.width/4.5f,Screen.width/12);
		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset=new Rect(0,0,Screen.width/2.9f,Screen.height/5.5f);
		lboard=GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset=new Rect(0,0,Screen.width/13,Screen.width/7.5f);
		google=GameObject.Find("google").guiTexture;
		google.pixelInset=new Rect(0,0,Screen.width/5,Screen.width/12);
		achiev=GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset=new Rect(0,0,Screen.width/13,Screen.width/7.5f);

		noads=GameObject.Find("Noads").guiTexture;
		noads.pixelInset=new Rect(0,0,Screen.width/4.5f,Screen.width/4);
		trucks=GameObject.Find("trucks").guiTexture;
		trucks.pixelInset=new Rect(0,0,Screen.width/4.5f,Screen.width/4);
		levels=GameObject.Find("levels").guiTexture;
		levels.pixelInset=new Rect(0,0,Screen.width/4.5f,Screen.width/4);

		lockTex1=GameObject.Find("lock1").guiTexture;
		lockTex1.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/16);
		lockTex2=GameObject.Find("lock2").guiTexture;
		lockTex2.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/16);
		lockTex3=GameObject.Find("lock3").guiTexture;
		lockTex3.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/16);

		// The background fades in over 0.5 s and the title fades, scales and moves with an elastic
		// ease. Every other element waits 1 s before sliding to its y target, so the panel arrives
		// after the title.
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",.2,"easetype","easeincubic"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlcomboxpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("y",_mgamespos.y,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvlcomtext.gameObject,iTween.Hash("y",_lvlcomtxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(completetext.gameObject,iTween.Hash("y",_completetextpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(noads.gameObject,iTween.Hash("y",_noadspos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(trucks.gameObject,iTween.Hash("y",_truckspos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(levels.gameObject,iTween.Hash("y",_levelspos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lockTex1.gameObject,iTween.Hash("y",_lock1pos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lockTex2.gameObject,iTween.Hash("y",_lock2pos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lockTex3.gameObject,iTween.Hash("y",_lock3pos.y,"time",0.75f,"delay",1,"easetype","easeOutQuint"));
	}
	private int nextlevel;
	/// <summary>
	/// This latch is shared by all three product tiles and they are checked in order, so a press
	/// over overlapping tiles starts only the first matching purchase.
	/// </summary>
	private bool productclicked;
	private bool mgamesclicked;
	void Update () {
		// GetMouseButton stays true on every frame of a held press, which is why MovementControl
		// depends on the latches that the else branch clears.
		if (Input.GetMouseButton (0)) {
			MovementControl(Input.mousePosition);
		}
		else {
			productclicked=false;
			mgamesclicked=false;
		}
	}
	
	void OnDisable(){
	}
	
	// Touch Controls
	void MovementControl(Vector2 position) {
		
		// This check has no latch, and the rest of the method still runs in the same frame after
		// LoadLevel is requested.
		if( home .GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");	
		}
		// The tile responds only while its lock is active. If Purchase returns false, the lock
		// stays visible and the latch blocks a retry until the press ends.
		if(noads.GetScreenRect().Contains(position) && !productclicked && lockTex1.gameObject.activeInHierarchy)
		{
			productclicked=true;
			if(Billing.Purchase(skus[0]))
				lockTex1.gameObject.SetActive(false);
		}
		if(trucks.GetScreenRect().Contains(position) && !productclicked && lockTex2.gameObject.activeInHierarchy)
		{
			productclicked=true;
			if(Billing.Purchase(skus[1]))
				lockTex2.gameObject.SetActive(false);
		}
		if(levels.GetScreenRect().Contains(position) && !productclicked && lockTex3.gameObject.activeInHierarchy)
		{
			productclicked=true;
			if(Billing.Purchase(skus[2]))
				lockTex3.gameObject.SetActive(false);
		}
		// Tracked separately from productclicked, so this button and a product tile can both fire
		// on the same press.
		if(mgames.GetScreenRect().Contains(position) && !mgamesclicked)
		{
			mgamesclicked=true;
			Application.OpenURL("market://search?q=pub:calvivia");
		}

	}
	
}
