// Stand-in for the third-party PlayerPrefsX script (no registry serves it), written from its callers:
// booleans kept as 1 or 0 through PlayerPrefs.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}
}
