/*
 * Drives the Band scene through host command lines to check the wound-care game, in which each
 * wound is treated in turn with the water bottle, the towel and a plaster, each dragged from the
 * tray onto it. The constructor sets Face.PlasterMe before it loads the scene. The tests set
 * static fields of CamFollow, Profile and TouchScript directly, because those fields hold the
 * score, the player's name and score, and the wound count. A drag sends OnDragBegin, Drag and
 * DragUp to the tool while the pointer, or once a touch, is placed. Treat first sends subTo1 to
 * the face, which makes the bottle usable.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BandTests : Play
{
	public BandTests()
	{
		Face.PlasterMe = true;
		Run("load Band");
	}

	/// <summary>Drags the tool with the mouse from where it rests onto the wound, and lets go.</summary>
	static void Drag(string tool, int wound)
	{
		Vector3 from = Position(tool);
		// The pointer first sits on the tool and then on the wound's centre at (200 × wound, 500),
		// where Scenes puts blood1 to blood4.
		Run($"pointer {from.x} {from.y}", $"send {tool} OnDragBegin", $"pointer {200 * wound} 500", $"send {tool} Drag", $"send {tool} DragUp");
	}

	static void Treat(int wound)
	{
		Run("send Face subTo1");
		Drag("Bottle", wound);
		Drag("Taul", wound);
		Drag("Band", wound);
	}

	[Fact]
	public void AWoundIsWashedDriedAndPlastered()
	{
		Assert.Equal("face4", Get<Image>("Face").sprite.name);
		Assert.True(Shown("hand1") && Shown("cam1") && Shown("blood4") && Shown("Band"));
		// The bottle stays unusable until the face gets subTo1.
		Assert.False(Get<Button>("Bottle").interactable);

		Run("send Face subTo1");
		Assert.True(Get<Button>("Bottle").interactable);
		Assert.Equal("wound1", Get<Animator>("Panel_Main").runtimeAnimatorController.name);
		Drag("Bottle", 1);
		// Washing scores 100, drying 100 more and plastering 200 more, giving 100, 200 and then
		// 400, so four wounds make the 1600 checked later.
		Assert.Equal(100, CamFollow.seconds);
		Assert.Equal(2, Get<Face>("Face").substatus);
		Assert.Equal(new Vector3(100, 100, 0), Position("Bottle"));
		Assert.Equal("blood2", Get<Image>("blood1").sprite.name);
		Assert.True(Shown("great") && Get<Button>("Taul").interactable);

		// The towel is dragged by touch instead, and release clears the touches before DragUp.
		Run("touch 250 100", "send Taul OnDragBegin", "touch 200 500", "send Taul Drag", "release", "send Taul DragUp");
		Assert.Equal(200, CamFollow.seconds);
		Assert.Equal(3, Get<Face>("Face").substatus);
		Assert.True(Shown("fantasy") && Get<Button>("Band").interactable);

		Drag("Band", 1);
		Assert.Equal(400, CamFollow.seconds);
		Assert.Equal(3, TouchScript.numWounds);
		Assert.Equal(0, Get<Face>("Face").substatus);
		Assert.Equal("band1", Get<Image>("blood1").sprite.name);
		Assert.Equal(new Vector3(0.5f, 0.25f, 1), GameObject.Find("blood1").transform.localScale);
		// 550 is the second plaster's place on the tray (250 + 150 * 2).
		Assert.Equal(550, Position("Band").x);
		Assert.True(Shown("salve") && Shown("hand2") && Shown("cam2") && !Shown("hand1"));
		Assert.Equal("face3", Get<Image>("Face").sprite.name);
		Assert.Equal(-2, Get<Animator>("Panel_Main").speed);
		Assert.Equal("Poäng: 400", Get<Text>("target").text);
		Assert.Equal("stick3", Get<Image>("Sticker").sprite.name);
	}

	[Fact]
	public void AToolOutOfTurnDoesNothing()
	{
		Run("pointer 100 100", "send Bottle OnDragBegin", "pointer 200 500", "send Bottle Drag");
		Assert.Equal(new Vector3(100, 100, 0), Position("Bottle"));

		Run("send Face subTo1");
		Drag("Taul", 1);
		Assert.Equal(0, CamFollow.seconds);
		Assert.Equal(1, Get<Face>("Face").substatus);

		Treat(1);
		Run("send Face subTo1");
		Drag("Bottle", 1);
		Assert.Equal(400, CamFollow.seconds);
		Assert.Equal(1, Get<Face>("Face").substatus);

		TouchScript.numWounds = 2;
		Run("pointer 550 100", "send Band OnDragBegin", "pointer 600 500", "send Band Drag");
		Assert.Equal(new Vector3(550, 100, 0), Position("Band"));
	}

	[Fact]
	public void TheLastWoundSavesTheScoresShowsThemAndReturnsToTheMenu()
	{
		Profile.name = "Kalle";
		Profile.my_score = 100;
		CamFollow.top_score = 99999;
		PlayerPrefs.SetFloat("top", 99999);
		PlayerPrefs.SetString("top_name", "Lisa");
		for (int wound = 1; wound <= 4; wound++)
		{
			Treat(wound);
		}
		Assert.Equal(0, TouchScript.numWounds);
		Assert.Equal(1600, PlayerPrefs.GetFloat("mytop"));
		Assert.Equal(99999, PlayerPrefs.GetFloat("top"));

		// top stays at 99999 while top_score is that high, and lowering top_score lets the wait
		// record 1600 and the player's name.
		CamFollow.top_score = 1000;
		// 3.9 seconds is 234 frames. The final score text appears within 0.2 seconds more, and
		// once cleared it is not written again in the next 0.1 seconds.
		Run("wait 3.9");
		Assert.Equal(1600, PlayerPrefs.GetFloat("top"));
		Assert.Equal("Kalle", PlayerPrefs.GetString("top_name"));
		Assert.False(Shown("lastScore"));
		Run("wait 0.2");
		Assert.Equal("BRA GJORT!\nDIN POÄNG : 1600", Get<Text>("Last").text);
		Get<Text>("Last").text = "";
		Run("wait 0.1");
		Assert.Equal("", Get<Text>("Last").text);
		Run("wait 3.6");
		Assert.True(Shown("Face"));
		// The face stays for 7.8 seconds in all, and the menu is shown by 8.2 seconds.
		Run("wait 0.4");
		Assert.True(Shown("Menu"));
		Assert.Equal(0, TouchScript.numWounds);
		Assert.False(Face.PlasterMe);
	}

	[Fact]
	public void TheCloseWindowLeadsBackToTheMenu()
	{
		Assert.False(Shown("CloseWin"));
		Run("send Face closeWinShow");
		Assert.True(Shown("CloseWin"));
		Run("send Face closeWinHide");
		Assert.False(Shown("CloseWin"));

		Run("send Face plasterMe");
		Assert.False(Face.PlasterMe);
		CamFollow.seconds = 300;
		Run("send Face goToMenu");
		Assert.Equal(0, CamFollow.seconds);
		Assert.True(Shown("Menu"));
	}
}
