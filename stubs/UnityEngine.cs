// Stand-in for the Unity engine: the members that src/ calls, and the player's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class Object {
	public string name;
}

public class Component : Object {
	public GameObject gameObject;
	public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
}

public class GameObject : Object {
	internal List<Component> components = new();
	public Transform transform = new Transform();
	public bool activeSelf = true;

	public GameObject(string name) {
		this.name = name;
		Player.scene.Add(this);
	}

	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this, name = name };
		components.Add(component);
		return component;
	}

	// Calls the method, public or not, on every component; one that returns IEnumerator runs as a coroutine.
	public void SendMessage(string methodName) {
		foreach (var c in components)
			if (c.GetType().GetMethod(methodName, Instance | Public | NonPublic)?.Invoke(c, null) is IEnumerator routine)
				Player.Run(routine);
	}
}

public class Transform : Component {
	public Vector3 localScale = Vector3.one;
}

public class Collider : Component {
	public bool enabled = true;
}

public class AudioClip : Object { }

public class AudioSource : Component {
	public AudioClip clip;
	public float volume = 1;

	public void Play() => PlayOneShot(clip);
	public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{name} plays {clip.name} at {volume}");
}

public class MonoBehaviour : Component {
	public void StartCoroutine(IEnumerator routine) => Player.Run(routine);
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The player: each frame calls Update on every object, then resumes the coroutines that were due.
public static class Player {
	public static List<GameObject> scene = new();
	public static List<(IEnumerator routine, float wake)> routines = new();
	static float time;

	// Runs to the next yield: null resumes next frame, WaitForSeconds after that much game time.
	public static void Run(IEnumerator routine) {
		if (routine.MoveNext())
			routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	public static void Frame() {
		time += Time.deltaTime;
		var due = routines.FindAll(r => r.wake <= time);
		routines.RemoveAll(due.Contains);
		// Update reaches inactive objects too here, unlike Unity, which calls it only on active
		// ones.
		foreach (var go in scene)
			go.SendMessage("Update");
		foreach (var r in due)
			Run(r.routine);
	}
}

public static class Time {
	// 64 frames a second, which floats sum exactly.
	public static float deltaTime = 1 / 64f;
}

public static class Mathf {
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public struct Vector3 {
	public float x, y, z;
	public static Vector3 zero => default;
	public static Vector3 one => new Vector3(1, 1, 1);
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
}

public static class Screen {
	/// <summary>
	/// Settable here so the start can pick a size; Unity's Screen.width and height are read-only.
	/// </summary>
	public static int width, height;
}

public enum KeyCode { None, T }

public static class Input {
	// The key pressed in this frame.
	public static KeyCode down;
	public static bool GetKeyDown(KeyCode key) => down == key;
}

public static class Application {
	/// <summary>
	/// Writes an empty file at once, where Unity saves an image of the rendered frame.
	/// </summary>
	public static void CaptureScreenshot(string filename) {
		File.WriteAllText(filename, "");
		Console.WriteLine("Saved " + filename);
	}
}

public static class PlayerPrefs {
	/// <summary>
	/// Kept only in memory for the run, unlike Unity, which keeps prefs between runs.
	/// </summary>
	static Dictionary<string, object> prefs = new();

	static T Get<T>(string key, T value) => prefs.TryGetValue(key, out var v) && v is T t ? t : value;
	public static bool HasKey(string key) => prefs.ContainsKey(key);
	public static void DeleteAll() => prefs.Clear();
	public static float GetFloat(string key) => Get(key, 0f);
	public static int GetInt(string key) => Get(key, 0);
	public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
	public static void SetFloat(string key, float value) => prefs[key] = value;
	public static void SetInt(string key, int value) => prefs[key] = value;
	public static void SetString(string key, string value) => prefs[key] = value;
}
