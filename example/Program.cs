// The console start: it does the Unity engine's part, building the game's scene and running
// frames on the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene as the Unity scene holds it, driven by typed commands.
/// </summary>
public class Scene
{
	public GameManager gameManager;
	public ObstacleCreator creator;
	public PlayerController controller;
	public Collider playerCollider;
	public GameObject shield;
	public UITexture texture;
	public UILabel score;
	public GameObject pauseScreen;
	public GameObject finishScreen;
	public Renderer queued;

	public Scene()
	{
		// Empties GameObject.all, pending Invokes and the clock first, so a second Scene, as the
		// tests build, does not run the objects of an earlier one.
		Engine.Clear();
		// Each AddComponent runs Awake at once, while Start runs only in the first frame, in the
		// order these objects were created, since RunFrame walks GameObject.all.
		gameManager = Add<GameManager>("GameManager");
		SoundManager sounds = Add<SoundManager>("SoundManager");
		sounds.jump = Add<AudioSource>("Jump");
		sounds.bonus = Add<AudioSource>("Bonus");
		sounds.bonus2 = Add<AudioSource>("Bonus2");
		Add<GameIDs>("GameIDs");
		Add<FullScreenAd>("FullScreenAd");
		Add<DialogScript>("DialogScript");

		creator = Add<ObstacleCreator>("ObstacleCreator");
		// The prefabs sit in GameObject.all like any object, but with no parent they never count
		// as spawned; their anchor x is the lane, -0.25, 0 or 0.25.
		creator.left = Prefab("Left", -0.25f);
		creator.right = Prefab("Right", 0.25f);
		creator.left2 = Prefab("Left2", -0.25f);
		creator.right2 = Prefab("Right2", 0.25f);
		creator.bonuses = new GameObject[]{ Prefab("BonusA", 0), Prefab("BonusB", 0) };
		creator.bonus2 = Prefab("Bonus2", 0);
		creator.powerUp = Prefab("PowerUp", 0);
		creator.powerUp.AddComponent<PowerUpCollision>();
		creator.plusOne = Prefab("PlusOne", 0);
		creator.plusOne.AddComponent<TweenPosition>();
		creator.plusThree = Prefab("PlusThree", 0);
		creator.plusThree.AddComponent<TweenPosition>();

		// The player carries anchor, sprite animation, sprite and collider on one object, so it is
		// built by hand and handed to the controller.
		GameObject player = new GameObject("Player");
		player.AddComponent<UIAnchor>();
		player.AddComponent<UISpriteAnimation>().namePrefix = "Run";
		player.AddComponent<UISprite>();
		playerCollider = player.AddComponent<Collider>();
		controller = Add<PlayerController>("PlayerController");
		controller.player = player;

		shield = new GameObject("Shield");
		Add<OnPowerUpShield>("ShieldSwitch").shield = shield;
		texture = Add<UITexture>("Texture");
		texture.gameObject.AddComponent<OnPowerUpTextColor>().tintColor = new Color(1, 0.5f, 0, 1);
		score = Add<UILabel>("Score");
		score.gameObject.AddComponent<ScoreUpdater>().score = score;

		// Screens starts inactive, so RunFrame skips ScreenSections until GameManager.Update turns
		// the object on; SetActive then calls its OnEnable if it has one.
		GameObject screens = new GameObject("Screens");
		screens.SetActive(false);
		ScreenSections sections = screens.AddComponent<ScreenSections>();
		sections.pauseScreen = pauseScreen = new GameObject("PauseScreen");
		sections.finishScreen = finishScreen = new GameObject("FinishScreen");
		gameManager.screens = screens;

		// Only sharedMaterial is given; material stays null until something assigns it, and until
		// then the queue part of the line reads none.
		queued = Add<Renderer>("Glow");
		queued.sharedMaterial = new Material();
		queued.gameObject.AddComponent<SetRenderQueue>().renderQueue = 3100;
	}

	/// <summary>
	/// Each component gets its own object; the name shows in output, as AudioSource.Play prints
	/// "sound: Jump".
	/// </summary>
	private static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	private static GameObject Prefab(string name, float lane)
	{
		GameObject prefab = new GameObject(name);
		prefab.AddComponent<UIAnchor>().relativeOffset.x = lane;
		return prefab;
	}

	/// <summary>
	/// The objects spawned under the ObstacleCreator, oldest first.
	/// </summary>
	public List<GameObject> Spawned()
	{
		// Oldest first because GameObject.all keeps creation order and Destroy removes an object
		// from it; the parent test goes through Object ==.
		return GameObject.all.FindAll(spawned => spawned.transform.parent == creator.transform);
	}

	/// <summary>
	/// Carries out one typed command and returns the line that shows the scene, or what was wrong.
	/// </summary>
	public string Command(string line)
	{
		// Runs of spaces are dropped, so an empty line gives no words and falls to the
		// unknown-command reply.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.Length > 0 ? words[0] : string.Empty)
			{
				case "wait":
					// Seconds become whole 60 Hz frames: wait 0.02 gives round(1.2) = 1 frame,
					// wait 0.5 gives 30; about 1/120 s or less runs none.
					for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0; frames--)
						Engine.RunFrame(1f / 60);
					break;
				case "tap":
					// Press holds Space for the next frame only; the mouse stays where the last
					// click put it.
					Engine.Press(KeyCode.Space, Input.mousePosition);
					Engine.RunFrame(1f / 60);
					break;
				case "click":
					Engine.Press(KeyCode.Mouse0, new Vector3(Number(words[1]), Number(words[2]), 0));
					Engine.RunFrame(1f / 60);
					break;
				case "touch":
					// Matches the first, oldest, spawned object whose name contains the word, then
					// sends OnTriggerEnter to all its components without running a frame.
					GameObject touched = Spawned().Find(spawned => spawned.name.Contains(words[1]));
					if (touched == null)
						return "nothing spawned is named " + words[1];
					if (playerCollider == null)
						return "the player is gone";
					touched.SendMessage("OnTriggerEnter", playerCollider);
					break;
				case "hit":
					controller.playerHit = true;
					break;
				case "set":
					FieldInfo field = typeof(GameManager).GetField(words[1]);
					if (field == null)
						return "GameManager has no field " + words[1];
					// The text converts to the field's type in invariant culture, so set powerMode
					// true gives a bool and set powerScore 10 an int.
					field.SetValue(gameManager, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
					break;
				case "plus":
					// Both coordinates parse before the kind is checked, so a wrong kind with bad
					// numbers reports a bad value.
					Vector3 at = new Vector3(Number(words[2]), Number(words[3]), 0);
					if (words[1] == "1")
						creator.CreatePlusOne(at);
					else if (words[1] == "3")
						creator.CreatePlusThree(at);
					else
						return "plus takes 1 or 3";
					break;
				default:
					return "unknown command: " + line;
			}
		}
		catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
		{
			return "bad or missing value: " + line;
		}
		return Describe();
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static string Numbers(params float[] values)
	{
		// Up to three decimals with trailing zeros dropped: 0.25 gives 0.25, 1 gives 1, 1/3 gives
		// 0.333.
		return string.Join(",", Array.ConvertAll(values, value => value.ToString("0.###", CultureInfo.InvariantCulture)));
	}

	/// <summary>
	/// One line: time, player, spawned objects, score, shield, tint, screen and render queue.
	/// </summary>
	public string Describe()
	{
		string line = "t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " | ";
		GameObject player = controller.player;
		if (player == null)
			line += "player gone";
		else
		{
			UIAnchor anchor = player.GetComponent<UIAnchor>();
			UISpriteAnimation animation = player.GetComponent<UISpriteAnimation>();
			line += "player " + Numbers(anchor.relativeOffset.x, anchor.relativeOffset.y) + " " + animation.namePrefix + " flip=" + player.GetComponent<UISprite>().flip + (animation.enabled ? " animating" : " still");
		}
		foreach (GameObject spawned in Spawned())
		{
			TweenPosition tween = spawned.GetComponent<TweenPosition>();
			line += " | " + spawned.name + " " + (tween == null ? Numbers(spawned.GetComponent<UIAnchor>().relativeOffset.x) : Numbers(tween.from.x, tween.from.y) + "->" + Numbers(tween.to.x, tween.to.y));
		}
		// An active screens object shows pause when the pause screen is on and finish otherwise,
		// even if neither child is on.
		string screen = !gameManager.screens.activeSelf ? "none" : pauseScreen.activeSelf ? "pause" : "finish";
		return line + " | score " + score.text + " | shield " + (shield.activeSelf ? "on" : "off") + " | tint " + Numbers(texture.color.r, texture.color.g, texture.color.b) + " | screen " + screen + " | queue " + (queued.material == null ? "none" : queued.material.renderQueue.ToString());
	}
}

public class Program
{
	static void Main()
	{
		Scene scene = new Scene();
		string line;
		// One reply per input line until end of input; lines the stubs print during a frame come
		// before that reply.
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(scene.Command(line));
	}
}
