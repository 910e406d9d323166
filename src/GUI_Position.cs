/*
 * Part of a Unity component that holds a view camera Transform and eight static string-to-int
 * dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GUI_Position : MonoBehaviour {
	public Transform viewCam;
	/// <summary>
	/// These dictionaries are static, so every instance shares them, and none of them is created
	/// here.
	/// </summary>
	static Dictionary<string, int> gc;
	static Dictionary<string, int> gd;
	static Dictionary<string, int> ge;
	static Dictionary<string, int> gf;
	static Dictionary<string, int> gg;
	static Dictionary<string, int> gh;
	static Dictionary<string, int> gi;
	static Dictionary<string, int> gj;
}
