/*
 * Drives one ragdoll's store button. Each time it is enabled it shows that ragdoll's price from
 * StoreRegistry. It then shows exactly one of Buy, Select or Selected, based on the saved purchase
 * flag and the current ragdoll number in GameModel. Clicks pass the ragdoll name to
 * GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectButton : MonoBehaviour 
{
    [SerializeField]
    string _ragdollName;

    [SerializeField]
    Text _textPrice;

    [SerializeField]
    GameObject _buttonBuy;

    [SerializeField]
    GameObject _buttonSelect;

    [SerializeField]
    GameObject _buttonSelected;

    [SerializeField]
	GameController _gameController;
	
	[SerializeField]
	GameObject _coin3D;

	
    /// <summary>
    /// Runs on every activation, so the price and button state refresh whenever the store panel
    /// reopens.
    /// </summary>
    void OnEnable()
    {
        // Stays blank until StoreRegistry.Init has filled the list.
        if (StoreRegistry.RagdollsInfo != null)
        {
            for (int i = 0; i < StoreRegistry.RagdollsInfo.Count; i++)
            {
                if (StoreRegistry.RagdollsInfo[i].StoreName == _ragdollName)
                {
                    _textPrice.text = StoreRegistry.RagdollsInfo[i].PriceCoins + "";
                }
            }
        }

        UpdateIsPurchased();
    }

	public void UpdateIsPurchased()
	{
		// Returns before touching any button, so earlier visibility stays as it was.
		if ( StoreRegistry.RagdollsInfo == null )
			return;

		bool isPurchased = StoreRegistry.IsRagdollPurchased( _ragdollName );

        Debug.Log("IsRagdollPurchased = " + _ragdollName + " = " + isPurchased);


		// Hides everything first so that each branch below only needs to turn on its own button.
		_buttonBuy.SetActive ( false );
		_buttonSelect.SetActive( false );
		_buttonSelected.SetActive( false );


		_coin3D.SetActive(false);
        _textPrice.gameObject.SetActive(false);

        // Owned but not current shows Select; current shows Selected even if not owned; otherwise
        // it shows Buy with the price and coin.
        if (isPurchased && GameModel.RagdollNumber.GetInt() != StoreRegistry.GetRagdollNumber(_ragdollName))
        {
            _buttonSelect.SetActive(true);
        }
        else if (GameModel.RagdollNumber.GetInt() == StoreRegistry.GetRagdollNumber(_ragdollName))
        {
            _buttonSelected.SetActive(true);
        }
        else
        {
            _buttonBuy.SetActive(true);
			_buttonSelect.SetActive( false );
			_buttonSelected.SetActive( false );
			_coin3D.SetActive(true);
            _textPrice.gameObject.SetActive(true);
        }
    }
	
	void Start () 
    {

	}
	
	void Update () 
    {

	}

    /// <summary>
    /// Only the name is passed on; the controller decides whether this means buy or select.
    /// </summary>
    public void OnClick()
    {
        _gameController.OnButtonBuySelectRagdoll(_ragdollName);
    }
}
