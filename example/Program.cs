// The start, in the Unity player's place: builds and wakes the scene, then runs typed lines.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Two or more arguments become width and height; otherwise the 1080×1920 default is built.
	/// </summary>
	static void Main(string[] args) {
		if (args.Length > 1)
			Build(int.Parse(args[0]), int.Parse(args[1]));
		else
			Build();
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Rebuilds from nothing on each call: scene objects and pending coroutines are dropped, but
	/// PlayerPrefs stay, so values saved before a call carry into the new scene.
	/// </summary>
	public static void Build(int width = 1080, int height = 1920, bool delete = false) {
		Screen.width = width;
		Screen.height = height;
		// A new scene, with no coroutine.
		Player.scene.Clear();
		Player.routines.Clear();
		var introManager = Add<AudioSource>("Intro").gameObject.AddComponent<IntroManager>();
		introManager.delete = delete;
		introManager.panels = new[] { new GameObject("LanguagePanel") };
		introManager.panels[0].SetActive(false);
		introManager.loading = Add<UILabel>("Loading");
		introManager.weaponSwoosh = Clip("weaponSwoosh");
		var audioMusic = Add<AudioSource>("Music").gameObject.AddComponent<AudioMusic>();
		audioMusic.menu = Clip("menu");
		audioMusic.castle = Clip("castle");
		audioMusic.swamp = Clip("swamp");
		audioMusic.clockland = Clip("clockland");
		audioMusic.factory = Clip("factory");
		Add<AudioSource>("Sound").gameObject.AddComponent<AudioSound>().enemyBlock = Clip("enemyBlock");
		Add<TrackPool>("Track");
		Add<TakeSS>("Camera");
		var iap = Add<IAP_Manager>("Store");
		iap.menuLabels = new[] { Add<UILabel>("Coins"), Add<UILabel>("Gems") };
		iap.buttonBack = Add<Collider>("Back");
		iap.buttons = new[] { Add<Collider>("coins_1000"), Add<Collider>("gems_50") };
		// Indexed like buttons: entry 0 is 1000 coins, entry 1 is 50 gems.
		iap.packCoins = new[] { 1000, 0 };
		iap.packGems = new[] { 0, 50 };
		foreach (var button in iap.buttons)
			button.gameObject.AddComponent<Button_BuyIAP>();
		// Awake goes out only after every object and field above is set, in creation order.
		foreach (var go in Player.scene)
			go.SendMessage("Awake");
	}

	public static void Run(string line) {
		var word = line.Split(' ');
		switch (word[0]) {
			case "wait":
				// Frames of 1/64 s run until their sum reaches the given seconds: wait 1 runs 64
				// frames, wait 0.98 runs 63.
				for (float t = 0; t < float.Parse(word[1]); t += Time.deltaTime)
					Player.Frame();
				break;
			case "key":
				// The key reads as pressed for exactly one frame.
				Input.down = Enum.Parse<KeyCode>(word[1]);
				Player.Frame();
				Input.down = KeyCode.None;
				break;
			case "send":
				// Sends to the first object with that name; with none, Find gives null and the
				// call throws.
				Player.scene.Find(go => go.name == word[1]).SendMessage(word[2]);
				break;
			case "level":
				TrackPool.instance.CurrentLevel = int.Parse(word[1]);
				break;
		}
		// Every command, even an empty or unknown one, ends with this status line.
		var panel = IntroManager.instance.panels[0];
		var music = AudioMusic.instance.GetComponent<AudioSource>();
		var iap = IAP_Manager.instance;
		Console.WriteLine($"panel {(panel.activeSelf ? "shown" : "hidden")} {panel.transform.localScale.x} | music {music.clip.name} {music.volume} | loading {IntroManager.instance.loading.text} | coins {iap.menuLabels[0].text} gems {iap.menuLabels[1].text} back {(iap.buttonBack.enabled ? "on" : "off")}");
	}
}
