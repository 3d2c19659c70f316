using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each through a new scene of the example's.
/// </summary>
public class GameTests
{
	private Scene scene = new Scene();

	private List<GameObject> Spawned(string prefix)
	{
		return scene.Spawned().FindAll(spawned => spawned.name.StartsWith(prefix));
	}

	private int Obstacles()
	{
		return Spawned("Left").Count + Spawned("Right").Count;
	}

	[Fact]
	public void ObstaclePiecesAppearAfterTheFirstWaitOneIntervalApart()
	{
		List<float> times = new List<float>();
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
		Assert.All(gaps, gap => Assert.True(Math.Abs(gap - 0.8f) < 0.05f || gap > 2.5f));
		Assert.Contains(gaps, gap => Math.Abs(gap - 0.8f) < 0.05f);
	}
}
