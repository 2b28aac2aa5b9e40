// Stand-in for the Unity engine, which no registry serves: only the members that the scripts call,
// plus what a driver (the example, a test) sets to feed it. Nothing is painted.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class Texture
	{
		public string name;
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture
	{
		public Texture texture;
		// The screen rect the texture covers, y from the bottom.
		public Rect pixelInset;
		public bool HitTest(Vector2 position)
		{
			return pixelInset.Contains(position);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Touch[] touches = new Touch[0];
		public static Vector2 mousePosition;
		// Buttons pressed or released this frame.
		public static bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static bool Approximately(float a, float b)
		{
			return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		float length { get { return (float)Math.Sqrt(x * x + y * y); } }
		// Unsigned, 0 to 180 degrees; 0 when either vector has no length.
		public static float Angle(Vector2 from, Vector2 to)
		{
			float lengths = from.length * to.length;
			if (lengths == 0)
				return 0;
			double cos = Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f);
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).length; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	// Only a rotation round a pivot, which is all the scripts make.
	public struct Matrix4x4
	{
		public float angle;
		public Vector2 pivot;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		// What was last drawn, for a driver to show.
		public static Texture drawnTexture;
		public static Rect drawnRect;
		public static Matrix4x4 drawnMatrix;
		public static void DrawTexture(Rect position, Texture image)
		{
			drawnTexture = image;
			drawnRect = position;
			drawnMatrix = matrix;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.angle += angle;
			GUI.matrix.pivot = pivotPoint;
		}
	}

	public static class Resources
	{
		// A Texture2D named after the file when Resources/<path>.png lies beside the program, else null.
		public static object Load(string path, Type systemTypeInstance)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = Path.GetFileName(path) };
		}
	}
}
