/*
 * A named integer kept in PlayerPrefs under "INT_PREFS" plus the name, with a fallback default.
 */
using UnityEngine;

public class IntPrefs {

	private const string INT_PREFS = "INT_PREFS";

	private int DefaultValue;

	public string Name = string.Empty;

	/// <summary>
	/// Leaves DefaultValue at 0, so unset values read as 0.
	/// </summary>
	public IntPrefs(string intName)
	{
		Name = intName;
	}

	public IntPrefs(string intName, int defaultValue)
	{
		Name = intName;
		DefaultValue = defaultValue;
	}

	public void SetInt(int number)
	{
		PlayerPrefs.SetInt(INT_PREFS + Name, number);
	}

	/// <summary>
	/// Read then write, e.g. stored 5 and amount 3 give 8.
	/// </summary>
	public void IncrementInt( int amount )
	{
		SetInt(GetInt() + amount);
	}

	public int GetInt()
	{
		return PlayerPrefs.GetInt(INT_PREFS + Name, DefaultValue);
	}
}
