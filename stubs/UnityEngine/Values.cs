// Stand-in for the Unity engine's value types and static services (vectors, colour, random numbers,
// time, input, screen, application), with only the members that src/ and the start call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		/// <summary>
		/// Moves from a toward b by t, clamped to 0..1.
		/// </summary>
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		Space,
		Mouse0,
	}

	public static class Input
	{
		internal static KeyCode? held;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key)
		{
			return held == key;
		}
	}

	public static class Screen
	{
		public static int height = 800;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public class HideInInspector : Attribute
	{
	}
}
