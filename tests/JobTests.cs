using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/JOBS.md, played through the example's scenes.
/// </summary>
public class JobTests {
	static readonly Vector3 parked = new Vector3(0, 0, 1);

	[Fact]
	public void PauseStopsTimeBehindItsPanelAndResumeRestoresTheSavedOne () {
		Game.Play();
		PlayerPrefs.SetInt("TS", 2);
		Assert.Contains("pause", Game.Run("tap Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("Pause Panel"));
		Assert.All(Game.Controls(), Assert.False);
		Game.Run("tap Resume");
		Assert.Equal(2, Time.timeScale);
		Assert.Null(GameObject.Find("Pause Panel"));
		Assert.All(Game.Controls(), Assert.True);
		Assert.False(Game.Playing("audioPause"));
	}

}
