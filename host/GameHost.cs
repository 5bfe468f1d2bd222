// The start: does the Unity player's part (the first scene's objects, the frame loop) and runs the
// console commands of DESIGN.md against the game, printing the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DevelopEngine;
using UnityEngine;

public class GameHost
{
	/// <summary>
	/// Fixed game time each Tick advances the player loop by (1/30 s). Main paces real time against
	/// it, so game time does not depend on how fast commands arrive.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	public GameObject UIRoot;
	/// <summary>
	/// Game seconds left of a "wait" command. Tick lowers it by FrameTime, so "wait 1" holds
	/// further commands for about 30 ticks.
	/// </summary>
	float m_waitLeft;

	public GameHost(string dataDir, string configFile = null)
	{
		// The data directory is made absolute and created up front, so the game can write there
		// even on a first run.
		Application.persistentDataPath = Path.GetFullPath(dataDir);
		Directory.CreateDirectory(Application.persistentDataPath);
		int uiLayer = LayerMask.NameToLayer("NGUI");

		// What the first scene held; the UI root and the game object live across scene loads.
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		UIRoot = new GameObject("UIRoot");
		UIRoot.layer = uiLayer;
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.layer = uiLayer;
		uiCamera.transform.parent = UIRoot.transform;
		Camera camera = uiCamera.AddComponent<Camera>();
		camera.orthographic = true;
		// An orthographic size of half the screen height maps one world unit to one pixel; a
		// 640-pixel-high screen gives 320.
		camera.orthographicSize = UnityEngine.Screen.height / 2f;
		camera.cullingMask = 1 << uiLayer;
		UIRoot.AddComponent<DontDestory>();
		UIRoot.AddComponent<UIManager>();

		GameObject game = new GameObject("MainGame");
		game.AddComponent<DontDestory>();
		// An explicit config file, when given, replaces the bundled Config/GameConfig resource.
		game.AddComponent<GameConfig>().Config = configFile != null ? new TextAsset(File.ReadAllText(configFile)) : Resources.Load("Config/GameConfig") as TextAsset;
		game.AddComponent<ResouceManager>().Datas.AddRange(Resources.LoadAll("Data"));
		game.AddComponent<LoginMsgLoop>();
		// The game server's loop and the managers holding the role's shop, pet, task and mail state live as long as
		// the game, as the scene's objects did: a level's scene load would destroy them if made on first use.
		game.AddComponent<MsgLoop>();
		game.AddComponent<ShopTableInifoSys>();
		game.AddComponent<PetInfoSys>();
		game.AddComponent<TaskManager>();
		game.AddComponent<MessageManager>();
		game.AddComponent<MainGame>().userBasic = Resources.Load("Config/UserBasic") as TextAsset;
		Qihu360Sdk.Install();
	}

	public bool Quitting { get { return Application.isQuitRequested; } }
	public bool Waiting { get { return m_waitLeft > 0f; } }

	public void Tick()
	{
		// The frame runs first, then the wait shrinks, so a wait set by a command counts from the
		// next frame.
		PlayerLoop.Tick(FrameTime);
		m_waitLeft -= FrameTime;
	}

	/// <summary>Carries out one console command; returns false for an unknown one.</summary>
	public bool Execute(string line)
	{
		// At most three parts: command, object path, rest. "type UIRoot/Login/Name hello world"
		// keeps "hello world" whole, and an object path cannot contain spaces.
		string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		// A blank line counts as known, so Main simply prints the screen again.
		if (parts.Length == 0) return true;
		string arg = parts.Length > 1 ? parts[1] : null;
		switch (parts[0])
		{
			// Does nothing; returning true is enough for Main to print the screen after the next
			// frame.
			case "show": return true;
			case "click": UITouch.Click(Find(arg)); return true;
			case "press": UITouch.Press(Find(arg), true); return true;
			case "release": UITouch.Press(Find(arg), false); return true;
			// Without text the input is cleared.
			case "type": Find(arg).GetComponent<UIInput>().text = parts.Length > 2 ? parts[2] : ""; return true;
			// The key name is matched ignoring case; an unknown name throws, and Main prints the
			// message.
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); return true;
			case "wait": m_waitLeft = float.Parse(arg, CultureInfo.InvariantCulture); return true;
			case "untouch": Input.SetTouches(); return true;
			case "touch":
				// The touch lands on the object's screen point. "touch X 10 -5" adds (10, -5); an
				// offset without exactly two numbers is ignored.
				Vector3 point = ScreenPoint(Find(arg));
				string[] offset = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
				if (offset.Length == 2) point += new Vector3(float.Parse(offset[0], CultureInfo.InvariantCulture), float.Parse(offset[1], CultureInfo.InvariantCulture), 0f);
				// A stationary touch that stays until "untouch".
				Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(point.x, point.y), phase = TouchPhase.Stationary });
				return true;
			case "quit": Application.Quit(); return true;
		}
		return false;
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		// Throwing turns a wrong path into a printed message in Main instead of a null reference
		// later.
		if (go == null) throw new ArgumentException("no object at " + path);
		return go;
	}

	static Vector3 ScreenPoint(GameObject go)
	{
		// The camera that draws the object's layer is used, with the main camera as the fallback.
		Camera camera = NGUITools.FindCameraForLayer(go.layer) ?? Camera.main;
		return camera.WorldToScreenPoint(go.transform.position);
	}

	/// <summary>Each active screen under the UI root: its labels, inputs, buttons, checkboxes and sliders.</summary>
	public string Screen()
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < UIRoot.transform.childCount; i++)
		{
			Transform screen = UIRoot.transform.GetChild(i);
			// Only active children carrying a UIBase count as screens.
			if (!screen.gameObject.activeInHierarchy || screen.GetComponent<UIBase>() == null) continue;
			sb.Append("[").Append(screen.name).Append("]\n");
			Write(sb, screen, "UIRoot/" + screen.name);
		}
		return sb.ToString();
	}

	static void Write(StringBuilder sb, Transform t, string path)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			// An inactive child hides its whole subtree. The printed paths are those
			// GameObject.Find accepts, so they can be pasted into commands.
			if (!child.gameObject.activeSelf) continue;
			string childPath = path + "/" + child.name;
			string state = State(child.gameObject);
			if (state != null) sb.Append(childPath).Append(state).Append('\n');
			Write(sb, child, childPath);
		}
	}

	/// <summary>
	/// Checks go in order and the first match wins, so an input shows its text rather than its own
	/// label. Null prints nothing, but Write still walks the children.
	/// </summary>
	static string State(GameObject go)
	{
		UIInput input = go.GetComponent<UIInput>();
		if (input != null) return " [input] " + (input.label != null ? input.label.processedText : input.text);
		UICheckbox checkbox = go.GetComponent<UICheckbox>();
		if (checkbox != null) return checkbox.isChecked ? " [x]" : " [ ]";
		UISlider slider = go.GetComponent<UISlider>();
		if (slider != null) return " [slider] " + slider.sliderValue.ToString("0.##", CultureInfo.InvariantCulture);
		UILabel label = go.GetComponent<UILabel>();
		// Newlines become " / " so each widget stays on one output line.
		if (label != null && label.enabled && label.text.Length > 0) return ": " + label.processedText.Replace("\n", " / ");
		if (UITouch.Hits(go)) return " [button]";
		return null;
	}

	public static int Main(string[] args)
	{
		int d = Array.IndexOf(args, "--data");
		int c = Array.IndexOf(args, "--config");
		// A flag with no value after it falls back to the "save" directory and the bundled config.
		GameHost host = new GameHost(d >= 0 && d + 1 < args.Length ? args[d + 1] : "save", c >= 0 && c + 1 < args.Length ? args[c + 1] : null);
		Queue<string> commands = new Queue<string>();
		bool inputEnded = false;
		// Console.ReadLine blocks, so lines are read on a background thread and queued under the
		// lock. inputEnded marks the end of input.
		System.Threading.Thread reader = new System.Threading.Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lock (commands) commands.Enqueue(line);
			inputEnded = true;
		});
		reader.IsBackground = true;
		reader.Start();
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		long frame = 0;
		bool printAfterFrame = false;
		while (!host.Quitting)
		{
			host.Tick();
			// The screen prints only after the command's frame and after any wait it started,
			// followed by the prompt.
			if (printAfterFrame && !host.Waiting) { Console.Write(host.Screen()); Console.WriteLine("> "); printAfterFrame = false; }
			string command = null;
			// One command per frame at most, and none while waiting or before the last result is
			// printed.
			if (!host.Waiting && !printAfterFrame) lock (commands) if (commands.Count > 0) command = commands.Dequeue();
			if (command != null)
			{
				try { if (!host.Execute(command)) Console.WriteLine("unknown command: " + command); }
				catch (Exception e) { Console.WriteLine(e.Message); }
				printAfterFrame = true;
			}
			else if (inputEnded && !host.Waiting && !printAfterFrame) { lock (commands) if (commands.Count == 0) Application.Quit(); }
			frame++;
			// Frame n should end n × 33.3 ms after the start; frame 3 targets 100 ms. When behind,
			// there is no sleep and frames run back to back until caught up.
			int sleep = (int)(frame * FrameTime * 1000 - clock.ElapsedMilliseconds);
			if (sleep > 0) System.Threading.Thread.Sleep(sleep);
		}
		PlayerLoop.Quit();
		// The heartbeat thread never ends, so the process is ended as the player ends it.
		Environment.Exit(0);
		return 0;
	}
}
