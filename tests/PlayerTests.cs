/*
 * Drives the player through level 0 with key presses and waits, then checks the screen listing,
 * the skill and life labels, the logged sound and particle lines, and component fields. Keys
 * follow one pattern: a string key fires its shot, and while that shot flies, further string keys
 * reshape it until Tab, a press limit or the shot's death hands them back to firing.
 */
using UnityEngine;
using Xunit;

/// <summary>The player: its four shots, damage, healing, freezing, contact.</summary>
public class PlayerTests : Partita {
	[Fact]
	public void Fire_EachStringFiresItsShotWithItsSoundAndGreysItsSkill() {
		Press(KeyCode.Q);
		Assert.Equal(1, Count("fuoco1(Clone)"));
		Assert.Contains("sound corda1 pitch 1.0", Output);
		Assert.Contains("Q (greyed)", Engine.labels);
		// Tab ends reshaping of the shot just fired; without it, W would reshape fuoco1 instead of
		// firing.
		Press(KeyCode.Tab);
		Press(KeyCode.W);
		Assert.Equal(1, Count("fuoco2(Clone)"));
		Press(KeyCode.Tab);
		Press(KeyCode.E);
		Assert.Equal(1, Count("fuoco3(Clone)"));
		Press(KeyCode.Tab);
		Press(KeyCode.R);
		Assert.Equal(1, Count("fuoco4(Clone)"));
		Assert.Equal(2, Count("fuocoSchiavo(Clone)"));
		Assert.Contains("sound corda4 pitch 1.0", Output);
		Assert.Equal(new[] { "Q (greyed)", "W (greyed)", "E (greyed)", "R (greyed)", "Vita 3" }, Engine.labels);
	}

	[Fact]
	public void Fire_CooldownBlocksASecondShotUntilItEnds() {
		Press(KeyCode.Q);
		Press(KeyCode.Tab);
		// Tab freed the keys, so only Q's running cooldown stops this press; one second later it
		// fires again.
		Press(KeyCode.Q);
		Assert.Equal(1, Count("fuoco1(Clone)"));
		Wait(1);
		Assert.Contains("Q", Engine.labels);
		Press(KeyCode.Q);
		Assert.Equal(2, Count("fuoco1(Clone)"));
	}

	[Fact]
	public void Fire_AStringSwitchedOffIsGreyedFromTheStartAndDoesNotFire() {
		// The builder still builds the level, then switches string two off; the reload and Wait(0)
		// apply it before any key is pressed.
		Engine.builder = n => {
			Livello.Costruisci(n);
			Con.corda2 = false;
		};
		Application.LoadLevel(0);
		Wait(0);
		Assert.Contains("W (greyed)", Engine.labels);
		Press(KeyCode.W);
		Assert.Equal(0, Count("fuoco2(Clone)"));
	}

	[Fact]
	public void Reshape_KeysGoToTheFlyingShotInsteadOfFiring() {
		Press(KeyCode.Q);
		Press(KeyCode.W);
		Assert.Equal(0, Count("fuoco2(Clone)"));
		Assert.Equal(10f, Velocity("fuoco1(Clone)").y, 3);
	}

	[Fact]
	public void Reshape_EndsAfterNumeroModifichePressesOrTabOrTheShotsDeath() {
		// Three E reshapes spend the allowance: W then fires no fuoco2 and logs an interrupt, and
		// the next E fires a fuoco3.
		Press(KeyCode.Q);
		Press(KeyCode.E);
		Press(KeyCode.E);
		Press(KeyCode.E);
		Press(KeyCode.W);
		Assert.Equal(0, Count("fuoco2(Clone)"));
		Assert.Contains("sound interrupt", Output);
		Press(KeyCode.E);
		Assert.Equal(1, Count("fuoco3(Clone)"));
		Press(KeyCode.Tab);
		Press(KeyCode.W);
		Assert.Equal(1, Count("fuoco2(Clone)"));
		// An unreshaped fuoco2 is gone within 4.1 seconds, and its death alone frees R to fire
		// without Tab.
		Wait(4.1f);
		Assert.Equal(0, Count("fuoco2(Clone)"));
		Press(KeyCode.R);
		Assert.Equal(1, Count("fuoco4(Clone)"));
	}

	[Fact]
	public void Reshape_AnOlderShotDyingLeavesFiringAlone() {
		// Q's shot dies within 0.2 seconds, but reshaping stays with the newer fuoco2, so E grows
		// it to 3.5 instead of firing.
		Press(KeyCode.Q);
		Press(KeyCode.R);
		Press(KeyCode.Tab);
		Press(KeyCode.W);
		Wait(0.2f);
		Assert.Equal(0, Count("fuoco1(Clone)"));
		Press(KeyCode.E);
		Assert.Equal(0, Count("fuoco3(Clone)"));
		Assert.Equal(3.5f, GameObject.Find("fuoco2(Clone)").transform.localScale.x, 3);
	}

	[Fact]
	public void Shot1_HitsAnEnemyForItsDannoAndDies() {
		Move(Player, 90);
		Press(KeyCode.Q);
		Press(KeyCode.Q);
		Assert.Equal(0.6f, GameObject.Find("fuoco1(Clone)").transform.localScale.x, 3);
		Wait(1);
		Assert.Equal(3, Get<Enemyco3>("Enemyco3 flauto").vita);
		Assert.Equal(0, Count("fuoco1(Clone)"));
	}

	[Fact]
	public void Shot1_ReshapesTurnAndSpeedItWithTheirOwnStringsSound() {
		Press(KeyCode.Q);
		Press(KeyCode.W);
		// Pitch rises 0.1 per reshape: W 1.1, E 1.2, R 1.3. E lifts the upward speed from 10 to
		// 15, and R turns it to +x at 10.
		Assert.Contains("sound corda2 pitch 1.1", Output);
		Press(KeyCode.E);
		Assert.Contains("sound corda3 pitch 1.2", Output);
		Assert.Equal(15f, Velocity("fuoco1(Clone)").y, 3);
		Press(KeyCode.R);
		Assert.Contains("sound corda4 pitch 1.3", Output);
		Assert.Equal(10f, Velocity("fuoco1(Clone)").x, 3);
		Wait(4);
		Assert.Equal(0, Count("fuoco1(Clone)"));
	}

	[Fact]
	public void Shot2_ShieldRidesOnThePlayerAndItsReshapesGrowIt() {
		Press(KeyCode.W);
		Press(KeyCode.Q);
		Press(KeyCode.W);
		Press(KeyCode.E);
		Press(KeyCode.RightArrow, 0.3f);
		GameObject shield = GameObject.Find("fuoco2(Clone)");
		Assert.True(Con.shield);
		Assert.Equal(Player.transform.position.x, shield.transform.position.x, 3);
		Assert.Equal(3.7f, shield.transform.localScale.x, 3);
		Assert.Equal(2, Get<fuoco2>("fuoco2(Clone)").vitaScudo);
		// The reshaped shield outlasts the 4.1 seconds an unreshaped one survives in the Reshape
		// test.
		Wait(5);
		Assert.Equal(1, Count("fuoco2(Clone)"));
	}

	[Fact]
	public void Shot2_AHitThatBreaksTheShieldPassesTheOverflowToThePlayer() {
		Press(KeyCode.W);
		Wait(0);
		// A hit of 3 leaves the player at 1: the fresh shield soaked one point and passed two on.
		GameObject.Find("fuoco2(Clone)").SendMessage("colpito", 3);
		Wait(0);
		Assert.Equal(1, Con.vita);
		Assert.Equal(0, Count("fuoco2(Clone)"));
		Assert.False(Con.shield);
	}

	[Fact]
	public void Shot2_AHitTheShieldHoldsLeavesThePlayerWhole() {
		Press(KeyCode.W);
		Press(KeyCode.W);
		GameObject.Find("fuoco2(Clone)").SendMessage("colpito", 1);
		Wait(0);
		Assert.Equal(3, Con.vita);
		Assert.Equal(1, Count("fuoco2(Clone)"));
	}

	[Fact]
	public void Shot2_StringFourFlipsItIntoADamagingShot() {
		Press(KeyCode.W);
		// At x 98.2 the flipped shot meets the flute turret within 0.1 seconds, leaving it at vita
		// 4, and is destroyed.
		Press(KeyCode.R);
		Assert.False(Con.shield);
		Move(Player, 98.2f);
		Wait(0.1f);
		Assert.Equal(4, Get<Enemyco3>("Enemyco3 flauto").vita);
		Assert.Equal(0, Count("fuoco2(Clone)"));
	}

	[Fact]
	public void Shot3_ExplodesOnWBiggerAfterQ_FallsAndExplodesAfterE() {
		Press(KeyCode.E);
		Press(KeyCode.Q);
		Press(KeyCode.W);
		Assert.Equal(3.6f, GameObject.Find("expl(Clone)").transform.localScale.x, 3);
		Wait(8);
		Assert.DoesNotContain("particles 200", Output);
		// After eight seconds E fires anew; a second E makes it fall and explode within half a
		// second, logging the 200-particle burst the enlarged explosion did not.
		Press(KeyCode.E);
		Press(KeyCode.E);
		Wait(0.5f);
		Assert.Equal(0, Count("fuoco3(Clone)"));
		Assert.Contains("particles 200", Output);
	}

	[Fact]
	public void Shot3_StringFourSwitchesToTheFreezeExplosionAndBack() {
		Press(KeyCode.E);
		Press(KeyCode.R);
		Press(KeyCode.W);
		Assert.Equal(1, Count("explFreeze(Clone)"));
		Wait(8);
		Press(KeyCode.E);
		Press(KeyCode.R);
		Press(KeyCode.R);
		Press(KeyCode.W);
		Assert.Equal(1, Count("expl(Clone)"));
	}

	[Fact]
	public void Shot4_EachPressReachesBothLinkedShots() {
		Press(KeyCode.R);
		Press(KeyCode.Q);
		Assert.Equal(0.7f, GameObject.Find("fuocoSchiavo(Clone)").transform.localScale.x, 3);
		// W explodes all three shots, fuoco4 and both linked ones, and the linked shots are gone a
		// frame later.
		Press(KeyCode.W);
		Assert.Equal(3, Count("expl(Clone)"));
		Wait(0);
		Assert.Equal(0, Count("fuocoSchiavo(Clone)"));
	}

	[Fact]
	public void Shot4_ALinkedShotAlreadyGoneIsSkipped() {
		Press(KeyCode.R);
		// E kills one linked shot within 0.2 seconds; Q then reaches only the survivor and logs no
		// destroyed line.
		Press(KeyCode.E);
		Wait(0.2f);
		Assert.Equal(1, Count("fuocoSchiavo(Clone)"));
		Press(KeyCode.Q);
		Assert.DoesNotContain("destroyed", Output);
		Assert.Equal(0.7f, GameObject.Find("fuocoSchiavo(Clone)").transform.localScale.x, 3);
	}

	[Fact]
	public void Damage_HitsTakeLifeWithABlinkBetween_DeathRestartsTheLevel() {
		Press(KeyCode.RightArrow, 0.5f);
		Assert.Equal(2, Con.vita);
		Assert.Contains("Vita 2", Engine.labels);
		// The blink holds vita at 2 for 1.5 seconds; two and a half seconds later further hits
		// have taken it to 0.
		Wait(1.5f);
		Assert.Equal(2, Con.vita);
		Wait(2.5f);
		Assert.Equal(0, Con.vita);
		Assert.Contains("GAME OVER", Engine.labels);
		Assert.Contains("particles 500", Output);
		Assert.True(Player.transform.position.y < -900);
		Wait(3);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(3, Con.vita);
		Assert.Equal(0f, Player.transform.position.x);
	}

	[Fact]
	public void Damage_TheShieldAndTheBlinkStopHits() {
		Press(KeyCode.W);
		Wait(0);
		Con.colpito(1);
		Assert.Equal(3, Con.vita);
		Wait(4.1f);
		// The shield lapsed within 4.1 seconds; of two back-to-back hits only the first counts,
		// since it starts a blink.
		Con.colpito(1);
		Con.colpito(1);
		Assert.Equal(2, Con.vita);
	}

	[Fact]
	public void Healing_APickupHealsOnce() {
		// The 1.1-second run takes the hit met at 0.5 seconds, then the VitaSu pickup heals back
		// to 3 and is removed.
		Press(KeyCode.RightArrow, 1.1f);
		Assert.Equal(3, Con.vita);
		Assert.Contains("Vita 3", Engine.labels);
		Assert.Null(GameObject.Find("VitaSu"));
	}

	[Fact]
	public void Healing_StopsAtVitaMax() {
		Con.vita = 9;
		Move(Player, 10);
		Wait(0.1f);
		Assert.Equal(9, Con.vita);
	}

	[Fact]
	public void Freeze_StopsThePlayerAndEnemiesForTempoCongelamento() {
		GameObject enemyFreeze = ((MombaBoss2)Get<Enemyco3>("Enemyco3 momba").sparo.GetComponent("MombaBoss2")).esplosione;
		Spawn(enemyFreeze, 0, 1);
		GameObject walker = GameObject.Find("Enemyco1");
		Spawn(Shot3.esplosioneCongelamento, walker.transform.position.x, walker.transform.position.y);
		Wait(0.1f);
		float x = walker.transform.position.x;
		// Frozen from 0.1 seconds, the player cannot fire or move up to 1.1 seconds, yet both
		// freezes are over by 2.1.
		Press(KeyCode.Q);
		Press(KeyCode.RightArrow, 1);
		Assert.Equal(0, Count("fuoco1(Clone)"));
		Assert.Equal(0f, Player.transform.position.x);
		Assert.Equal("ghiaccio", Get<Renderer>("corpo").material.name);
		Assert.Equal(x, walker.transform.position.x, 3);
		Assert.Equal(0f, Get<Animation>("Enemyco1")["walk"].speed);
		Wait(1);
		Press(KeyCode.Q);
		Assert.Equal(1, Count("fuoco1(Clone)"));
		Assert.Equal("giocatore", Get<Renderer>("corpo").material.name);
		Assert.NotEqual(x, walker.transform.position.x);
	}

	[Fact]
	public void Contact_StandingOnOrTouchingAnEnemyCostsLife() {
		Move(Player, 100, 2.1f);
		Wait(0);
		Assert.Equal(2, Con.vita);
		// After 2.1 seconds the blink is over, so touching the enemy near x 198 costs a second
		// life.
		Wait(2.1f);
		Move(Player, 198);
		Press(KeyCode.RightArrow, 0.1f);
		Assert.Equal(1, Con.vita);
	}
}
