// Stand-in for NGUI: label text, and strings from Languages/<language>.txt ("key = value").
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class Localization {
	public static Localization instance = new();

	public string Get(string key) => File.ReadLines(AppContext.BaseDirectory + "Languages/" + PlayerPrefs.GetString("Language", "English") + ".txt")
		.Select(line => line.Split('=', 2)).First(pair => pair[0].Trim() == key)[1].Trim();
}
