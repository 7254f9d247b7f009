/*
 * Drives the host's BuildScene and Frame with scripted lines and compares the printed state with
 * expected strings, besides direct checks of MyPlayerPrefs and GerstnerDisplace. The scene, input,
 * shader keywords and InputControls' readings are all static, so tests run one at a time and each
 * scene test first calls BuildScene. The stub finds tagged objects newest first, so the lights a
 * test reads are the ones its own BuildScene made.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {

	/// <summary>
	/// The reply for a frame with no pedal held: zero inputs, forward gear, released textures,
	/// lights off.
	/// </summary>
	const string Released = "forward 0 reverse 0 brake 0 gear 1 sound 0 accelUp brakeUp fowardGear lights False False";
	const string RearGear = "gear -1 sound 0 accelUp brakeUp rearGear";
	const string FowardGear = "gear 1 sound 0 accelUp brakeUp fowardGear";

	[Fact]
	public void IntArrayIsSavedAndReadBack() {
		MyPlayerPrefs.SaveIntArray("laps", new[] { 3, 1, 4 });
		// Four values are asked for but only three were saved; the fourth must come back as zero.
		Assert.Equal(new[] { 3, 1, 4, 0 }, MyPlayerPrefs.GetIntArray("laps", new int[4]));
	}

	[Fact]
	public void WaterDisplacementFollowsTheComponent() {
		GerstnerDisplace water = new GameObject("Water").AddComponent<GerstnerDisplace>();
		foreach(bool enabled in new[] { true, false, true }) {
			water.enabled = enabled;
			// Awake is rerun after each change, and the keywords must follow enabled every time.
			water.Awake();
			AssertDisplacement(enabled);
		}
		water.OnDisable();
		AssertDisplacement(false);
	}

	static void AssertDisplacement(bool on) {
		Assert.Equal(on, Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.Equal(!on, Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
	}

	[Fact]
	public void DesktopAcceleratorReadsTheAxis() {
		Program.BuildScene(RuntimePlatform.LinuxPlayer);
		// At the accelerator's spot only its texture changes; forward follows the Vertical axis.
		Assert.StartsWith("forward 0 reverse 0 brake 0 gear 1 sound 0.001 accelPress", Program.Frame("700 100 0"));
		Assert.StartsWith("forward 1 reverse 1 brake 0 gear 1 sound 0.999 accelUp", Program.Frame("300 300 1"));
		Assert.StartsWith("forward -1 reverse -1 brake 0 gear 1 sound 0 accelPress", Program.Frame("700 100 -1"));
	}

	[Fact]
	public void DesktopBrakeSwitchesTheLights() {
		Program.BuildScene(RuntimePlatform.LinuxPlayer);
		Assert.Equal(Released, Program.Frame("300 300 0"));
		Assert.Equal("forward 0 reverse 0 brake 1 gear 1 sound 0 accelUp brakePress fowardGear lights True True", Program.Frame("550 100 0"));
		Assert.Equal(Released, Program.Frame("300 300 0"));
	}

	[Fact]
	public void DesktopGearFlipsOnAClickInside() {
		Program.BuildScene(RuntimePlatform.LinuxPlayer);
		Assert.Contains(RearGear, Program.Frame("100 100 0 click"));
		Assert.Contains(RearGear, Program.Frame("100 100 0"));
		Assert.Contains(FowardGear, Program.Frame("100 100 0 click"));
		// Leaves reverse engaged, so the next check shows that BuildScene resets the gear and that
		// a click off the pedal doesn't flip it.
		Program.Frame("100 100 0 click");
		Program.BuildScene(RuntimePlatform.LinuxPlayer);
		Assert.Contains(FowardGear, Program.Frame("300 300 0 click"));
	}

	[Fact]
	public void AndroidTouchesPressThePedals() {
		Program.BuildScene(RuntimePlatform.Android);
		Program.Frame("");
		// Touching both pedals at once brakes fully and gives a partial forward that reaches 1
		// while held.
		Assert.Equal("forward 0.3 reverse 0.3 brake 1 gear 1 sound 0.301 accelPress brakePress fowardGear lights True True", Program.Frame("700,100,Began 550,100,Began"));
		Program.Frame("700,100,Moved 550,100,Stationary");
		Program.Frame("700,100,Moved 550,100,Stationary");
		Assert.Equal("forward 1 reverse 1 brake 1 gear 1 sound 1 accelPress brakePress fowardGear lights True True", Program.Frame("700,100,Moved 550,100,Stationary"));
		Assert.Equal(Released, Program.Frame("700,100,Ended 550,100,Ended"));
		Program.Frame("700,100,Began 550,100,Began");
		// A frame with no touches releases everything even without an Ended phase.
		Assert.Equal(Released, Program.Frame(""));
	}

	[Fact]
	public void AndroidGearFlipsOnlyOnBegan() {
		Program.BuildScene(RuntimePlatform.Android);
		Assert.Contains(RearGear, Program.Frame("100,100,Began"));
		Assert.Contains(RearGear, Program.Frame("100,100,Stationary"));
		Assert.Contains(FowardGear, Program.Frame("100,100,Began"));
	}
}
