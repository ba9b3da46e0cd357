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
	public void CaughtGoodApplesScoreTheirNumberAndPlayTheirSound () {
		Game.Play();
		ChangeHUD hud = Game.Get<ChangeHUD>("HUD");
		int score = 0;
		foreach ((string kind, int number, string sound) in new[] { ("Apple", 1, "apple"), ("Big Apple", 2, "big apple"), ("Super Apple", 5, "super apple") }) {
			Bullet item = Game.Drop(kind, 32, 4);
			List<string> sounds = Game.Run("wait 40");
			score += number;
			Assert.Equal(score, hud.collectedApples);
			Assert.Equal(score, hud.collectedDestroyerPower);
			Assert.Equal(score.ToString(), hud.apples.text);
			Assert.Contains(sound, sounds);
			Assert.True(item.dead);
			Assert.Equal(parked, item.transform.position);
		}
	}

	[Fact]
	public void MissedGoodApplesAndCaughtBadOnesCostLivesWhileOtherMissesGoBackToThePool () {
		Game.Play();
		DeadCounter counter = Game.Get<DeadCounter>("Dead Zone");
		Game.Drop("Apple", 27, 3);
		Assert.Contains("not getted apple", Game.Run("wait 60"));
		Assert.Equal(1, counter.falled);
		Assert.Equal("Two Lifes", Game.Material("Lifes"));
		foreach (string kind in new[] { "Infected Apple", "Killing Apple", "Magnet", "Bad Magnet" }) {
			Bullet item = Game.Drop(kind, 27, 3);
			Game.Run("wait 60");
			Assert.True(item.dead);
			Assert.Equal(parked, item.transform.position);
		}
		Assert.Equal(1, counter.falled);
		Game.Drop("Infected Apple", 32, 4);
		Assert.Contains("infected apple", Game.Run("wait 40"));
		Assert.Equal(2, counter.falled);
		Game.Drop("Killing Apple", 32, 4);
		Assert.Contains("killing apple", Game.Run("wait 40"));
		Assert.Equal(4, counter.falled);
	}

	[Fact]
	public void FullDestroyerClearsEveryBadAppleForAPointEach () {
		Game.Play();
		ChangeHUD hud = Game.Get<ChangeHUD>("HUD");
		hud.collectedDestroyerPower = 48;
		Game.Drop("Apple", 32, 4);
		Game.Run("wait 40");
		Assert.True(GameObject.Find("Destroy").renderer.enabled);
		Assert.Equal("Destroyer Full", Game.Material("Destroyer"));
		Game.Drop("Infected Apple", 29, 9);
		Game.Drop("Killing Apple", 35, 9);
		// The pool's parked items carry the tags too, so they are counted with those in play.
		List<Bullet> bad = GameObject.FindGameObjectsWithTag("Infected Apple").Concat(GameObject.FindGameObjectsWithTag("Killing Apple"))
			.Select(go => go.GetComponent<Bullet>()).ToList();
		Assert.Contains("destroyer", Game.Run("tap Destroy"));
		Assert.Equal(1 + bad.Count, hud.collectedApples);
		Assert.Equal(hud.collectedApples.ToString(), hud.apples.text);
		Assert.Equal(0, hud.collectedDestroyerPower);
		Assert.False(GameObject.Find("Destroy").renderer.enabled);
		Assert.Equal("Destroyer Empty", Game.Material("Destroyer"));
		Assert.All(bad, item => Assert.True(item.dead));
		Assert.Equal(bad.Count, Engine.Objects.Count(go => go.name == "Explosion"));
		Assert.Equal("explosion", ((Animator)GameObject.Find("Explosion").GetComponentInChildren(typeof(Animator))).state);
		Game.Run("wait 30");
		Assert.Null(GameObject.Find("Explosion"));
	}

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
