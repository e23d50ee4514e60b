// Stand-in for UnityEngine.Input: key and mouse states that the host (or a test) sets for the coming frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Home = 278, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> s_PendingUps = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Ups = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_PendingDowns = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Downs = new HashSet<KeyCode>();
		private static bool s_WantPressed;
		private static bool s_Pressed;
		private static bool s_WasPressed;
		private static Vector3 s_MousePosition;

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static bool GetKeyUp(KeyCode key) { return s_Ups.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Downs.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Pressed && !s_WasPressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Pressed && s_WasPressed; }
		public static bool GetMouseButton(int button) { return button == 0 && s_Pressed; }

		// Host side: a key released during the next frame.
		public static void SimulateKeyUp(KeyCode key) { s_PendingUps.Add(key); }

		// Host side: a key pressed during the next frame.
		public static void SimulateKeyDown(KeyCode key) { s_PendingDowns.Add(key); }

		// Host side: the pointer (finger or mouse) from the next frame on.
		public static void SimulateMouse(Vector3 position, bool pressed)
		{
			s_MousePosition = position;
			s_WantPressed = pressed;
		}

		internal static void BeginFrame()
		{
			s_Ups.Clear();
			s_Ups.UnionWith(s_PendingUps);
			s_PendingUps.Clear();
			s_Downs.Clear();
			s_Downs.UnionWith(s_PendingDowns);
			s_PendingDowns.Clear();
			s_WasPressed = s_Pressed;
			s_Pressed = s_WantPressed;
		}

		internal static void Reset()
		{
			s_PendingUps.Clear();
			s_Ups.Clear();
			s_PendingDowns.Clear();
			s_Downs.Clear();
			s_WantPressed = s_Pressed = s_WasPressed = false;
			s_MousePosition = Vector3.zero;
		}
	}
}
