/*
 * Checks the gear lever that Program.BuildGear sets up on a 1280x720 screen. First, for levels 3,
 * 9 and 1, it checks the lever's texture and its rest height. Then it pushes presses through
 * Program.Tap and Drag and checks that swipegear and the lever's place change only once a drag
 * passes 80 pixels.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GearTests {
	/// <summary>
	/// Screen is static and shared, so it must be set before BuildGear sizes any rect.
	/// </summary>
	public GearTests() {
		Screen.width = 1280;
		Screen.height = 720;
	}

	[Fact]
	public void LeverAppears() {
		foreach (int level in new[] { 3, 9, 1 }) {
			GUITexture lever = Program.BuildGear(level).guiTexture;
			Assert.Equal(level == 1 ? "bup" : "bup1", lever.texture.name);
			// Two thirds up the slot.
			Assert.Equal(GameObject.Find("gearset").guiTexture.pixelInset.height / 1.5f, lever.GetScreenRect().y);
			Assert.False(changetexture.swipegear);
		}
	}

	[Fact]
	public void DriveAndLift() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		GUITexture lever = Program.BuildGear(1).guiTexture;
		float rest = lever.GetScreenRect().y;
		Program.Tap(new Vector2(20, 150));
		Program.Drag(new Vector2(20, 150), new Vector2(20, 70));
		Assert.Equal(rest, lever.GetScreenRect().y);
		Assert.False(changetexture.swipegear);
		// 150 to 69 is 81 pixels, one more than the drag above, and is the first drag that sets
		// swipegear and drops the lever below y 0.
		Program.Drag(new Vector2(20, 150), new Vector2(20, 69));
		Assert.True(lever.GetScreenRect().y < 0);
		Assert.True(changetexture.swipegear);
		Assert.Contains("down swipe", output.ToString());
		Program.Drag(new Vector2(20, 50), new Vector2(20, 130));
		Assert.True(changetexture.swipegear);
		// Likewise 50 to 131 is 81 pixels up, where 80 left swipegear set.
		Program.Drag(new Vector2(20, 50), new Vector2(20, 131));
		Assert.Equal(rest, lever.GetScreenRect().y);
		Assert.False(changetexture.swipegear);
	}
}
