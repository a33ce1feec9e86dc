// Stand-in for Unity's input (not Unity's code). A terminal only reports key presses, so a key is down
// and held for the one frame it was pressed in; there is no joystick. KeyCode keeps Unity's numbers,
// which the save file stores, for the keys a terminal can send.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		internal static void Press(KeyCode[] keys)
		{
			pressed.Clear();
			pressed.UnionWith(keys);
		}

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		public static bool GetKey(KeyCode key) => pressed.Contains(key);

		public static float GetAxisRaw(string axisName) => 0f;
	}
}
