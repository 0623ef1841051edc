using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	[Fact]
	public void PurplzFollowsThePointerTurnedTowardItAndStopsAtTheEdgeOfItsBox()
	{
		Scene.Arena();
		Transform purplz = GameObject.Find("purplz").transform;
		Scene.Run("down 640 1136", "step 10");
		Assert.True(purplz.position.x > 0 && purplz.position.y > 0);
		Assert.NotEqual(Quaternion.identity, purplz.localRotation);
		Scene.Run("step 300");
		Assert.Equal(new Vector3(7.7f, 13), purplz.position);
		Assert.Equal(5, Scene.Get<PurplzScript>("purplz").purplz.sortingOrder);
	}

	[Fact]
	public void PurplzTurnsToAnyPointerMoveButRetargetsOnlyPastOneUnit()
	{
		Scene.Arena();
		Transform purplz = GameObject.Find("purplz").transform;
		Scene.Run("down 320 568", "step 1");
		Input.mousePosition = new Vector3(330, 568);
		Scene.Run("step 1");
		Assert.Equal(Vector3.zero, purplz.position);
		Assert.NotEqual(Quaternion.identity, purplz.localRotation);
		Input.mousePosition = new Vector3(400, 568);
		Scene.Run("step 1");
		Assert.True(purplz.position.x > 0);
	}

	[Fact]
	public void PausableFreezesPurplzForOneSecondWithItsSound()
	{
		Scene.Arena();
		PurplzScript purplz = Scene.Get<PurplzScript>("purplz");
		Scene.Run("send purplz OnTriggerEnter2D pausable");
		Assert.True(purplz.paused);
		Assert.Contains(Sounds.PAUSABLE, Scene.Playing());
		Scene.Run("down 640 1136", "step 49");
		Assert.True(purplz.paused);
		Assert.Equal(Vector3.zero, purplz.transform.position);
		Scene.Run("step 2");
		Assert.False(purplz.paused);
	}

	[Fact]
	public void SlowableSlowsPurplzForThreeSecondsAndDropsPaperEveryHalfSecond()
	{
		Scene.Arena();
		Scene.Run("send purplz OnTriggerEnter2D slowable", "step 26");
		Assert.True(GameObject.Find("circles"));
		Assert.Single(Engine.Roots, o => o.name == "paper");
		Scene.Run("step 130");
		Assert.Equal(5, Engine.Roots.Count(o => o.name == "paper"));
		Assert.False(GameObject.Find("circles"));
		Scene.Run("send paper destroy");
		Assert.Equal(4, Engine.Roots.Count(o => o.name == "paper"));
	}

	[Fact]
	public void ListenersHearTriggersAndCollisionsAndAnEnemyMakesPurplzLose()
	{
		Scene.Arena();
		PurplzScript purplz = Scene.Get<PurplzScript>("purplz");
		List<string> heard = new List<string>();
		purplz.Trigger = go => heard.Add("enter " + go.name);
		purplz.ExitTrigger = go => heard.Add("exit " + go.name);
		purplz.Collide = go => heard.Add("collide " + go.name + " " + purplz.isLosing);
		Scene.Run("send purplz OnTriggerEnter2D star", "send purplz OnTriggerExit2D star", "send purplz OnCollisionEnter2D star");
		Assert.False(purplz.isLosing);
		Scene.Run("send purplz OnCollisionEnter2D enemy1", "down 640 1136", "step 5");
		Assert.True(purplz.isLosing);
		Assert.Equal(Vector3.zero, purplz.transform.position);
		Assert.Equal(new[] { "enter star", "exit star", "collide enemy1 False" }, heard);
	}

	[Fact]
	public void EachEnemyTakesTheNextThreeNumberSpritesAndTheNextMass()
	{
		Scene.Arena();
		PlayerScript first = Scene.Get<PlayerScript>("enemy1"), second = Scene.Get<PlayerScript>("enemy2");
		int number = int.Parse(first.num1.sprite.name.Substring(3));
		Assert.Equal(new[] { "num" + number, "num" + (number + 1), "num" + (number + 2) }, new[] { first.num1, first.num2, first.num3 }.Select(n => n.sprite.name));
		Assert.Equal("num" + (number + 3) % 15, second.num1.sprite.name);
		float mass = first.GetComponent<Rigidbody2D>().mass;
		Assert.Equal(mass == 25 ? 5 : mass + 2, second.GetComponent<Rigidbody2D>().mass);
	}

	[Fact]
	public void AnEnemyChasesPurplzWarnsAndChargesTenUnitsPastItTwoSecondsLaterThenCoolsDown()
	{
		Scene.Arena();
		PlayerScript enemy = Scene.Get<PlayerScript>("enemy1");
		Scene.Run("send enemy1 OnTriggerEnter2D purplz", "step 1", "send enemy1 OnTriggerStay2D purplz");
		Assert.True(enemy.expression.gameObject.activeSelf);
		Assert.Contains(Sounds.MAD, Scene.Playing());
		Scene.Get<PurplzScript>("purplz").enabled = false;
		GameObject.Find("purplz").transform.position = new Vector3(-8, -10);
		int steps = 0;
		for (; enemy.moveDuration != 8 && steps < 120; steps++) {
			Scene.Run("step 1");
		}
		Assert.InRange(steps, 99, 101);
		Assert.Equal(10, Vector3.Distance(enemy.transform.position, enemy.targetPosition), 3);
		Assert.Contains(Sounds.PLAYER_RUN, Scene.Playing());
		Assert.False(enemy.canRush);
		Scene.Run("send enemy1 OnTriggerExit2D purplz", "step 98");
		Assert.False(enemy.canRush);
		Scene.Run("step 3");
		Assert.True(enemy.canRush);
	}

	[Fact]
	public void PopShrinksTheEnemyAndTurnsItsCollidersOffAndUnpopRestoresThem()
	{
		Scene.Arena();
		PlayerScript enemy = Scene.Get<PlayerScript>("enemy1");
		Scene.Run("send enemy1 pop", "step 20");
		Assert.Equal(Vector3.zero, enemy.transform.localScale);
		Assert.All(enemy.GetComponents<Collider2D>(), c => Assert.False(c.enabled));
		Assert.False(enemy.canRush);
		Scene.Run("send enemy1 unpop");
		Assert.Equal(new Vector3(1, 1, 0), enemy.transform.localScale);
		Assert.All(enemy.GetComponents<Collider2D>(), c => Assert.True(c.enabled));
		Assert.False(enemy.popped);
	}

	[Fact]
	public void TheStarFillsItsGaugeActivatesEndsAndIsDestroyed()
	{
		Scene.Arena();
		StarScript star = Scene.Get<StarScript>("star");
		Scene.Run("send star updateJauge 0.5");
		Assert.Equal(new Vector3(0.5f, 1, 1), star.jauge.localScale);
		Scene.Run("send star active");
		Assert.True(star.jauge.gameObject.activeSelf && star.transform.Find("jaugeContour").gameObject.activeSelf);
		Assert.False(star.transform.Find("arrows").gameObject.activeSelf);
		Assert.Equal(2.5f, star.GetComponent<CircleCollider2D>().radius);
		Assert.Equal(new Color(1, 1, 1, 1), star.star.color);
		Scene.Run("send star anim");
		Assert.False(star.jauge.gameObject.activeSelf);
		Assert.True(star.GetComponent<Animator>().GetBool("isEnding"));
		Scene.Run("send star destroy");
		Assert.False(GameObject.Find("star"));
	}

	[Fact]
	public void TheRatingTextShowsItsStatesSpriteAndSoundAndRestartsItsTweens()
	{
		Scene.Arena();
		TxtStarScript text = Scene.Get<TxtStarScript>("txtStar");
		string[] sounds = { Sounds.GOOD, Sounds.BAD, Sounds.PERFECT, Sounds.MISS };
		string[] states = { "good", "bad", "perfect", "miss" };
		for (int i = 0; i < 4; i++) {
			Scene.Run("send txtStar changeState " + states[i], "send txtStar playAnim");
			Assert.Equal(states[i], text.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Contains(sounds[i], Scene.Playing());
		}
		Scene.Run("step 60", "send txtStar changeState other", "send txtStar playAnim");
		Assert.Equal("miss", text.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Empty(Scene.Playing());
		Assert.All(text.GetComponents<UITweener>(), t => Assert.True(t.enabled && t.tweenFactor == 0));
	}

	[Fact]
	public void ThePointTextDestroysItselfAfterOneSecond()
	{
		Scene.Arena();
		Scene.Run("step 48");
		Assert.True(GameObject.Find("txtPoint"));
		Scene.Run("step 2");
		Assert.False(GameObject.Find("txtPoint"));
	}

	[Fact]
	public void TheCameraFollowsItsTargetWithinItsLimits()
	{
		Scene.Arena();
		Scene.Get<PurplzScript>("purplz").enabled = false;
		Transform camera = GameObject.Find("camera").transform;
		GameObject.Find("purplz").transform.position = new Vector3(1, -1);
		Scene.Run("step 300");
		Assert.Equal(new Vector3(1, -1, -10), camera.position);
		GameObject.Find("purplz").transform.position = new Vector3(-7, -12);
		Scene.Run("step 300");
		Assert.Equal(new Vector3(-2, -4, -10), camera.position);
	}

	[Fact]
	public void SoundsAreCachedByPathAndAMissingOneCachesNull()
	{
		Scene.Arena();
		AudioEngine audio = AudioEngine.Instance;
		Assert.False(audio.music.playOnAwake);
		audio.PlaySound(Sounds.GOOD);
		audio.PlaySound(Sounds.GOOD, false, 1, GameObject.Find("star").transform);
		Assert.Same(audio.fxChannel[0].clip, audio.fxChannel[1].clip);
		Assert.Equal(AudioRolloffMode.Linear, audio.fxChannel[1].rolloffMode);
		Assert.Equal(new Vector3(0, 6), audio.fxChannel[1].transform.position);
		audio.PlaySound("Sounds/none");
		Assert.True(audio.sounds.ContainsKey("Sounds/none"));
		Assert.Null(audio.sounds["Sounds/none"]);
		Scene.Run("step 1");
		Assert.Equal(2, audio.fxChannel.Count);
	}

	[Fact]
	public void MuteAppliesToPresentAndLaterEffectsAndMusicIsNotRestarted()
	{
		Scene.Arena();
		AudioEngine audio = AudioEngine.Instance;
		audio.PlaySound(Sounds.GOOD);
		audio.MuteSound = true;
		audio.PlaySound(Sounds.BAD);
		Assert.All(audio.fxChannel, s => Assert.True(s.mute));
		audio.Play(Sounds.AMBIANT, true, "music");
		Scene.Run("step 10");
		audio.PlayMusic(Sounds.AMBIANT);
		Assert.False(audio.music.mute);
		Assert.Equal(0.2f, audio.music.time, 3);
	}

	[Fact]
	public void StoppedAndFinishedEffectsLeaveThePlayingList()
	{
		Scene.Arena();
		AudioEngine audio = AudioEngine.Instance;
		audio.PlaySound(Sounds.GOOD);
		audio.PlaySound(Sounds.BAD, true);
		audio.StopSound(Sounds.GOOD);
		Assert.False(audio.GetSound(Sounds.MISS));
		Scene.Run("step 1");
		Assert.Equal(new[] { Sounds.BAD }, Scene.Playing());
		audio.stopAllSounds();
		Assert.Empty(audio.fxChannel);
		audio.PlaySound(Sounds.PAPER);
		Scene.Run("step 24");
		Assert.True(audio.GetSound(Sounds.PAPER));
		Scene.Run("step 2");
		Assert.False(audio.GetSound(Sounds.PAPER));
		Assert.False(GameObject.Find(Sounds.PAPER));
	}
}
