/*
 * Wakes each enemy, enemy shot, explosion, hazard and the goal by moving the player to a chosen x
 * or spawning a prefab, then checks velocities, counts, life, labels and logged lines after set
 * waits. Shot three's freeze explosion, spawned on a foe, is the common way these tests freeze it.
 */
using UnityEngine;
using Xunit;

/// <summary>The world: enemies, enemy shots, explosions, hazards and the goal.</summary>
public class WorldTests : Partita {
	[Fact]
	public void Walker_TurnsAtTheWallAndTheLedge_DiesAtZeroLife() {
		GameObject walker = GameObject.Find("Enemyco1");
		// The extremes start inverted so the first frame sets both; 200 frames show the walker
		// turning near x 15 and 23.5 at height 3.5.
		float min = 100, max = 0;
		for (int i = 0; i < 200; i++) {
			Wait(0);
			min = System.Math.Min(min, walker.transform.position.x);
			max = System.Math.Max(max, walker.transform.position.x);
		}
		Assert.InRange(max, 23.3f, 23.6f);
		Assert.InRange(min, 14.9f, 15.1f);
		Assert.Equal(3.5f, walker.transform.position.y, 1);
		walker.SendMessage("colpito", 4);
		Wait(0);
		Assert.Null(GameObject.Find("Enemyco1"));
		Assert.Contains("particles 100", Output);
		Assert.Contains("sound esplosione", Output);
	}

	[Fact]
	public void Charger_LaunchesAtThePlayerAndExplodes_FrozenItResumes() {
		Move(Player, 27);
		Wait(0.1f);
		Vector3 launch = Velocity("Enemyco2");
		// The charger launches toward -x faster than 9; frozen, it stands still, two seconds on it
		// resumes the same velocity, then explodes on the player for one life.
		Assert.True(launch.x < -9);
		Spawn(Shot3.esplosioneCongelamento, GameObject.Find("Enemyco2").transform.position.x, 2.5f);
		Wait(0.1f);
		Assert.Equal(Vector3.zero, Velocity("Enemyco2"));
		Wait(2);
		Assert.Equal(launch, Velocity("Enemyco2"));
		Wait(1);
		Assert.Null(GameObject.Find("Enemyco2"));
		Assert.Equal(2, Con.vita);
	}

	[Fact]
	public void Turret_FiresOnlyWithin50Units_FrozenItStops_DiesAtZeroLife() {
		// The flute turret stands near x 100: from x 49 it stays silent for 6.1 seconds, and from
		// 51 it fires.
		Move(Player, 49);
		Wait(6.1f);
		Assert.Equal(0, Count("fuocoFlauto(Clone)"));
		Move(Player, 51);
		Wait(6.1f);
		Assert.Equal(1, Count("fuocoFlauto(Clone)"));
		// Frozen, it adds no shot in the next 6.1 seconds, but a second one appears by 8.2.
		Spawn(Shot3.esplosioneCongelamento, 100, 1);
		Wait(6.1f);
		Assert.Equal(1, Count("fuocoFlauto(Clone)"));
		Wait(2.1f);
		Assert.Equal(2, Count("fuocoFlauto(Clone)"));
		GameObject.Find("Enemyco3 flauto").SendMessage("colpito", 5);
		Wait(0);
		Assert.Null(GameObject.Find("Enemyco3 flauto"));
	}

	[Fact]
	public void AimingTurret_FiresAtThePlayerWhileVisible() {
		Wait(3.1f);
		Assert.Equal(1, Count("fuocoFlautoDritto(Clone)"));
		Assert.True(Velocity("fuocoFlautoDritto(Clone)").x < -5.9f);
		GameObject.Find("Enemyco6").renderer.enabled = false;
		Wait(4);
		Assert.Equal(1, Count("fuocoFlautoDritto(Clone)"));
	}

	[Fact]
	public void FluteShots_HurtThePlayer_VanishOnTerrainOrAfterTempoDiVita() {
		GameObject flute = Get<Enemyco3>("Enemyco3 flauto").sparo;
		Spawn(flute, 27, 4);
		// One of the two shots vanishes within a second, and the other by 10.1 seconds.
		Spawn(flute, 50, 10);
		Wait(1);
		Assert.Equal(1, Count("fuocoFlauto(Clone)"));
		Wait(9.1f);
		Assert.Equal(0, Count("fuocoFlauto(Clone)"));
		Move(Player, 90);
		Wait(6.1f);
		Assert.Equal(1, Count("fuocoFlauto(Clone)"));
		Wait(2.5f);
		Assert.Equal(2, Con.vita);
		Assert.Equal(0, Count("fuocoFlauto(Clone)"));
	}

	[Fact]
	public void BossShot_FliesTowardMinusXAndHurtsWhatItEnters() {
		Move(Player, 190);
		Wait(6.1f);
		Assert.Equal(new Vector3(-8, 0, 0), Velocity("boss1fuoco1(Clone)"));
		Wait(1.5f);
		Assert.Equal(2, Con.vita);
		Assert.Equal(0, Count("boss1fuoco1(Clone)"));
	}

	[Fact]
	public void LobbedShots_AreThrownUpAndBackThenExplodeOnContact() {
		Move(Player, 290);
		Wait(6.1f);
		Vector3 v = Velocity("FuocoTromba(Clone)");
		Assert.True(v.x < 0 && v.y > 0);
		Wait(3);
		Assert.Equal(0, Count("FuocoTromba(Clone)"));
		Assert.Equal(1, Count("particelle(Clone)"));
		Move(Player, 390);
		Wait(6.1f);
		v = Velocity("MombaBoss2(Clone)");
		// Momba's lob climbs steeply, with upward speed over 2.5 times its backward speed, and
		// explodes within 4 seconds even with the player moved away.
		Assert.True(v.x < 0 && v.y > -v.x * 2.5f);
		Move(Player, 0);
		Wait(4);
		Assert.Equal(0, Count("MombaBoss2(Clone)"));
	}

	[Fact]
	public void LobbedShots_ASpawnYawOf180ThrowsTowardPlusX() {
		Spawn(Get<Enemyco3>("Enemyco3 tromba").sparo, 50, 1, 180);
		Wait(0.1f);
		Assert.True(Velocity("FuocoTromba(Clone)").x > 0);
	}

	[Fact]
	public void Explosion_HurtsWhatEntersBurstsBySizeAndPlaysItsSound() {
		Spawn(Shot3.esplosione, 100, 1);
		Wait(0);
		Assert.Null(GameObject.Find("Enemyco3 flauto"));
		// Shot three's explosion bursts 200 particles and is gone within 0.3 seconds.
		Assert.Equal(200, Get<ParticleSystem>("particelle(Clone)").particleCount);
		Assert.Contains("sound esplosione", Output);
		Wait(0.3f);
		Assert.Equal(0, Count("expl(Clone)"));
	}

	[Fact]
	public void Hazards_ThePitKillsPlayerAndEnemy_SpikesHurtWhileTouched() {
		// Dropping the charger to (-15, -6) puts it in the pit, which kills it; the run right
		// meets the spikes, and walking back left ends in the pit and game over.
		Move(GameObject.Find("Enemyco2"), -15, -6);
		Press(KeyCode.RightArrow, 0.5f);
		Assert.Equal(2, Con.vita);
		Assert.Null(GameObject.Find("Enemyco2"));
		Press(KeyCode.LeftArrow, 1.5f);
		Wait(1.5f);
		Assert.Contains("GAME OVER", Engine.labels);
	}

	[Fact]
	public void Goal_ShowsLevelCompleteThenTheNextLevelStarts() {
		Move(Player, 527);
		Press(KeyCode.RightArrow, 0.3f);
		Assert.Contains("LEVEL COMPLETE!!!", Engine.labels);
		// 3.1 seconds after the complete label, level 1 is loaded with the player at x 0.
		Wait(3.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0f, Player.transform.position.x);
	}
}
