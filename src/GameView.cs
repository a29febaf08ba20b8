/*
 * Shows the UI for each phase. Each SetUI method first hides every phase panel through DisableUI,
 * so only one panel stays visible. While enabled, the view listens to GameModel's collect events
 * to switch the pickup popup. It reads counts from GameModel.level and the coin total from
 * GameModel.Coins, so those must be set before the matching update methods are called.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameView : MonoBehaviour
{
	[SerializeField] GameObject _uiSelectDirection;
	[SerializeField] GameObject _uiSelectForce;
	[SerializeField] RectTransform _forceRect;
	[SerializeField] Image _forceRectImage;
	[SerializeField] GameObject _uiFall;
	
	float _forceBarFullScale = 0.5873472f;
	float _forceBarOnePercent;
	
	[SerializeField] Text _scoreText;
	[SerializeField] Text _coinsText;
	[SerializeField] Text _starsText;
	[SerializeField] GameController _gameController;
	[SerializeField] GameObject _gameOverUI;
	
	[SerializeField] GameObject _collectedStarUI;
	[SerializeField] Text _starsTextCollectedUI;
	[SerializeField] GameObject _collectedCoinUI;
	[SerializeField] Text _coinsTextCollectedUI;

	[SerializeField] GameObject _collectedCoinsGameObject;
	[SerializeField] GameObject _collectedStarsGameObject;

	[SerializeField] Text _coinsTotalGameOver;

	[SerializeField] CharacterSelectButton[] _characterButtons;

	#region Subscribe To Events
	void OnEnable()
	{
		GameModel.OnCollectStar += ShowCollectStar;
		GameModel.OnCollectCoin += ShowCollectCoin;
	}
	
	/// <summary>
	/// Unsubscribing here keeps the static events from calling a destroyed view after the scene
	/// reloads.
	/// </summary>
	void OnDisable()
	{
		GameModel.OnCollectStar -= ShowCollectStar;
		GameModel.OnCollectCoin -= ShowCollectCoin;
	}

	public void ShowCollectStar()
	{
		// Only the latest pickup's popup stays visible: showing one popup hides the other.
		_collectedStarUI.SetActive(true);
		_collectedCoinUI.SetActive(false);
	}
	
	public void ShowCollectCoin()
	{
		_collectedCoinUI.SetActive(true);
		_collectedStarUI.SetActive(false);
	}
	#endregion
	
	/// <summary>
	/// The pickup popups and collected counters are left untouched here.
	/// </summary>
	void DisableUI()
	{
		_uiSelectDirection.SetActive(false);
		_uiSelectForce.SetActive(false);
		_uiFall.SetActive(false);
		_gameOverUI.SetActive(false);
	}
	
	public void SetUISelectDirection()
	{
		DisableUI();
		_uiSelectDirection.SetActive(true);
	}
	
	public void SetUISelectForce()
	{
		DisableUI();
		_uiSelectForce.SetActive(true);
	}
	
	public void SetUIFalling()
	{
		DisableUI();
		_uiFall.SetActive(true);
	}

	void Start ()
	{
		_collectedCoinsGameObject.SetActive(true);
		_collectedStarsGameObject.SetActive(true);
		// One percent of the full bar scale, about 0.00587.
		_forceBarOnePercent = _forceBarFullScale * 0.01f;
	}

	public void SetForceBarPercent(float percent)
	{
		// Callers pass a fraction from 0 to 1, clamped to it here; 0.5 gives a width of
		// 0.587 * 0.01 * 0.5 * 100 ≈ 0.294.
		if(percent > 1)
		{
			percent = 1f;
		}
		
		if(percent < 0)
		{
			percent = 0;
		}
		
		_forceRect.localScale = new Vector2(_forceBarOnePercent * percent * 100, _forceRect.localScale.y);
		// The green channel falls as the bar fills: 0 gives yellow (1,1,0), 0.5 gives orange
		// (1,0.5,0) and 1 gives red.
		_forceRectImage.color = new Color(1f, 1f - percent, 0f, 1f);
	}
	
	public void UpdateScore()
	{
		_scoreText.text = "SCORE: " + GameModel.Score;
	}
	
	public void UpdateCoins()
	{
		// The collected counts come from LevelSettings counting destroyed pickups.
		_coinsText.text = GameModel.level.CoinsAmountCollected + "/" + GameModel.level.CoinsAmountTotal;
		_starsText.text = GameModel.level.StarsAmountCollected + "/" + GameModel.level.StarsAmountTotal;
		_starsTextCollectedUI.text = GameModel.level.StarsAmountCollected + "/" + GameModel.level.StarsAmountTotal;
		_coinsTextCollectedUI.text = GameModel.level.CoinsAmountCollected + "/" + GameModel.level.CoinsAmountTotal;
	}
	
	/// <summary>
	/// Unlike the other SetUI methods, this one does not call DisableUI, so it leaves the falling
	/// panel's active state as it is.
	/// </summary>
	public void SetUIGameOver()
	{
		_gameOverUI.SetActive(true);
		_collectedCoinsGameObject.SetActive(false);
		_collectedStarsGameObject.SetActive(false);
		UpdateCoinsTextGameOver();
	}

	public void UpdateCoinsTextGameOver()
	{
		_coinsTotalGameOver.text = GameModel.Coins.GetInt().ToString();
	}

	public void UpdateCharacterSelectButtons()
	{
		for(int i = 0; i < _characterButtons.Length; i ++)
		{
			_characterButtons[i].UpdateIsPurchased();
		}
	}
}
