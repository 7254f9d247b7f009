// Plays the engine's part: builds the scene that the scripts expect, then runs one frame for each line of standard input.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// BuildScene fills these and every Frame call reads them, so Frame must not run first.
/// </summary>
public static class Program {

	public static InputControls controls;
	public static GerstnerDisplace water;

	public static void Main(string[] args) {
		BuildScene(args.Contains("android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer);
		string line;
		while((line = Console.ReadLine()) != null) {
			Console.WriteLine(Frame(line));
		}
	}

	public static void BuildScene(RuntimePlatform platform) {
		Application.platform = platform;
		Screen.width = 800;
		Screen.height = 480;
		// Frame reports whether these two lights are on.
		new GameObject("LeftLight") { tag = "LeftLight" }.AddComponent<Light>();
		new GameObject("RightLight") { tag = "RightLight" }.AddComponent<Light>();

		controls = new GameObject("InputControls").AddComponent<InputControls>();
		foreach(string texture in new[] { "accelPress", "accelUp", "brakePress", "brakeUp", "fowardGear", "rearGear" }) {
			// Sets InputControls' public Texture fields by name; each texture carries its field's
			// name, which Frame prints to show what a pedal displays.
			typeof(InputControls).GetField(texture).SetValue(controls, new Texture { name = texture });
		}
		// Pedal positions are screen pixels, since the stub camera maps world points to the screen
		// unchanged.
		controls.accelerator = Pedal("accelerator", 700, 100, controls.accelUp);
		controls.brake = Pedal("brake", 550, 100, controls.brakeUp);
		controls.gear = Pedal("gear", 100, 100, controls.fowardGear);
		controls.SendMessage("Start");

		GameObject waterObject = new GameObject("Water");
		waterObject.AddComponent<WaterBase>();
		water = waterObject.AddComponent<GerstnerDisplace>();
		// The stub calls no lifecycle methods itself, so Awake, like Start above, is sent by hand.
		water.SendMessage("Awake");
	}

	static Transform Pedal(string name, float x, float y, Texture texture) {
		GameObject pedal = new GameObject(name);
		pedal.transform.position = new Vector3(x, y, 0);
		pedal.AddComponent<Renderer>().material.mainTexture = texture;
		return pedal.transform;
	}

	public static string Frame(string line) {
		// Empty entries are dropped, so an empty line gives no words, which on Android means no
		// touches this frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(line.StartsWith("water ")) {
			// Any word but "on" disables the component.
			water.enabled = words[1] == "on";
			water.SendMessage(water.enabled ? "OnEnable" : "OnDisable");
			return "ON " + Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") + " OFF " + Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF");
		}
		if(line.StartsWith("prefs ")) {
			// For "prefs laps 3 1 4" this saves 3, 1, 4 and prints what reads back.
			MyPlayerPrefs.SaveIntArray(words[1], words.Skip(2).Select(int.Parse).ToArray());
			return string.Join(" ", MyPlayerPrefs.GetIntArray(words[1], new int[words.Length - 2]));
		}

		if(Application.platform == RuntimePlatform.Android) {
			// Each word is "x,y,Phase", e.g. "700,100,Began" starts a touch on the accelerator;
			// the phase must match a TouchPhase name exactly.
			Input.touches = words.Select(word => word.Split(',')).Select(touch => new Touch {
				position = new Vector2(float.Parse(touch[0]), float.Parse(touch[1])),
				phase = Enum.Parse<TouchPhase>(touch[2])
			}).ToArray();
		} else {
			// Desktop lines read "x y axis [click]"; the click flag is rewritten every frame, so a
			// click lasts one frame.
			Input.mousePosition = new Vector3(float.Parse(words[0]), float.Parse(words[1]), 0);
			Input.axes["Vertical"] = float.Parse(words[2]);
			Input.mouseButtonsDown[0] = words.Length > 3 && words[3] == "click";
		}
		controls.SendMessage("Update");

		return string.Join(" ", "forward", InputControls.forwardInput, "reverse", InputControls.reverseInput,
			"brake", InputControls.brakeInput, "gear", InputControls.gearInput, "sound", InputControls.soundVariation,
			controls.accelerator.renderer.material.mainTexture.name, controls.brake.renderer.material.mainTexture.name,
			controls.gear.renderer.material.mainTexture.name, "lights",
			GameObject.FindGameObjectWithTag("LeftLight").transform.light.enabled,
			GameObject.FindGameObjectWithTag("RightLight").transform.light.enabled);
	}
}
