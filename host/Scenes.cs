// Builds each scene's objects in code, as Unity would load them from the scene files: just the
// objects that the scripts look up or wire. Art and animations are blank placeholders named after
// the field that holds them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each entry builds fresh objects whenever its scene loads. The three runner levels share one
	/// builder and differ only in the name given to LoadLast.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["Main"] = () => Runner("Main");
		Engine.Scenes["Main1"] = () => Runner("Main1");
		Engine.Scenes["Main2"] = () => Runner("Main2");
		Engine.Scenes["Band"] = Band;
		Engine.Scenes["Movie"] = () => Make("Movie").AddComponent<MoviePlay>();
	}

	static void Menu()
	{
		GameObject loading = Make("LoadingScreen");
		loading.AddComponent<LoadLevel>();
		// Art fills the menu script's sprite, animation and sound fields before anything reads
		// them.
		MenuScript menu = Art(Make("Menu").AddComponent<MenuScript>());
		menu.LoadingScreen = loading;
		Make("Sound").AddComponent<Image>();
		Make("LeaderBoard").AddComponent<Image>();
		GameObject window = Make("NameWindow");
		Profile profile = Make("Profile").AddComponent<Profile>();
		profile.window = window;
		// The field and the alert are children of the window, so hiding the window hides them and
		// GameObject.Find no longer finds them.
		profile.nameField = Make("NameField", 0, 0, window).AddComponent<InputField>();
		profile.alert = Make("NameAlert", 0, -40, window).AddComponent<Text>();
		profile.score = Make("HighScore", -200, 200).AddComponent<Text>();
		profile.myscore = Make("MyScore", 200, 200).AddComponent<Text>();
		IntroSplash splash = Make("IntroSplash").AddComponent<IntroSplash>();
		splash.dis1 = Make("Splash1", 0, 0, splash.gameObject);
		splash.dis2 = Make("Splash2", 0, 0, splash.gameObject);
		splash.dis3 = Make("Splash3", 0, 0, splash.gameObject);
		GameObject camera = Camera();
		// In the sound stub a source plays for its clip's length, so the intro counts as playing
		// for 5 seconds after Play.
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "intro", length = 5 };
		camera.AddComponent<SoundChange>().sound = new AudioClip { name = "sound", length = 60 };
		camera.AddComponent<SoundMan>();
	}

	/// <summary>The three runner levels differ only in name: skateboard, shoes and bike.</summary>
	static void Runner(string level)
	{
		Camera().AddComponent<LoadLast>().last = level;
		GameObject land = Make("Land", 0, -1);
		land.tag = "Land";
		// Land is 30 wide and 1 tall at y -1, so its top is at -0.5. The player's default 1 by 1
		// box at y 0 has its bottom there too, so the player rests on the land from the first
		// frame.
		land.AddComponent<Collider2D>().size = new Vector2(30, 1);
		GameObject player = Make("Player", -3, 0);
		RunSprite run = Art(player.AddComponent<RunSprite>());
		// run.run is the placeholder controller that Art has just put there, so Art must be called
		// first.
		player.AddComponent<Animator>().runtimeAnimatorController = run.run;
		player.AddComponent<Collider2D>();
		player.AddComponent<Rigidbody2D>();
		run.player = player;
		run.standPlayer = Make("StandPlayer", -3, 0);
		run.alert = Make("Alert");
		Make("Alert_Score", 0, 0, run.alert).AddComponent<Text>();
		Make("JumpCount", -200, 300).AddComponent<Text>();
		Make("Count").AddComponent<CountStart>().gameObject.AddComponent<Text>();
		// The target object carries the score text, CamFollow and TouchScript, and CamFollow's
		// target is that same object.
		GameObject target = Make("target", 0, 300);
		target.AddComponent<Text>();
		CamFollow follow = Art(target.AddComponent<CamFollow>());
		target.AddComponent<TouchScript>();
		follow.target = target;
		follow.topScore = Make("TopScore", 200, 300);
		follow.topScore.AddComponent<Text>();
		follow.ouch = Make("Ouch", -3, 1.5f);
		follow.ouch.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "ouch" };
		follow.ouch.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = "ouch" };
		follow.ouch.AddComponent<ShowStick>();
		follow.cur_sticker = Make("Sticker", 0, 200);
		follow.cur_sticker.AddComponent<Image>();
		follow.stickers = Enumerable.Range(0, 4).Select(i => new Sprite { name = "sticker" + i }).ToArray();
		// Lower layers get higher speeds: the clouds 0.5 to 0.8, the houses 2, and the ground and
		// road 4.
		Scroll("Cloud1", 4, 0.5f);
		Scroll("Cloud2", 4.5f, 0.6f);
		Scroll("Cloud3", 3.5f, 0.7f);
		Scroll("Cloud4", 5, 0.8f);
		Scroll("Houses", 2, 2);
		Scroll("Ground", -2, 4);
		GameObject road = Scroll("Road", -1, 4);
		road.AddComponent<ShowObstacles>().obstacles = new[] { Obstacle(road, 2, 1), Obstacle(road, 6, 2) };
	}

	/// <summary>Moves left from x 0 and wraps by 20 once it passes -10.</summary>
	static GameObject Scroll(string name, float y, float speed)
	{
		MoveScript move = Make(name, 0, y).AddComponent<MoveScript>();
		move.speed = speed;
		move.startPos = -10;
		move.endPos = 10;
		return move.gameObject;
	}

	/// <summary>Off until the road's iteration reaches its own; x is where it stands once the road first wraps.</summary>
	static GameObject Obstacle(GameObject road, float x, int iteration)
	{
		// Make sets the world position after the parent. With the road at (0, -1), Obstacle(road,
		// 2, 1) starts at (-8, 0), one unit above the road's centre, and stands at x 2 when the
		// road is at x 10.
		GameObject obstacle = Make("Obstacle" + iteration, x - 10, 0, road);
		obstacle.tag = "Obstacle";
		obstacle.AddComponent<Collider2D>();
		obstacle.AddComponent<ObstacleActivator>().iterationsBeforeActivate = iteration;
		// The obstacle is deactivated last, and an inactive object gets no Start, Update or
		// physics contacts until it is set active.
		obstacle.SetActive(false);
		return obstacle;
	}

	static void Band()
	{
		GameObject faceObject = Make("Face", 500, 500);
		faceObject.AddComponent<Image>();
		Face face = Art(faceObject.AddComponent<Face>());
		Make("Panel_Main").AddComponent<Animator>();
		GameObject bandText = Make("BandText");
		// The bottle and the towel both get num 0, while the plasters get 4 down to 1.
		face.bottle = Tool("Bottle", 100, 0, bandText);
		face.towl = Tool("Taul", 250, 0, bandText);
		for (int i = 1; i <= 4; i++)
		{
			// Plaster i stands at x 250 + 150 * i, which gives 400, 550, 700 and 850. All four are
			// named Band, so GameObject.Find("Band") gives the first of them that is active.
			GameObject band = Tool("Band", 250 + 150 * i, 5 - i, bandText);
			band.GetComponent<Image>().sprite = new Sprite { name = "band" + i };
			// Wire sets the public fields band1 to band4 by reflection.
			Wire(face, "band" + i, band);
		}
		for (int i = 1; i <= 4; i++)
		{
			GameObject wound = Make("blood" + i, 200 * i, 500);
			wound.AddComponent<Image>();
			// The wound's 60 by 60 trigger and a tool's 80 by 80 trigger overlap when their
			// centres are within 70 in both x and y, so a tool dropped at (200, 500) meets blood1
			// but not blood2 at (400, 500).
			Collider2D area = wound.AddComponent<Collider2D>();
			area.isTrigger = true;
			area.size = new Vector2(60, 60);
			// Art fills Blood's placeholder fields, and then the water child at the same spot gets
			// the Animator.
			Art(wound.AddComponent<Blood>()).water = Make("water" + i, 200 * i, 500, wound);
			wound.GetComponent<Blood>().water.AddComponent<Animator>();
			Wire(face, "blood" + i, wound);
			Wire(face, "hand" + i, Make("hand" + i, 200 * i, 420));
			Wire(face, "cam" + i, Make("cam" + i, 200 * i, 580));
		}
		face.fantasy = Make("fantasy", 500, 800);
		face.great = Make("great", 500, 800);
		face.salve = Make("salve", 500, 700);
		face.lastScore = Make("lastScore", 500, 500);
		Make("Last", 500, 500, face.lastScore).AddComponent<Text>();
		face.exitButton = Make("ExitButton", 950, 950);
		face.exitButton.AddComponent<Button>();
		face.closeWin = Make("CloseWin", 500, 500);
		Make("target", 100, 950).AddComponent<TouchScript>().gameObject.AddComponent<Text>();
		Art(Make("Sticker", 900, 100).AddComponent<Sticker>()).gameObject.AddComponent<Image>();
	}

	/// <summary>A draggable tool on the tray at y 100: water bottle, towel ("Taul") or plaster ("Band").</summary>
	static GameObject Tool(string name, float x, int num, GameObject bandText)
	{
		GameObject tool = Make(name, x, 100);
		DragScript drag = tool.AddComponent<DragScript>();
		drag.num = num;
		drag.bandText = bandText;
		tool.AddComponent<Button>();
		tool.AddComponent<Image>();
		Collider2D area = tool.AddComponent<Collider2D>();
		area.isTrigger = true;
		area.size = new Vector2(80, 80);
		return tool;
	}

	static GameObject Camera()
	{
		// The camera is named and tagged as Unity's default camera, so Camera.main finds it
		// through the MainCamera tag.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<UnityEngine.Camera>();
		return camera;
	}

	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		// The parent is set before the position, because the stub's position setter stores the
		// offset from the current parent.
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// GetField returns null for a name the script lacks, and calling SetValue on that null then
	/// throws a NullReferenceException.
	/// </summary>
	static void Wire(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

	/// <summary>Fills the script's sprite, animation and sound fields with blank placeholders named after each field.</summary>
	static T Art<T>(T script)
	{
		// Only the public fields of the static type T are looked at.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(RuntimeAnimatorController) || field.FieldType == typeof(AudioClip))
			{
				UnityEngine.Object art = (UnityEngine.Object)System.Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
		return script;
	}
}
