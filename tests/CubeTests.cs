/*
 * Exercises the cube game scene in an in-process engine by booting the "cube" build, stepping
 * frames and checking the ragdoll's Cube component, the shaft elements, the obstacles and the
 * saved best score. The Cube helper boots the build, calls Scenes.Run(4) and subscribes a GameOver
 * handler that sets the shared over field, so only tests that use it can observe game over.
 * Collisions are imitated by sending OnCollisionEnter with a Collision built from a named object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CubeTests {

	/// <summary>
	/// Set only by the handler added in Cube(); xUnit makes a new instance per test, so it starts
	/// false each time.
	/// </summary>
	bool over;

	// Boots the cube build and runs the loader into the cube scene.
	Cube Cube() {
		Scenes.Boot("cube", null);
		Scenes.Run(4);
		GameEventManager.GameOver += () => over = true;
		return GameObject.Find("ragdoll").GetComponent<Cube>();
	}

	/// <summary>
	/// Acts as if the cube had hit the named object.
	/// </summary>
	static void Touch(Cube cube, string other) {
		cube.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find(other)));
	}

	[Fact]
	public void TapsJumpToTheirSideScoreIsTheHighestHeightPlusTwelveAndLeavingTheViewEnds() {
		Cube cube = Cube();
		Rigidbody body = cube.GetComponent<Rigidbody>();
		// The game has not started yet, so this tap must not make the cube jump.
		Scenes.Tap(100);
		Application.Frame();
		Assert.Equal(0, body.velocity.y);
		GameEventManager.TriggerGameStart();
		// At 100 frames a second every other frame has no physics step; both taps fall on one.
		Time.step = 0.01f;
		// A tap at x 100 gives a sideways velocity of -2 and one at x 1200 gives +2, with the same
		// upward 10.
		Scenes.Tap(100);
		Application.Frame();
		Assert.Equal(new Vector3(-2, 10, 0), body.velocity);
		Scenes.Tap(1200);
		Application.Frame();
		Assert.Equal(new Vector3(2, 10, 0), body.velocity);
		// The peak of 3.7 plus twelve is 15.7, and the expected score is 15, so the fraction is
		// dropped; falling back to 1 must not lower it.
		cube.transform.position = new Vector3(0, 3.7f);
		Application.Frame();
		cube.transform.position = new Vector3(0, 1);
		Application.Frame();
		Assert.Equal(15, cube.scores);
		// Leaving the view ends the game, disables the component and saves the score as the best.
		cube.gameObject.SendMessage("OnBecameInvisible");
		Assert.True(over);
		Assert.False(cube.enabled);
		Assert.Equal(15, PlayerPrefs.GetInt("hight_score_cube"));
	}

	[Fact]
	public void TouchingAWallKeepsTheGameAndAnythingElseEndsIt() {
		Cube cube = Cube();
		GameEventManager.TriggerGameStart();
		// Element1, a shaft element, does not end the game, but the left bar does.
		Touch(cube, "Element1");
		Assert.False(over);
		Touch(cube, "obstacles/left");
		Assert.True(over);
	}

	[Fact]
	public void ABestScoreThatIsNotBeatenIsKept() {
		Scenes.Boot("cube", null);
		// Stored before the scene runs, so the scene starts with a best of 1000 that the short
		// game must not replace.
		PlayerPrefs.SetInt("hight_score_cube", 1000);
		Scenes.Run(4);
		GameEventManager.TriggerGameStart();
		Application.Frame();
		GameEventManager.TriggerGameOver();
		Assert.Equal(1000, PlayerPrefs.GetInt("hight_score_cube"));
	}

	[Fact]
	public void ShaftElementsTakeTurnsMovingTwentyAboveTheOther() {
		Cube();
		Transform camera = Camera.main.transform;
		// Camera moves to 21 and then 41 leave the two elements 20 apart, at 40 and 60.
		camera.position = new Vector3(0, 21);
		Application.Frame();
		camera.position = new Vector3(0, 41);
		Application.Frame();
		Assert.Equal(new[] { 40f, 60f }, new[] { "Element1", "Element2" }.Select(e => GameObject.Find(e).transform.position.y));
	}

	[Fact]
	public void BarsKeepTheGapAndTheirSizeWhileSmallObstaclesSpinFrom50AndDriftBothWaysFrom100() {
		Cube cube = Cube();
		Transform left = GameObject.Find("obstacles/left").transform;
		Transform right = GameObject.Find("obstacles/right").transform;
		ObstacleController bars = GameObject.Find("obstacles").GetComponent<ObstacleController>();
		// Both speed limits are fixed at 2 so that the bars move at one speed.
		bars.minSpeed = bars.maxSpeed = 2;
		List<float> sums = new List<float>();
		List<float> narrowest = new List<float>();
		for(int i = 0; i < 1000; i++) {
			Application.Frame();
			sums.Add(left.localScale.x + right.localScale.x);
			narrowest.Add(Math.Min(left.localScale.x, right.localScale.x));
		}
		Assert.InRange(sums.Max(), 9.9f, 10.0001f);
		// Checks only from the widest sum onward, where neither bar should be narrower than about
		// 1.
		Assert.InRange(narrowest.Skip(sums.IndexOf(sums.Max())).Min(), 1, 1.07f);

		Transform small = GameObject.Find("smallObstacles").transform;
		Assert.Equal(2, small.childCount);
		Transform one = small.GetChild(0);
		Assert.InRange(one.localPosition.x, -3, 3);
		Assert.InRange(one.localPosition.y, 0, 6);
		// At a score of 50, one frame is enough for the obstacle to start turning.
		cube.scores = 50;
		Application.Frame();
		Assert.InRange(one.eulerAngles.z, 1, 5);
		cube.scores = 100;
		HashSet<double> steps = new HashSet<double>();
		for(int i = 0; i < 20; i++) {
			float x = one.localPosition.x;
			Application.Frame();
			steps.Add(Math.Round(one.localPosition.x - x, 3));
		}
		// At a score of 100, each frame moves it exactly 0.01 either way, and both directions
		// appear within 20 frames.
		Assert.Equal(new HashSet<double> { 0.01, -0.01 }, steps);
	}

	[Fact]
	public void DriftTurnsBackAfterFiveUnits() {
		Cube cube = Cube();
		Transform one = GameObject.Find("smallObstacles").transform.GetChild(0);
		float start = one.localPosition.x;
		List<float> xs = new List<float> { 0 };
		cube.scores = 100;
		Application.Frame();
		cube.scores = 101;
		// 700 frames at 0.01 is 7 units, enough to pass 5, so a total span of about 5 shows that
		// it turned back.
		for(int i = 0; i < 700; i++) {
			Application.Frame();
			xs.Add(one.localPosition.x - start);
		}
		Assert.InRange(xs.Max() - xs.Min(), 4.98f, 5.03f);
	}
}
