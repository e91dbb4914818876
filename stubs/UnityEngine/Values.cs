// Stand-in for the Unity engine (not Unity): value types, maths, random numbers, time and the log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Here identity is the default struct, which has no fields at all, unlike Unity, whose
		/// identity is the rotation (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public static class Random
	{
		static System.Random s_generateur = new System.Random();
		public static int seed { set { s_generateur = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : s_generateur.Next(min, max); }
		/// <summary>
		/// This float draw never returns max, since NextDouble stays below 1, while Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_generateur.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
		public static float unscaledDeltaTime { get { return PlayerLoop.FrameTime; } }
	}

	public enum KeyCode { Space, Escape, R, LeftArrow, RightArrow }

	public class WaitForSeconds
	{
		internal float p_secondes;
		public WaitForSeconds(float seconds) { p_secondes = seconds; }
	}

	public sealed class Coroutine
	{
		internal System.Collections.IEnumerator p_routine;
		internal MonoBehaviour p_proprietaire;
		internal bool p_finie;
		internal Coroutine p_attendue;
		internal double p_reveil;
		internal long p_image;
	}
}
