/*
 * Static ragdoll catalogue: Init must run first, because RagdollsInfo is null until then. A
 * ragdoll's list position is its number, and purchase flags live in PlayerPrefsX keyed by store
 * name.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreRegistry {

	public static List<RagdollInfo> RagdollsInfo;

    /// <summary>
    /// Replaces any earlier list, so the order here fixes the numbers: Dude 0, Girl 1, Spiky 2,
    /// Giant 3, Tall 4.
    /// </summary>
    public static void Init () 
    {
		RagdollsInfo = new List<RagdollInfo>();

		RagdollsInfo.Add ( new RagdollInfo("Dude", "Dude", 0) );
		RagdollsInfo.Add ( new RagdollInfo("Girl", "Girl", 7) );
		RagdollsInfo.Add ( new RagdollInfo("Spiky", "Spiky", 10) );
		RagdollsInfo.Add ( new RagdollInfo("Giant", "Giant", 16) );
		RagdollsInfo.Add ( new RagdollInfo("Tall", "Tall", 14) );
    }

	/// <summary>
	/// Only sets the owned flag; coins are not deducted here.
	/// </summary>
	public static void PurchaseRagdoll ( string name )
	{
		PlayerPrefsX.SetBool ( name, true );
	}

	public static bool IsRagdollPurchased ( string name )
	{
		return PlayerPrefsX.GetBool(name, false);
    }

    /// <summary>
    /// Linear search returning the first match, or -1 when the name is not listed.
    /// </summary>
    public static int GetRagdollNumber(string name)
    {
        for (int i = 0; i < RagdollsInfo.Count; i++)
        {
            if (RagdollsInfo[i].StoreName == name)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Gives -1 for unknown names, which is distinct from Dude's real price of 0.
    /// </summary>
    public static int GetRagdollPrice(string name)
    {
        for (int i = 0; i < RagdollsInfo.Count; i++)
        {
            if (RagdollsInfo[i].StoreName == name)
            {
                return RagdollsInfo[i].PriceCoins;
            }
        }

        return -1;
    }
}
