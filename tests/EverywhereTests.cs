// Screen sizes, the flickering light, rotater, follow and bursting particles.
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class EverywhereTests : Play
{
	// The width edges: see RuleTests.
	[Fact]
	public void SizeSetupFitsFontsAndControlsToAMediumScreenAndSetsQuality()
	{
		// The stub starts it at 30, so setting 0 first means that the check below only passes if
		// the level's setup sets 30 itself.
		Application.targetFrameRate = 0;
		Start(stage: 3, level: 1, width: 800, height: 480);
		ResInfoSet medium = Get<SizeRegulator>("Regulator").catMedium;
		Assert.Same(medium.captionFont, Get<GUIText>("Caption").font);
		Assert.Same(medium.captionFont, Get<GUIText>("docText").font);
		Assert.Same(medium.helpFont, Get<PlayerCollisions>("First Person Controller").hintStyle.font);
		// A negative x puts the rect to the left of its anchor, because ScreenRect adds
		// pixelInset.x to the viewport x times the screen width.
		Assert.Equal(new Rect(0, 0, 120, 120), Get<GUITexture>("LeftTouchPad").pixelInset);
		Assert.Equal(new Rect(-120, 0, 120, 120), Get<GUITexture>("RightTouchPad").pixelInset);
		Assert.Equal(new Rect(10, 130, 60, 60), Get<GUITexture>("CrouchBtn").pixelInset);
		Assert.Equal(new Rect(-105, 130, 90, 60), Get<GUITexture>("itemIcon").pixelInset);
		int cores = Environment.ProcessorCount;
		// The expected level comes from the core count: one core gives 1, two or three give 2, and
		// four or more give 3, so an 8-core machine expects "[quality] level 3".
		Assert.Contains($"[quality] level {(cores <= 1 ? 1 : cores <= 3 ? 2 : 3)}", lines);
		Assert.Equal(30, Application.targetFrameRate);
		NoErrors();
	}

	[Fact]
	public void LightWandersUpToAHalfAndBackDownToATenth()
	{
		Start(stage: 8, level: 3);
		Light light = Get<Light>("HouseLight");
		var seen = new List<float>();
		// 600 frames of 1/30 s each cover 20 seconds of game time.
		for (int i = 0; i < 600; i++)
		{
			Game.Frames(1);
			seen.Add(light.intensity);
		}
		// Before its first reading at or above 0.5, the light must stay in [0.15, 0.5). After that
		// it must fall to 0.1 or below and then rise above 0.2 again, and it must never drop under
		// 0.04.
		int top = seen.FindIndex(v => v >= 0.5f);
		Assert.True(top > 0);
		Assert.True(seen.Take(top).All(v => v < 0.5f && v >= 0.15f));
		int low = seen.FindIndex(top, v => v <= 0.1f);
		Assert.True(low > top);
		Assert.Contains(seen.Skip(low), v => v > 0.2f);
		Assert.All(seen, v => Assert.True(v >= 0.04f));
		NoErrors();
	}

	/// <summary>
	/// For a turn about one axis, that axis's quaternion component is the sine of half the angle,
	/// so 2·asin gives the angle back; a component of 0.0872 gives about 10 degrees.
	/// </summary>
	static float Degrees(float sinHalf) => 2 * MathF.Asin(sinHalf) * 180 / MathF.PI;

	[Fact]
	public void RotaterSpinsOnItsAxesOrTurnsByTheAxesInManualMode()
	{
		Start();
		Transform prop = Find("MenuProp").transform;
		rotater spin = Get<rotater>("MenuProp");
		prop.rotation = Quaternion.identity;
		// 0.1 s is three frames, so each axis should turn by about a tenth of its speed; the 5%
		// margin allows for the small cross-terms between the turns.
		Run("wait 0.1");
		// Small turns: about the right axis by ySpeed, up by xSpeed, forward by zSpeed, a second.
		float[] turned = { Degrees(prop.rotation.x), Degrees(prop.rotation.y), Degrees(prop.rotation.z) };
		float[] speeds = { spin.ySpeed, spin.xSpeed, spin.zSpeed };
		for (int i = 0; i < 3; i++) Assert.InRange(turned[i], speeds[i] * 0.095f, speeds[i] * 0.105f);
		spin.manual = true;
		prop.rotation = Quaternion.identity;
		Run("axis Horizontal 0.5");
		float before = Degrees(prop.rotation.y);
		Run("wait 1");
		// With the axis at half, a second should turn the prop about the up axis by half of
		// xSpeed, to one decimal place, and should not turn it about the right axis.
		Assert.Equal(0.5f * spin.xSpeed, Degrees(prop.rotation.y) - before, 1);
		Assert.Equal(0f, prop.rotation.x);
		before = Degrees(prop.rotation.y);
		Run("axis Horizontal 0", "wait 1");
		// With the axis back at 0, a further second leaves the turn unchanged.
		Assert.Equal(before, Degrees(prop.rotation.y));
		prop.rotation = Quaternion.identity;
		Run("axis Vertical -0.5");
		// A negative Vertical axis turns the prop about its right axis the negative way and not
		// about up.
		Assert.True(prop.rotation.x < -0.001f);
		Assert.Equal(0f, prop.rotation.y);
		NoErrors();
	}

	[Fact]
	public void MagnetKeepsTheControllersPositionAndFacing()
	{
		Start(stage: 3, level: 1);
		Get<FollowTransform>("Magnet").faceForward = true;
		Transform target = Find("First Person Controller").transform, magnet = Find("Magnet").transform;
		target.position = new Vector3(1.5f, 1, 2);
		Run("axis Horizontal 1", "axis Horizontal 0");
		// The controller must really have turned, with forward.x above 0.2, so that matching
		// facings shows the magnet followed the turn and did not just keep its starting facing.
		Assert.True(target.forward.x > 0.2f);
		Assert.Equal(target.position, magnet.position);
		Assert.InRange(Vector3.Dot(target.forward, magnet.forward), 0.9999f, 1.0001f);
		NoErrors();
	}

	[Fact]
	public void ParticlesAboveBurstEnergyTurnYellowLeaveAndSpawnTheExplosion()
	{
		Start(stage: 8, level: 3);
		ParticleEmitter emitter = Get<ParticleEmitter>("flames");
		float burst = Get<findcollideparticles>("flames").burstEnergy;
		Particle[] start = emitter.particles;
		// Particles above the burst energy are the ones expected to turn yellow, leave the emitter
		// and each spawn a spark.
		Particle[] bursting = start.Where(p => p.energy > burst).ToArray();
		Assert.NotEmpty(bursting);
		Run("wait 12", "doubletap DoorHole", "wait 3");
		Assert.True(Find("flames").active);
		// The particles left must be exactly the low-energy ones, in their first order. The yellow
		// check reads the first array, so the script must have coloured those entries in place
		// before the emitter's array was replaced.
		Assert.Equal(start.Where(p => p.energy <= burst).Select(p => p.energy), emitter.particles.Select(p => p.energy));
		Assert.All(start.Where(p => p.energy > burst), p => Assert.Equal(Color.yellow, p.color));
		Assert.All(emitter.particles, p => Assert.Equal(Color.white, p.color));
		// There must be one spark clone for each bursting particle, at that particle's position
		// and in the same order.
		Assert.Equal(bursting.Select(p => p.position), PlayerLoop.objects.Where(g => g.name == "spark(Clone)").Select(g => g.transform.position));
		NoErrors();
	}
}
