/*
 * Starts scenes and checks small scene components by their visible effect after simulated time:
 * lights, turning props, merged meshes, the HUD camera, image effects, mouse look, lifts, recoil
 * and animation locks.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest {

	[Fact]
	public void sceneComponentsFlickerRotateMergeFrameTheHudAndCorrectColour () {
		game();
		HashSet<float> lamp = new HashSet<float>();
		// Thirty samples 0.02 s apart see only 0 and 2, so the lamp switches between off and full
		// rather than fading.
		for (int i = 0; i < 30; i++) {
			run("wait 0.02");
			lamp.Add(find<Light>("Lamp").intensity);
		}
		Assert.Equal(new HashSet<float> { 0f, 2f }, lamp);

		Transform display = GameObject.Find("Display").transform;
		float turned = display.localEulerAngles.y;
		run("wait 0.05");
		// 30 degrees in 0.05 s is 600 degrees a second; the modulo keeps the expected angle in 0
		// to 360, since Euler angles wrap.
		Assert.Equal((turned + 30) % 360, display.localEulerAngles.y, 1);

		GameObject scenery = GameObject.Find("Scenery");
		// By the first check the merge has run: the Merger is gone and the scenery renders one
		// combined mesh of 9 vertices.
		Assert.Null(scenery.GetComponent<Merger>());
		Assert.Equal("New Mesh", scenery.GetComponent<MeshFilter>().mesh.name);
		Assert.Equal(new Vector3(-3, 0, 1), scenery.GetComponent<MeshFilter>().mesh.vertices[2]);
		Assert.Equal(9, scenery.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.Equal("park", scenery.GetComponent<MeshRenderer>().sharedMaterial.name);
		Assert.Null(GameObject.Find("Bench"));
		run("wait 15");
		Assert.Equal(0, scenery.transform.childCount);

		Camera hud = find<Camera>("HUD Camera");
		Assert.Equal(0.305f, hud.rect.x, 2);
		Assert.Equal(0.390f, hud.rect.width, 2);
		Assert.Equal(0.327f, hud.rect.y, 2);
		Assert.Equal(0.346f, hud.rect.height, 2);
		Assert.Equal(hud.rect.height, hud.orthographicSize);

		ColorCorrectionEffect effect = find<ColorCorrectionEffect>("Main Camera");
		// The material property is non-public, so reflection reads it to confirm that the ramp
		// texture was bound to _RampTex.
		Material material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(effect);
		Assert.Same(effect.textureRamp, material.GetTexture("_RampTex"));
	}

	[Fact]
	public void mouseLookTurnsAndPitchesTheMenuCameraWithinItsBounds () {
		Scenes.start(0, 1);
		Transform view = GameObject.Find("Main Camera").transform;
		run("axis Mouse X 1", "wait 0.05", "axis Mouse X 0", "axis Mouse Y 1", "wait 0.2");
		Assert.Equal(45f, view.localEulerAngles.y, 1);
		// 300 as an Euler angle is a pitch of -60 degrees, the upward limit that the 0.2 s of
		// mouse input reaches.
		Assert.Equal(300f, view.localEulerAngles.x, 1);
	}

	[Fact]
	public void lifterRisesToItsHeightOnlyOnceSetRising () {
		game();
		Lifter lifter = new GameObject("Lift").AddComponent<Lifter>();
		lifter.maxHeight = 2;
		run("wait 1");
		Assert.Equal(0f, lifter.transform.position.y);
		lifter.setRisingState(true);
		run("wait 1");
		Assert.Equal(1f, lifter.transform.position.y, 1);
		run("wait 1.5");
		Assert.Equal(2f, lifter.transform.position.y);
		// The lifter component is destroyed once it reaches maxHeight.
		Assert.True(lifter == null);
	}

	[Fact]
	public void playerCameraRecoilsUpThenSettles () {
		game();
		PlayerCamera rig = new GameObject("Rig").AddComponent<PlayerCamera>();
		rig.viewCamera = new GameObject("View").AddComponent<Camera>();
		rig.recoilPoint = new GameObject("Recoil").transform;
		run("wait 0.1");
		rig.recoil(0.5f);
		run("wait 0.5");
		float kicked = rig.viewCamera.transform.localEulerAngles.x;
		// The kick must be clearly upward but not wild, and settling must lower it by at least a
		// degree without reaching zero within 2 s.
		Assert.InRange(kicked, 5f, 60f);
		run("wait 2");
		Assert.InRange(rig.viewCamera.transform.localEulerAngles.x, 0.1f, kicked - 1);
	}

	[Fact]
	public void animationHelpersPlayStatesAndLocks () {
		game();
		Transform gun = GameObject.Find("Gun").transform;
		WeaponAnimation weapon = gun.parent.GetComponent<WeaponAnimation>();
		weapon.kickback();
		Assert.Equal(weapon.recoilPoint.localPosition, gun.localPosition);
		Assert.True(weapon.particles.activeSelf);
		run("wait 1");
		Assert.Equal(0f, gun.localPosition.magnitude, 2);
		Assert.False(weapon.particles.activeSelf);
		weapon.reload();
		run("wait 1");
		Assert.Equal(-0.3f, gun.localPosition.y, 2);

		SpawnManager.manager.spawnChaser();
		EnemyAnimation enemy = UnityEngine.Object.FindObjectsOfType<EnemyAnimation>()[0];
		enemy.attack();
		Assert.True(enemy.isAttacking());
		run("wait 1.1");
		Assert.False(enemy.isAttacking());
		enemy.idle();
		Assert.Equal(Animator.StringToHash("Base.Idle"), state(enemy.gameObject));
		enemy.walk();
		Assert.Equal(Animator.StringToHash("Base.Walk"), state(enemy.gameObject));

		BossAnimations boss = Boss.boss.GetComponent<BossAnimations>();
		boss.playSlash();
		Assert.Equal(Animator.StringToHash("Base.Slash"), state(boss.gameObject));
		boss.playChop();
		Assert.Equal(Animator.StringToHash("Base.Chop"), state(boss.gameObject));
		boss.StartCoroutine(boss.setLock(1));
		// Paused time doesn't count: 0.5 + 0.3 = 0.8 s of the 1 s lock keeps it held, and 0.3 s
		// more frees it.
		run("wait 0.5", "press P", "wait 2", "press P", "wait 0.3");
		Assert.True(boss.getLock());
		run("wait 0.3");
		Assert.False(boss.getLock());
	}
}
