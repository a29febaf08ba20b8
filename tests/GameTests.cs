/*
 * Runs the game through the same scene host as the example and checks the results after each step.
 * Each test instance makes a new GameScene, clears PlayerPrefs and loads "Game", so it starts with
 * no saved coins, stars or purchases. The helpers Launch, Restart and Output drive the controller
 * and capture console output. Frame timing is explicit: every Wait or Frame advances the engine
 * clock, which the coroutines and timed checks depend on.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the "Game" scene as the example does, from a fresh install for each test.
/// </summary>
public class GameTests
{
	const float FRAME = GameScene.FRAME;
	/// <summary>
	/// The bar's localScale.x at full force. The tests divide by it to get the force as a fraction
	/// from 0 to 1.
	/// </summary>
	const float FULL_BAR = 0.5873472f;

	/// <summary>
	/// The field initializer runs before the constructor, so LoadLevel builds into this instance's
	/// scene.
	/// </summary>
	readonly GameScene S = new GameScene();

	public GameTests()
	{
		// Clearing the prefs is not enough on its own; LoadLevel also destroys the earlier test's
		// objects. Only kept objects, such as the music, survive.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("Game");
		// Two frames, so that Start and the first Updates have run before any assertion.
		GameScene.Wait(0.04f);
	}

	static string Output(Action play)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is captured for the call, and the finally block restores the real writer
		// even when play throws.
		Console.SetOut(output);
		try
		{
			play();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static float Signed(float angle)
	{
		// Maps [0, 360) to (-180, 180], so 350 becomes -10 and left swings read as negative.
		return angle > 180f ? angle - 360f : angle;
	}

	void Restart()
	{
		S.Controller.OnButtonRestart();
		GameScene.Wait(0.04f);
	}

	void Launch()
	{
		S.Controller.OnButtonSelectDirectionDone();
		// Five frames of charging before OK, then one frame so the launch is processed.
		GameScene.Wait(0.1f);
		S.Controller.OnOkSelectForce();
		Engine.Frame(FRAME);
	}

	[Fact]
	public void RoundStartsAimingFromTheLevelStartWithDudeOwned()
	{
		Assert.Equal(new[] { true, false, false, false, false, false }, Array.ConvertAll(S.Panels, panel => panel.activeSelf));
		Assert.Equal("Level0", S.Level.gameObject.name);
		Assert.Same(S.Level, GameModel.level);
		Vector3 start = S.Level.StartPos.position;
		Assert.Equal(start, S.Ragdoll.transform.position);
		Assert.Equal(new Vector3(start.x, start.y + 0.2f, start.z), S.Arrow.position);
		Assert.Same(S.Ragdoll.Body, S.CameraOrbit.target);
		Assert.Equal("0/3", S.Coins.text);
		Assert.Equal("0/3", S.Stars.text);
		Assert.True(StoreRegistry.IsRagdollPurchased("Dude"));

		GameObject music = GameObject.Find("Music");
		Assert.NotNull(music);
		Restart();
		// DontDestroyOnLoad keeps the same music object through the reload, and the prefab itself
		// stays inactive.
		Assert.Same(music, GameObject.Find("Music"));
		Assert.False(S.MusicPrefab.activeSelf);
	}

	[Fact]
	public void ArrowSwingsWithin90DegreesEachWayUntilDone()
	{
		float last = Signed(S.Arrow.eulerAngles.y), min = 0f, max = 0f;
		Engine.Frame(FRAME);
		Assert.True(Signed(S.Arrow.eulerAngles.y) > last);
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame(FRAME);
			min = Math.Min(min, Signed(S.Arrow.eulerAngles.y));
			max = Math.Max(max, Signed(S.Arrow.eulerAngles.y));
		}
		// The extra 5.1 degrees allows for the last step of a swing going past 90.
		Assert.InRange(max, 90f, 95.1f);
		Assert.InRange(min, -95.1f, -90f);

		S.Controller.OnButtonSelectDirectionDone();
		Assert.True(S.Panels[1].activeSelf);
		Assert.False(S.Panels[0].activeSelf);
	}

	[Fact]
	public void ForceBarFollowsTheForceAndNeverOverfills()
	{
		S.Controller.OnButtonSelectDirectionDone();
		float widest = 0f;
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame(FRAME);
			float fraction = S.ForceBar.localScale.x / FULL_BAR;
			Assert.InRange(fraction, 0f, 1.0001f);
			// Green falls as the bar fills: at fraction 0.25, green must be 0.75 to three places.
			Assert.Equal(1f - fraction, S.ForceBarImage.color.g, 3);
			widest = Math.Max(widest, fraction);
		}
		Assert.Equal(1f, widest, 3);
	}

	[Fact]
	public void OkLaunchesTheRagdollAlongTheArrowWithTheForce()
	{
		GameScene.Wait(0.1f);
		float direction = S.Arrow.rotation.y;
		S.Controller.OnButtonSelectDirectionDone();
		GameScene.Wait(0.1f);
		float force = S.ForceBar.localScale.x / FULL_BAR;
		S.Controller.OnOkSelectForce();

		Assert.True(S.Panels[2].activeSelf);
		Assert.False(S.Arrow.gameObject.activeSelf);
		Assert.All(S.Parts, part => Assert.False(part.isKinematic));
		// Worked example: direction 0.5 and force 0.4 give x = 0.5 × 0.4 × 20 = 4 and z = 0.5 ×
		// 0.4 × 10 = 2.
		Assert.Equal(direction * force * 20f, S.Parts[0].velocity.x, 3);
		Assert.Equal((1f - direction) * force * 10f, S.Parts[0].velocity.z, 3);
	}

	[Fact]
	public void HitsOnTheLevelScoreByTheirSpeed()
	{
		Launch();
		S.Hit(3.7f);
		int score = GameModel.Score;
		Assert.InRange(score, 30, 72);
		// Neither a collision with a coin nor a slow hit at 0.9 may change the score.
		S.Parts[1].gameObject.SendMessage("OnCollisionEnter", new Collision(S.LevelCoins[0]));
		S.Hit(0.9f);
		Assert.Equal(score, GameModel.Score);
		Engine.Frame(FRAME);
		Assert.Equal("SCORE: " + score, S.Score.text);
	}

	[Fact]
	public void APlayerTakesACoinOnceAndItStaysCounted()
	{
		// Touched by the ground's collider rather than the player's, the coin stays in place.
		S.LevelCoins[1].SendMessage("OnTriggerEnter", S.Ground.GetComponent<Collider>());
		Assert.False(S.LevelCoins[1] == null);
		S.Touch(S.LevelPickupStars[0]);
		S.Touch(S.LevelCoins[0]);
		Assert.Equal(1, GameModel.Coins.GetInt());
		Assert.True(S.Panels[4].activeSelf);
		Assert.False(S.Panels[5].activeSelf);
		GameScene.Wait(2.1f);
		Assert.False(S.Panels[4].activeSelf);

		Restart();
		// The coin taken earlier is destroyed on reload, yet still counts in "1/3" and in the
		// saved total.
		Assert.True(S.LevelCoins[0] == null);
		Assert.False(S.LevelCoins[1] == null);
		Assert.Equal("1/3", S.Coins.text);
		Assert.Equal(1, GameModel.Coins.GetInt());
	}

	[Fact]
	public void ATakenStarLightsOneStarOnItsLevelButton()
	{
		S.Touch(S.LevelPickupStars[2]);
		S.LevelButtons[0].gameObject.SetActive(true);
		S.LevelButtons[1].gameObject.SetActive(true);
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(S.LevelStars[0], star => star.sprite == S.StarOn));
		Assert.False(S.LevelStars[1][0].sprite == S.StarOn);
	}

	[Fact]
	public void ThreeStillSecondsInARowEndTheRoundWithTheCoinTotal()
	{
		S.Touch(S.LevelCoins[0]);
		Launch();
		GameScene.Wait(3.5f);
		S.Land();
		GameScene.Wait(2f);
		// A single frame of movement resets the stillness count, so the 2 seconds already waited
		// do not count.
		S.Parts[0].velocity = new Vector3(0f, 1f, 0f);
		Engine.Frame(FRAME);
		S.Land();
		GameScene.Wait(2f);
		Assert.False(S.Panels[3].activeSelf);
		// Only about 3 seconds of stillness after the last movement ends the round.
		GameScene.Wait(1.1f);
		Assert.True(S.Panels[3].activeSelf);
		Assert.Equal("1", S.CoinsTotal.text);
	}

	[Fact]
	public void OneOfTwoGameOversInARowShowsAnInterstitial()
	{
		string output = Output(() =>
		{
			Launch();
			S.Land();
			GameScene.Wait(3.1f);
			Restart();
			Launch();
			S.Land();
			GameScene.Wait(3.1f);
		});
		Assert.True(S.Panels[3].activeSelf);
		Assert.Single(output.Split('\n'), line => line.StartsWith("Interstitial shown by"));
	}

	[Fact]
	public void TheStoreBuysWithEnoughCoinsAndSelectsOwnedRagdolls()
	{
		// With 12 coins, Girl at 7 leaves 5, which is too few for Spiky.
		GameModel.Coins.SetInt(12);
		foreach (CharacterSelectButton button in S.StoreButtons)
			button.gameObject.SetActive(true);
		Assert.Equal("7", S.Prices[1].text);

		S.StoreButtons[1].OnClick();
		Assert.Equal(5, GameModel.Coins.GetInt());
		Assert.Equal("5", S.CoinsTotal.text);
		Assert.Equal(1, GameModel.RagdollNumber.GetInt());
		Assert.True(S.StoreStates[1][2].activeSelf);
		Assert.True(S.StoreStates[0][1].activeSelf);

		Assert.Contains("Not Enough Coins!", Output(() => S.StoreButtons[2].OnClick()));
		Assert.Equal(5, GameModel.Coins.GetInt());
		Assert.Equal(1, GameModel.RagdollNumber.GetInt());
		Assert.True(S.StoreStates[2][0].activeSelf);

		S.StoreButtons[0].OnClick();
		Assert.Equal(0, GameModel.RagdollNumber.GetInt());
		// Girl is already owned, so selecting her again costs nothing.
		S.StoreButtons[1].OnClick();
		Assert.Equal(5, GameModel.Coins.GetInt());
		Restart();
		Assert.Equal("Girl", S.Ragdoll.gameObject.name);
	}

	[Fact]
	public void ALevelButtonSavesAndLoadsThatLevel()
	{
		S.Controller.OnButtonLevel2();
		GameScene.Wait(0.04f);
		Assert.Equal(2, GameModel.LevelNumber.GetInt());
		Assert.Equal("Level2", S.Level.gameObject.name);
		Assert.Same(S.Level, GameModel.level);
		Assert.Equal(S.Level.StartPos.position, S.Ragdoll.transform.position);
	}

	[Fact]
	public void EscapeQuitsAndZTakesNumberedScreenshots()
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Engine.Frame(FRAME, KeyCode.Escape);
		Application.quitting -= onQuit;
		Assert.True(quit);

		string output = Output(() =>
		{
			Engine.Frame(FRAME, KeyCode.Z);
			Engine.Frame(FRAME, KeyCode.Z);
		});
		Assert.Contains("Screenshot0.png", output);
		// Each Z press gives the next number in the file name.
		Assert.True(output.IndexOf("Screenshot0.png") < output.IndexOf("Screenshot1.png"));
	}

	[Fact]
	public void IntPrefsDefaultsUntilSetAndIncrements()
	{
		IntPrefs lives = new IntPrefs("Lives", 3);
		Assert.Equal(3, lives.GetInt());
		lives.IncrementInt(2);
		Assert.Equal(5, lives.GetInt());
		// A key with no default reads as 0 until it is set.
		Assert.Equal(0, new IntPrefs("Other").GetInt());
	}

	[Fact]
	public void StoreRegistryGivesNumbersAndPricesAndMinusOneForUnknownNames()
	{
		Assert.Equal(3, StoreRegistry.GetRagdollNumber("Giant"));
		Assert.Equal(14, StoreRegistry.GetRagdollPrice("Tall"));
		// An unknown name gives -1 for both its number and its price.
		Assert.Equal(-1, StoreRegistry.GetRagdollNumber("Ragdoll"));
		Assert.Equal(-1, StoreRegistry.GetRagdollPrice("Ragdoll"));
	}

	[Fact]
	public void DeviceNotificationsReachTheAlert()
	{
		string output = Output(() =>
		{
			DeviceNotifications.DisplayNoInternet();
			DeviceNotifications.DisplayDidNotFinishVideo();
			DeviceNotifications.DisplayUnlockedSuccess();
		});
		Assert.Contains("Please check the Internet connection. [Ok!]", output);
		Assert.Contains("You Must watch the full video to unlock the level", output);
		Assert.Contains("Congratulations! Level Unlocked", output);
	}
}
