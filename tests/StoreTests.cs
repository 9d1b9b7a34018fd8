/*
 * Drives the store screen that Program.BuildStore lays out on a 1280x720 screen. Purchases, level
 * loads and URL opens are all seen through console output captured in a StringWriter, which Count
 * searches. Each tap lands one pixel inside a button's rect corner, so it reaches the button
 * wherever the intro has moved it.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests {
	StringWriter output = new StringWriter();

	public StoreTests() {
		Screen.width = 1280;
		Screen.height = 720;
		Application.loadedLevelName = null;
		Billing.paid = false;
		Console.SetOut(output);
		Program.BuildStore();
	}

	int Count(string text) {
		// Splitting gives one more piece than there are matches: "a b a" split on "a" gives three
		// pieces, so the count is two.
		return output.ToString().Split(text).Length - 1;
	}

	static void TapOn(string name) {
		Rect r = RectOf(name);
		Program.Tap(new Vector2(r.x + 1, r.y + 1));
	}

	static Rect RectOf(string name) {
		return GameObject.Find(name).guiTexture.GetScreenRect();
	}

	static string Size(string name) {
		Rect r = RectOf(name);
		return $"{r.width:0}x{r.height:0}";
	}

	[Fact]
	public void StoreScreenOpens() {
		// One frame runs Store's Start, which sizes the rects before the intro moves anything.
		Engine.Frame(new Vector2(), false);
		// 213 is 1280/6 and 284 is 1280/4.5, rounded; these are the fractions BuildStore steps the
		// x of each button by.
		Assert.Equal("213x60", Size("home"));
		foreach (string product in new[] { "Noads", "trucks", "levels" })
			Assert.Equal("284x320", Size(product));
		Assert.Equal("320x72", Size("title"));
		Program.Intro();
		// Each pair names an object and the y, in screen fractions, that it must end at once the
		// intro's 180 frames have run.
		string targets = "title .79 innerbox .079 home .12 mgames .12 facebook .06 lvltext .67 leveltext .75 lBorad 0 google .09 Achievements 0 completetext .2 Noads .24 trucks .24 levels .24 lock1 .25 lock2 .25 lock3 .25";
		string[] t = targets.Split(' ');
		for (int i = 0; i < t.Length; i += 2)
			Assert.Equal(float.Parse(t[i + 1], CultureInfo.InvariantCulture), GameObject.Find(t[i]).transform.position.y);
		Assert.Equal(1, GameObject.Find("BG").guiTexture.color.a);
		Assert.Equal(1, GameObject.Find("title").guiTexture.color.a);
		Assert.Equal(new Vector3(.1f, .1f, 0), GameObject.Find("title").transform.localScale);
	}

	[Fact]
	public void HomeLoadsMenu() {
		Program.Intro();
		Program.Tap(new Vector2(100, 600));
		Assert.Null(Application.loadedLevelName);
		TapOn("home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BuyProduct() {
		Program.Intro();
		string[] products = { "Noads", "trucks", "levels" }, skus = { ".noads ", ".unlockallplanes ", ".unlockalllevelsandplanes " };
		for (int i = 0; i < 3; i++) {
			// A tap holds the press for two frames.
			TapOn(products[i]);
			TapOn(products[i]);
			Assert.Equal(2, Count(skus[i] + "unpaid"));
			Assert.NotNull(GameObject.Find("lock" + (i + 1)));
			Billing.paid = true;
			TapOn(products[i]);
			Assert.Null(GameObject.Find("lock" + (i + 1)));
			// With the lock gone, this tap must not buy again: two unpaid lines and one paid line
			// make the three.
			TapOn(products[i]);
			Assert.Equal(3, Count(skus[i]));
			Billing.paid = false;
		}
	}

	[Fact]
	public void MoreGames() {
		Program.Intro();
		TapOn("mgames");
		Assert.Equal(1, Count("OpenURL market://search?q=pub:"));
		TapOn("mgames");
		Assert.Equal(2, Count("OpenURL market://search?q=pub:"));
	}
}
