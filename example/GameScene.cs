// The host's part: the "Game" scene and the level and ragdoll prefabs, as the engine's scene and prefab files would
// hold them, and the physics events the engine would send. It keeps what it made last, for the commands.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
	/// <summary>
	/// Length in seconds of one frame of the host loop; Wait turns seconds into a count of these,
	/// so one second is 50 frames.
	/// </summary>
	public const float FRAME = 0.02f;

	/// <summary>
	/// The index of a name here is the ragdoll number: Print looks up GameModel.RagdollNumber in
	/// this array, and the store buttons are built in this order.
	/// </summary>
	public static readonly string[] RagdollNames = { "Dude", "Girl", "Spiky", "Giant", "Tall" };

	public GameController Controller;
	public Transform Arrow;
	public TBOrbit CameraOrbit;
	public GameObject MusicPrefab;
	/// <summary>
	/// Aim, force, falling and game over, then the coin and star popups.
	/// </summary>
	public GameObject[] Panels;
	public RectTransform ForceBar;
	public Image ForceBarImage;
	public Text Score, Coins, Stars, CoinsTotal;
	/// <summary>
	/// These array sizes must match the loops in Build: five store entries, one for each of
	/// RagdollNames, and four level buttons.
	/// </summary>
	public CharacterSelectButton[] StoreButtons = new CharacterSelectButton[5];
	public GameObject[][] StoreStates = new GameObject[5][];
	public Text[] Prices = new Text[5];
	public StarsOnLevelButton[] LevelButtons = new StarsOnLevelButton[4];
	public Image[][] LevelStars = new Image[4][];
	/// <summary>
	/// Lit stars are recognised by reference to this one instance, so each button's off sprite must
	/// be a different Sprite.
	/// </summary>
	public Sprite StarOn = new Sprite();

	public LevelSettings Level;
	public GameObject Ground;
	public GameObject[] LevelCoins, LevelPickupStars;
	public RagdollController Ragdoll;
	/// <summary>
	/// The body, then the four limbs.
	/// </summary>
	public Rigidbody[] Parts;

	public GameScene()
	{
		// Later constructions overwrite these table entries, so only the newest GameScene receives
		// what a scene load or prefab load builds.
		Engine.Scenes["Game"] = Build;
		for (int i = 0; i < 4; i++)
		{
			// Each lambda needs its own copy of the loop counter; the for variable is shared
			// across iterations, so without the copy every level prefab would be built as level 4.
			int number = i;
			Engine.Prefabs["Levels/Level" + number] = () => MakeLevel(number);
		}
		foreach (string name in RagdollNames)
			Engine.Prefabs["Ragdolls/" + name] = () => MakeRagdoll(name);
	}

	/// <summary>
	/// That many seconds of frames.
	/// </summary>
	public static void Wait(float seconds)
	{
		// The frame count is rounded to the nearest whole number. For example, Wait(3.1) runs 155
		// frames and Wait(0.04) runs 2; zero or a negative time runs none.
		for (int i = (int)System.Math.Round(seconds / FRAME); i > 0; i--)
			Engine.Frame(FRAME);
	}

	static void Set(object target, string field, object value)
	{
		// A field name that the runtime type does not have makes GetField return null and the call
		// throw. Private fields declared on base classes are not found.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// The object is deactivated before any behaviour is added, so no OnDisable reaches anything.
	/// Frames and LoadLevel's OnEnable pass it by until something activates it.
	/// </summary>
	static GameObject Inactive(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	static Text NewText(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}

	void Build()
	{
		Arrow = new GameObject("Arrow").transform;
		Arrow.gameObject.AddComponent<ArrowRotate>();
		CameraOrbit = new GameObject("Camera").AddComponent<TBOrbit>();
		MusicPrefab = Inactive("MusicPrefab");
		MusicPrefab.AddComponent<DontDestroyOnLoad>();
		// The order must match viewFields below, which wires panel i to field i. The four phase
		// panels start active, and the two popups start hidden.
		Panels = new[] { new GameObject("Aim"), new GameObject("Force"), new GameObject("Falling"),
			new GameObject("GameOver"), Inactive("CoinPopup"), Inactive("StarPopup") };
		Panels[4].AddComponent<DisableAfterTime>();
		Panels[5].AddComponent<DisableAfterTime>();
		ForceBar = new GameObject("ForceBar").AddComponent<RectTransform>();
		ForceBarImage = ForceBar.gameObject.AddComponent<Image>();
		Score = NewText("Score");
		Coins = NewText("Coins");
		Stars = NewText("Stars");
		CoinsTotal = NewText("CoinsTotal");

		// All wiring is done inside Build, before LoadLevel sends OnEnable and before the first
		// frame calls Start, so the components see their fields already set.
		Controller = new GameObject("GameController").AddComponent<GameController>();
		GameView view = new GameObject("GameView").AddComponent<GameView>();
		for (int i = 0; i < 5; i++)
		{
			// Store buttons stay inactive until the store command, and Print lists the store only
			// while button 0 is active.
			StoreButtons[i] = Inactive("Store" + RagdollNames[i]).AddComponent<CharacterSelectButton>();
			StoreStates[i] = new[] { new GameObject("Buy"), new GameObject("Select"), new GameObject("Selected") };
			Prices[i] = NewText("Price");
			Set(StoreButtons[i], "_ragdollName", RagdollNames[i]);
			Set(StoreButtons[i], "_textPrice", Prices[i]);
			Set(StoreButtons[i], "_buttonBuy", StoreStates[i][0]);
			Set(StoreButtons[i], "_buttonSelect", StoreStates[i][1]);
			Set(StoreButtons[i], "_buttonSelected", StoreStates[i][2]);
			Set(StoreButtons[i], "_gameController", Controller);
			Set(StoreButtons[i], "_coin3D", new GameObject("Coin3D"));
		}
		for (int i = 0; i < 4; i++)
		{
			// Level buttons stay hidden until the levels command. Activating one lets it colour
			// its three star images.
			LevelButtons[i] = Inactive("LevelButton" + i).AddComponent<StarsOnLevelButton>();
			LevelStars[i] = new[] { NewImage(), NewImage(), NewImage() };
			Set(LevelButtons[i], "_spriteOn", StarOn);
			Set(LevelButtons[i], "_spriteOff", new Sprite());
			Set(LevelButtons[i], "_stars", LevelStars[i]);
			Set(LevelButtons[i], "_levelNumber", i);
		}

		Set(Controller, "_arrow", Arrow);
		Set(Controller, "_gameView", view);
		Set(Controller, "_ragdollPosition", new GameObject("RagdollPosition").transform);
		Set(Controller, "_cameraOrbit", CameraOrbit);
		Set(Controller, "_musicPrefab", MusicPrefab);
		string[] viewFields = { "_uiSelectDirection", "_uiSelectForce", "_uiFall", "_gameOverUI", "_collectedCoinUI", "_collectedStarUI" };
		for (int i = 0; i < viewFields.Length; i++)
			Set(view, viewFields[i], Panels[i]);
		Set(view, "_forceRect", ForceBar);
		Set(view, "_forceRectImage", ForceBarImage);
		Set(view, "_scoreText", Score);
		Set(view, "_coinsText", Coins);
		Set(view, "_starsText", Stars);
		Set(view, "_gameController", Controller);
		Set(view, "_starsTextCollectedUI", NewText("StarsCollected"));
		Set(view, "_coinsTextCollectedUI", NewText("CoinsCollected"));
		Set(view, "_collectedCoinsGameObject", new GameObject("CoinsCounter"));
		Set(view, "_collectedStarsGameObject", new GameObject("StarsCounter"));
		Set(view, "_coinsTotalGameOver", CoinsTotal);
		Set(view, "_characterButtons", StoreButtons);

		new GameObject("Interstitials").AddComponent<InterstitialIntegration>();
		new GameObject("ScreenShots").AddComponent<ScreenShotMaker>();
		new GameObject("Audience").AddComponent<ZombieAudience>();
	}

	static Image NewImage()
	{
		return new GameObject("Star").AddComponent<Image>();
	}

	GameObject MakeLevel(int number)
	{
		// Level, Ground and the pickup arrays are replaced on every load, so after a restart they
		// refer to the new level. StartPos x is number × 10, which puts Level2 at (20, 5, 0).
		GameObject root = Inactive("Level" + number);
		Level = root.AddComponent<LevelSettings>();
		Level.StartPos = new GameObject("StartPos").transform;
		Level.StartPos.position = new Vector3(number * 10f, 5f, 0f);
		Ground = new GameObject("Ground");
		// The tag and collider mark this as level ground for the limbs' collision handler; Hit
		// sends its collisions against this object.
		Ground.tag = "Level";
		Ground.AddComponent<Collider>();
		LevelCoins = new GameObject[3];
		LevelPickupStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			LevelCoins[i] = Pickup<GameCoin>("Coin" + i, i);
			LevelPickupStars[i] = Pickup<GameStar>("Star" + i, i);
		}
		Set(Level, "_coins", LevelCoins);
		Set(Level, "_stars", LevelPickupStars);
		return root;
	}

	/// <summary>
	/// The new() constraint is required by AddComponent. Each pickup gets its slot index and a spin
	/// of 90 degrees about y.
	/// </summary>
	static GameObject Pickup<T>(string name, int index) where T : Component, new()
	{
		GameObject pickup = new GameObject(name);
		Set(pickup.AddComponent<T>(), "_index", index);
		Set(pickup.AddComponent<RotateObject>(), "_direction", new Vector3(0f, 90f, 0f));
		return pickup;
	}

	GameObject MakeRagdoll(string name)
	{
		GameObject root = Inactive(name);
		// Order matters: Parts[0] is the body, used by Touch and _body, and Parts[1], the left
		// arm, is the limb that Hit strikes with.
		string[] partNames = { "Body", "ArmLeft", "ArmRight", "LegLeft", "LegRight" };
		Parts = new Rigidbody[partNames.Length];
		for (int i = 0; i < partNames.Length; i++)
		{
			GameObject part = new GameObject(name + partNames[i]);
			part.tag = "Player";
			Parts[i] = part.AddComponent<Rigidbody>();
			part.AddComponent<Collider>();
			part.AddComponent<RagdollLimbAddAddScore>();
		}
		Ragdoll = root.AddComponent<RagdollController>();
		Set(Ragdoll, "_rigidBodies", Parts);
		Set(Ragdoll, "_body", Parts[0]);
		return root;
	}

	/// <summary>
	/// A limb strikes the ground moving at that speed.
	/// </summary>
	public void Hit(float speed)
	{
		// The velocity is set before the message is sent, so a handler that reads the limb's speed
		// sees the given value. SendMessage calls every behaviour on the part that has a
		// one-argument OnCollisionEnter.
		Parts[1].velocity = new Vector3(speed, 0f, 0f);
		Parts[1].gameObject.SendMessage("OnCollisionEnter", new Collision(Ground));
	}

	/// <summary>
	/// The body passes through a coin or star that is still there.
	/// </summary>
	public void Touch(GameObject pickup)
	{
		// A destroyed pickup compares equal to null, so a coin taken in an earlier round is
		// skipped.
		if (pickup != null)
			pickup.SendMessage("OnTriggerEnter", Parts[0].gameObject.GetComponent<Collider>());
	}

	/// <summary>
	/// The ragdoll comes to rest.
	/// </summary>
	public void Land()
	{
		// This zeroes every part's velocity, including the body's, which makes the ragdoll count
		// as still.
		foreach (Rigidbody part in Parts)
			part.velocity = new Vector3();
	}
}
