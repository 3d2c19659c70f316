/*
 * Checks gameplay through the example's Scene, a fresh one per test from the field initializer,
 * since xUnit builds a new class instance for each test and the constructor resets the engine's
 * static lists and clock. Tests drive the game with commands or direct RunFrame calls, then read
 * back spawned objects, anchors, GameManager fields and screens, with Output capturing the lines
 * the stubs print.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each through a new scene of the example's.
/// </summary>
public class GameTests
{
	private Scene scene = new Scene();

	/// <summary>
	/// Prefix match counts clones of both variants: Left covers Left(Clone) and Left2(Clone).
	/// </summary>
	private List<GameObject> Spawned(string prefix)
	{
		return scene.Spawned().FindAll(spawned => spawned.name.StartsWith(prefix));
	}

	private int Obstacles()
	{
		return Spawned("Left").Count + Spawned("Right").Count;
	}

	private StringWriter Output()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	[Fact]
	public void ObstaclePiecesAppearAfterTheFirstWaitOneIntervalApart()
	{
		List<float> times = new List<float>();
		// 2400 frames of 1/60 s, 40 game seconds; a time is recorded whenever the obstacle count
		// grows during a frame.
		for (int frame = 0; frame < 60 * 40; frame++)
		{
			int before = Obstacles();
			Engine.RunFrame(1f / 60);
			if (Obstacles() > before)
				times.Add(Time.time);
		}
		Assert.InRange(times[0], 5f, 7.05f);
		List<float> gaps = new List<float>();
		for (int i = 1; i < times.Count; i++)
			gaps.Add(times[i] - times[i - 1]);
		// Every gap is within 0.05 s of 0.8, the default obstacleInterval, or longer than 2.5 s,
		// and at least one short gap must occur.
		Assert.All(gaps, gap => Assert.True(Math.Abs(gap - 0.8f) < 0.05f || gap > 2.5f));
		Assert.Contains(gaps, gap => Math.Abs(gap - 0.8f) < 0.05f);
	}

	[Fact]
	public void BonusesSpawnInALaneOneAnIntervalThenThePowerUpAndInPowerModeBonus2()
	{
		// One frame, 0.02 × 60 rounded; it runs every Start and must already leave one bonus
		// spawned.
		scene.Command("wait 0.02");
		GameObject bonus = Assert.Single(scene.Spawned());
		Assert.StartsWith("Bonus", bonus.name);
		Assert.Contains(bonus.GetComponent<UIAnchor>().relativeOffset.x, new float[]{ 0, 0.25f, -0.25f });
		// 54 more frames put the clock near 0.92 s, 12 more near 1.12 s, so the second bonus
		// arrives close to bonusInterval's 1 s.
		scene.Command("wait 0.9");
		Assert.Single(scene.Spawned());
		scene.Command("wait 0.2");
		Assert.Equal(2, scene.Spawned().Count);
		scene.Command("set powerScore 10");
		scene.Command("wait 1");
		GameObject powerUp = scene.Spawned()[2];
		Assert.Equal("PowerUp(Clone)", powerUp.name);
		Assert.Equal(0, powerUp.GetComponent<UIAnchor>().relativeOffset.x);
		Assert.True(scene.gameManager.clockCreated);
		scene.Command("set powerScore 0");
		scene.Command("set powerMode true");
		scene.Command("wait 1");
		Assert.Equal("Bonus2(Clone)", scene.Spawned()[3].name);
	}

	[Fact]
	public void InPowerModeARunMakesNoObstacle()
	{
		scene.Command("set powerMode true");
		scene.Command("wait 8");
		Assert.Equal(0, Obstacles());
	}

	[Fact]
	public void PlusLabelsTweenFromThePointTo300AboveIt()
	{
		scene.Command("wait 0.02");
		scene.Command("plus 1 10 20");
		scene.Command("plus 3 -5 40");
		TweenPosition one = Assert.Single(Spawned("PlusOne")).GetComponent<TweenPosition>();
		TweenPosition three = Assert.Single(Spawned("PlusThree")).GetComponent<TweenPosition>();
		// The labels start at the given point and tween to 300 above it: y 20 ends at 320, y 40 at
		// 340.
		Assert.Equal(new Vector3(10, 20, 0), one.from);
		Assert.Equal(new Vector3(10, 320, 0), one.to);
		Assert.Equal(new Vector3(-5, 40, 0), three.from);
		Assert.Equal(new Vector3(-5, 340, 0), three.to);
	}

	[Fact]
	public void SpaceJumpsBetweenLanesButNotFromTheTopQuarterOrInTheAir()
	{
		UIAnchor anchor = scene.controller.player.GetComponent<UIAnchor>();
		UISpriteAnimation animation = scene.controller.player.GetComponent<UISpriteAnimation>();
		UISprite sprite = scene.controller.player.GetComponent<UISprite>();
		scene.Command("wait 0.1");
		StringWriter output = Output();
		scene.Command("click 100 700");
		scene.Command("wait 0.5");
		Assert.Equal(0.25f, anchor.relativeOffset.x);
		Assert.Equal("Run", animation.namePrefix);
		// Press keeps Input.mousePosition, so this tap still reports the point of the last click.
		scene.Command("tap");
		Assert.Equal("Jump", animation.namePrefix);
		scene.Command("tap");
		scene.Command("wait 0.5");
		Assert.Equal(-0.25f, anchor.relativeOffset.x);
		Assert.Equal(UIBasicSprite.Flip.Horizontally, sprite.flip);
		Assert.Equal("Run", animation.namePrefix);
		// The capture must hold one jump sound and nothing else from the click, taps and waits
		// since Output was called.
		Assert.Equal("sound: Jump" + Environment.NewLine, output.ToString());
		scene.Command("tap");
		scene.Command("wait 0.5");
		Assert.Equal(0.25f, anchor.relativeOffset.x);
		Assert.Equal(UIBasicSprite.Flip.Nothing, sprite.flip);
		scene.Command("click 100 100");
		Assert.Equal("Jump", animation.namePrefix);
	}

	[Fact]
	public void AHitHalvesTheSpeedOnceStopsSpawnsAndTheFallEndsOnTheFinishScreen()
	{
		UIAnchor anchor = scene.controller.player.GetComponent<UIAnchor>();
		StringWriter output = Output();
		scene.Command("wait 0.1");
		int spawned = scene.Spawned().Count;
		scene.Command("hit");
		// 540 frames give the hit time to halve gameSpeed from 1 to 0.5, the player to fall to y
		// -1 and be destroyed, and the finish screen to show.
		scene.Command("wait 9");
		Assert.Equal(0.5f, scene.gameManager.gameSpeed);
		Assert.True(scene.gameManager.playerDied);
		Assert.Equal(spawned, scene.Spawned().Count);
		Assert.Equal(-1f, anchor.relativeOffset.y);
		Assert.True(scene.controller.player == null);
		Assert.True(scene.finishScreen.activeSelf);
		Assert.False(scene.pauseScreen.activeSelf);
		Assert.EndsWith("[Yes] [No]" + Environment.NewLine, output.ToString());

		// A second Scene resets the engine; GameIDs.Instance is set in GameIDs.Start during the
		// first frame, so RatedGame is written after wait 0.1, and then no dialog is printed.
		Scene rated = new Scene();
		rated.Command("wait 0.1");
		GameIDs.Instance.RatedGame = true;
		output = Output();
		rated.Command("hit");
		rated.Command("wait 3");
		Assert.True(rated.finishScreen.activeSelf);
		Assert.Empty(output.ToString());
	}

	[Fact]
	public void PauseShowsThePauseScreenAndHoldsThePlayerTheCountdownAndSpawns()
	{
		scene.Command("wait 0.1");
		int spawned = scene.Spawned().Count;
		scene.Command("set gamePaused true");
		scene.Command("wait 10");
		Assert.True(scene.pauseScreen.activeSelf);
		Assert.False(scene.finishScreen.activeSelf);
		Assert.False(scene.controller.player.GetComponent<UISpriteAnimation>().enabled);
		Assert.Equal(spawned, scene.Spawned().Count);
		scene.Command("set gamePaused false");
		scene.Command("wait 4");
		Assert.Equal(0, Obstacles());

		// No assertion follows: this part passes as long as hitting, finishing and pausing again
		// throw nothing.
		scene.Command("hit");
		scene.Command("wait 3");
		scene.Command("set gamePaused true");
		scene.Command("wait 0.1");
	}

	[Fact]
	public void OnlyThePlayersContactTurnsPowerModeOnAndRemovesThePowerUp()
	{
		// With these values the PowerUp must be the single spawned object within 0.1 s.
		scene.Command("set powerScore 10");
		scene.Command("set gameSpeed 3");
		scene.Command("set obstacleInterval 0.5");
		scene.Command("wait 0.1");
		GameObject powerUp = Assert.Single(Spawned("PowerUp"));
		powerUp.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
		Assert.False(scene.gameManager.powerMode);
		Assert.True(powerUp != null);
		scene.Command("touch PowerUp");
		Assert.True(scene.gameManager.powerMode);
		// Entering power mode saves speed 3 and interval 0.5 into the temp fields and sets
		// bonusInterval to 0.2; the destroyed PowerUp then equals null.
		Assert.Equal(3f, scene.gameManager.tempGameSpeed);
		Assert.Equal(0.5f, scene.gameManager.tempObstacleInterval);
		Assert.Equal(0.2f, scene.gameManager.bonusInterval);
		Assert.True(powerUp == null);
	}

	[Fact]
	public void PowerModeShowsTheShieldAndTintsTheTextureAndBothGoBackAfter()
	{
		scene.Command("set powerMode true");
		scene.Command("wait 0.5");
		Assert.True(scene.shield.activeSelf);
		Color tinted = scene.texture.color;
		Assert.InRange(tinted.g, 0.51f, 0.99f);
		scene.Command("set powerMode false");
		scene.Command("wait 0.5");
		Assert.False(scene.shield.activeSelf);
		// After turning off, green must climb back by at least 0.01 toward 1.
		Assert.InRange(scene.texture.color.g, tinted.g + 0.01f, 1f);
	}

	[Fact]
	public void TheScoreLabelShowsCurrentScore()
	{
		scene.Command("set currentScore 7");
		scene.Command("wait 0.02");
		Assert.Equal("7", scene.score.text);
	}

	[Fact]
	public void EachFrameTheRendererGetsACopyWithTheQueueAndTheLastCopyIsDestroyed()
	{
		scene.Command("wait 0.02");
		Material first = scene.queued.material;
		Assert.Equal(3100, first.renderQueue);
		Assert.NotSame(scene.queued.sharedMaterial, first);
		scene.Command("wait 0.02");
		// The copy from the previous frame is destroyed, so it compares equal to null.
		Assert.True(first == null);
		Assert.Equal(3100, scene.queued.material.renderQueue);
	}
}
