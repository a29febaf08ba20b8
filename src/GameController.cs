/*
 * Runs one throw as a small state machine. Update calls whichever method _action holds, and the
 * game moves from an arrow that sweeps side to side, to a force bar that swings between 0 and 1,
 * to watching the ragdoll fall, and then to an idle game-over state. Start must call
 * GameModel.Init before CreateLevel and CreateRagdoll, because both read level and ragdoll numbers
 * from GameModel. CreateRagdoll also needs GameModel.level, which CreateLevel sets. The level
 * buttons save a level number and reload the scene, and the store button either selects an owned
 * ragdoll or spends coins to buy one.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	const string FIRST_RUN = "FirstRun";
	const string MUSIC = "Music";

	[SerializeField] Transform _arrow;
	int _arrowDirection = 1;
	System.Action _action;

	[SerializeField] GameView _gameView;

	float _forceAmount;
	
	float _speedSelectDirection = 250;
	float _speedSelectForce = 5;

	
	[SerializeField] RagdollController 	_ragdoll;
	[SerializeField] public LevelSettings LevelSettings;
	[SerializeField] Transform 			_ragdollPosition;
	[SerializeField] TBOrbit 			_cameraOrbit;
	float _stillTimer;

	[SerializeField] GameObject _musicPrefab;
	
	void Start()
	{
		// Looking the object up by name means a music object that already exists in the scene is
		// reused and not created twice.
		if(GameObject.Find(MUSIC) == null)
		{
			GameObject musicInstance = Instantiate(_musicPrefab) as GameObject;
			musicInstance.name = MUSIC;
		}

		GameModel.Init();
		StoreRegistry.Init();
		CreateLevel();
		CreateRagdoll();
		_gameView.SetUISelectDirection();
		_action = ActionSelectDirection;
		StartCoroutine(UpdateCoinsStart());


		// Add Default Ragdoll for fist run
		if(PlayerPrefsX.GetBool(FIRST_RUN, true))
		{
			// The flag is cleared before the purchase is recorded, so the default ragdoll is
			// granted once and costs no coins.
			PlayerPrefsX.SetBool(FIRST_RUN, false);
			
			StoreRegistry.PurchaseRagdoll("Dude");
		}
	}

	void Update ()
	{
		_action();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	#region Select Direction
	void ActionSelectDirection()
	{
		// At 250 degrees per second and 60 fps, each frame turns the arrow about 4.2 degrees.
		_arrow.Rotate(0f, _speedSelectDirection * _arrowDirection * Time.deltaTime, 0f);
		
		// eulerAngles.y lies in [0, 360). Anything in [90, 180) reverses the sweep and anything in
		// (180, 270] sends it forward again, so the arrow swings between about -90 and 90 degrees.
		// It can overshoot by up to one frame's step.
		if(_arrow.eulerAngles.y >= 90f && _arrow.eulerAngles.y < 180f)
		{
			_arrowDirection = -1;
		}
		
		if(_arrow.eulerAngles.y <= 270f && _arrow.eulerAngles.y > 180f)
		{
			_arrowDirection = 1;
		}
	}
	
	public void OnButtonSelectDirectionDone()
	{
		OnStartSelectForce();
	}
	#endregion

	
	#region Select Force
	public void OnStartSelectForce()
	{
		_action = ActionSelectForce;
		_gameView.SetUISelectForce();
	}

	void ActionSelectForce()
	{
		// This reuses _arrowDirection, so the bar starts moving in whatever direction the arrow
		// last had. At 5 units per second, a full 0-to-1 sweep takes 0.2 s. The value can step
		// slightly past 0 or 1 before it turns, and it reaches AddForce without clamping.
		_forceAmount += _arrowDirection * _speedSelectForce * Time.deltaTime;
		
		if(_forceAmount > 1f)
		{
			_arrowDirection = -1;
		}
		
		if(_forceAmount < 0f)
		{
			_arrowDirection = 1;
		}
		
		_gameView.SetForceBarPercent(_forceAmount);
	}

	public void OnOkSelectForce()
	{
		_gameView.SetUIFalling();
		_ragdoll.SetRigidBodyPhysicsEnabled(true);
		// This is the quaternion's y component, not an angle: a yaw of θ gives sin(θ/2), so 90
		// degrees gives about 0.707 and 0 degrees gives 0.
		float dir = _arrow.rotation.y;
		_arrow.gameObject.SetActive(false);
		_ragdoll.AddForce(dir, _forceAmount);
		_action = ActionFall;
	}
	#endregion

	#region Falling
	void ActionFall()
	{
		_gameView.UpdateScore();
		_gameView.UpdateCoins();
		
		// Game over comes only after more than 3 continuous seconds of stillness. Any frame with
		// movement resets the timer.
		if(_ragdoll.Still())
		{
			_stillTimer += Time.deltaTime;
		}
		else
		{
			_stillTimer = 0;
		}
		
		if(_stillTimer > 3f)
		{
			OnGameOver();
		}
	}
	
	void OnGameOver()
	{
		InterstitialIntegration.ShowInterstial();
		// Switching _action to the empty ActionGameOver means OnGameOver runs only once.
		_action = ActionGameOver;
		_gameView.SetUIGameOver();
	}
	
	void ActionGameOver()
	{

	}
	
	bool _showedAd;
	float _showedAdTimer;
	#endregion

	void CreateLevel()
	{
		// For level 2 this loads "Levels/Level2". GameModel.level is set right away so that
		// CreateRagdoll, which runs next, can read StartPos.
		GameObject levelPrefab = Resources.Load ("Levels/Level" + GameModel.LevelNumber.GetInt()) as GameObject;

		GameObject levelInstance = Instantiate(levelPrefab) as GameObject;

		GameModel.level = levelInstance.GetComponent<LevelSettings>();		
	}

	public void CreateRagdoll()
	{
		// Ragdoll number from Store Registry
		int ragdollNumber = GameModel.RagdollNumber.GetInt();

		// Get ragdoll prefab name from Store Registry
		string ragdollName = StoreRegistry.RagdollsInfo[ragdollNumber].PrefabName;

		// Load ragdoll from Resources by name
		GameObject ragPrefab = Resources.Load("Ragdolls/" + ragdollName) as GameObject;

		// The ragdoll is first placed at _ragdollPosition and is moved only when the level defines
		// a start point. The arrow is moved there too and lifted 0.2 units.
		GameObject ragInstance = Instantiate(ragPrefab, _ragdollPosition.position, Quaternion.identity) as GameObject;

		if(GameModel.level.StartPos != null)
		{
			ragInstance.transform.position = GameModel.level.StartPos.position;
			_arrow.transform.position = GameModel.level.StartPos.position;
			_arrow.transform.Translate(0f, 0.2f, 0f);
		}

		_ragdoll = ragInstance.GetComponent<RagdollController>();
		_cameraOrbit.target = _ragdoll.Body;
	}

	IEnumerator UpdateCoinsStart()
	{
		yield return new WaitForSeconds(0.01f);
		_gameView.UpdateCoins();
	}

	public void OnButtonRestart()
	{
		// Reloading the current scene runs Start again with freshly saved prefs.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void OnButtonLevel0()
	{
		GameModel.LevelNumber.SetInt(0);

		OnButtonRestart();
	}
	
	public void OnButtonLevel1()
	{
		GameModel.LevelNumber.SetInt(1);
		
		OnButtonRestart();
	}
	
	public void OnButtonLevel2()
	{
		GameModel.LevelNumber.SetInt(2);
		
		OnButtonRestart();
	}
	
	public void OnButtonLevel3()
	{
		GameModel.LevelNumber.SetInt(3);
		
		OnButtonRestart();
	}

	public void OnButtonBuySelectRagdoll(string nameRagdoll)
	{
		Debug.Log ("Buy Or Select " + nameRagdoll + Time.timeSinceLevelLoad);
		
		// An owned ragdoll is simply selected. Otherwise, if the coins cover the price, the price
		// is deducted, the ragdoll is selected, the shown total is refreshed and the purchase is
		// recorded. If not, a message is shown. The buttons are refreshed in every case.
		if(StoreRegistry.IsRagdollPurchased(nameRagdoll))
		{
			GameModel.RagdollNumber.SetInt(StoreRegistry.GetRagdollNumber(nameRagdoll));
		}
		else if(GameModel.Coins.GetInt() >= StoreRegistry.GetRagdollPrice(nameRagdoll))
		{
			GameModel.Coins.SetInt(GameModel.Coins.GetInt() - StoreRegistry.GetRagdollPrice(nameRagdoll));
			GameModel.RagdollNumber.SetInt(StoreRegistry.GetRagdollNumber(nameRagdoll));
			
			_gameView.UpdateCoinsTextGameOver();
			
			StoreRegistry.PurchaseRagdoll(nameRagdoll);
		}
		else
		{
			DeviceNotifications.ShowMessage("Not Enough Coins!");
		}
		
		_gameView.UpdateCharacterSelectButtons();
	}
}
