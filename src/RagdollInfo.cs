using UnityEngine;

/// <summary>
/// One store entry, pairing the store name used as a key with a prefab name and a coin price.
/// </summary>
public class RagdollInfo {

	public string StoreName;

	public string PrefabName;

	public int PriceCoins;

	public RagdollInfo( string storeName, string prefabName, int priceCoins )
	{
		StoreName = storeName;
		PrefabName = prefabName;
		PriceCoins = priceCoins;
	}
}
