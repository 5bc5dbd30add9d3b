/*
 * Plays the level built by Program through Engine frames and checks walking, jumping, the pit,
 * pickups, the camera, attacks, monster patrols and clouds by reading positions and active objects
 * after set frame counts. The constructor reloads the scene before each test and plays one empty
 * frame, so each script's Start has run before a test acts. Play repeats frames with the same keys
 * held, and at 0.02 s a frame, frame counts map to seconds.
 */
using System;
using UnityEngine;
using Xunit;

//A cena é estática: os testes desta classe não rodam em paralelo
public class GameTests {
	public GameTests() {
		Program.Load();
		Engine.Frame();
	}

	static void Play(int frames, params KeyCode[] keys) {
		for (; frames > 0; frames--)
			Engine.Frame(keys);
	}

	static Transform Find(string name) => GameObject.Find(name).transform;

	static GameObject[] Hearts => GameObject.Find("GameManager").GetComponent<GameManager>().lifesUI;

	[Fact]
	public void WalksRightAndTurnsLeft() {
		Engine.Frame(KeyCode.D);
		// One D frame moves the player 0.07: -5.32 + 0.07 = -5.25.
		Assert.Equal(-5.25f, Find("Player").position.x, 3);
		Assert.Equal(0, Find("Player").eulerAngles.y);
		Engine.Frame(KeyCode.A);
		float x = Find("Player").position.x;
		Engine.Frame(KeyCode.A);
		Assert.Equal(180, Find("Player").eulerAngles.y);
		// Translate scales x by the cosine of the y angle, so facing 180 the same step goes 0.07
		// left.
		Assert.Equal(x - 0.07f, Find("Player").position.x, 3);
	}

	[Fact]
	public void JumpsOnlyFromTheFloor() {
		Play(2, KeyCode.W);
		Assert.True(Find("Player").position.y > -2.6f);
		// Ten frames without W make the next W a fresh key-down; the 75 after it bring the player
		// back to rest on the floor.
		Play(10);
		Engine.Frame(KeyCode.W);
		Play(75);
		Assert.Equal(-2.68f, Find("Player").position.y, 2);
		Play(2, KeyCode.W);
		Assert.True(Find("Player").position.y > -2.6f);
	}

	[Fact]
	public void PitSendsPlayerAndCameraBack() {
		// At 0.07 a frame, 205 frames would carry the player past the floor's right edge at x 8
		// and over the pit spanning x 8 to 20.
		Play(205, KeyCode.D);
		Play(60);
		Assert.Equal(-5.32f, Find("Player").position.x, 2);
		Assert.Equal(-2.68f, Find("Player").position.y, 2);
		Assert.Equal(new Vector3(0, 0, -10), Find("Main Camera").position);
	}

	[Fact]
	public void HeartPickupShowsTheThirdHeart() {
		GameObject.Find("LifeManager").SetActive(false);
		Hearts[2].SetActive(false);
		Play(60, KeyCode.D);
		Assert.Null(GameObject.Find("Coracao"));
		Assert.True(Hearts[2].activeSelf);
	}

	[Fact]
	public void CoinIsCollected() {
		Play(40, KeyCode.D);
		Assert.Empty(GameObject.FindGameObjectsWithTag(Tags.Coin));
	}

	[Fact]
	public void HiddenHeartIsShownAgain() {
		Hearts[0].SetActive(false);
		Engine.Frame();
		Assert.True(Hearts[0].activeSelf);
	}

	[Fact]
	public void CameraFollowsPastTheBand() {
		Play(100, KeyCode.D);
		Assert.Equal(0, Find("Main Camera").position.x);
		Play(60, KeyCode.D);
		float x = Find("Main Camera").position.x;
		Engine.Frame(KeyCode.D);
		Assert.Equal(x + 0.07f, Find("Main Camera").position.x, 3);
	}

	[Fact]
	public void AttackRemovesNearMonsterOnly() {
		Play(85, KeyCode.D);
		Engine.Frame(KeyCode.Space);
		var animator = GameObject.Find("Player").GetComponent<Animator>();
		Assert.Equal("Attack", animator.state);
		Assert.Null(GameObject.Find("Goblin"));
		Assert.NotNull(GameObject.Find("Monster"));
		// 26 frames outlast the 0.5 s clip, which is 25 frames of 0.02 s; the 20 below do not.
		Play(26);
		Assert.Equal("Idle", animator.state);
		//Um novo ataque dura o clipe todo
		Engine.Frame(KeyCode.Space);
		Play(20);
		Assert.Equal("Attack", animator.state);
	}

	[Fact]
	public void GoblinTurnsAtLimit() {
		float x = Find("Goblin").position.x;
		Engine.Frame();
		Assert.Equal(x - 0.01f, Find("Goblin").position.x, 3);
		// The goblin's left edge, 2.5, is 0.9 from the left Limit's right edge, 1.6, so at 0.01 a
		// frame it reaches it within these frames.
		Play(100);
		x = Find("Goblin").position.x;
		Engine.Frame();
		Assert.Equal(x + 0.01f, Find("Goblin").position.x, 3);
	}

	[Fact]
	public void MonsterPatrolsItsPlatform() {
		Play(30);
		float min = 2, max = 2;
		for (int frame = 0; frame < 100; frame++) {
			Engine.Frame();
			Assert.True(Vector2.Distance(Find("Monster").position, Find("Platform").position) < 0.41f);
			min = Math.Min(min, Find("Monster").position.x);
			max = Math.Max(max, Find("Monster").position.x);
		}
		Assert.True(min < 1.8f && max > 2.2f);
		//Longe do centro, volta para ele
		Find("Monster").position = new Vector3(2.5f, 2.3f);
		Play(30);
		Assert.True(Find("Monster").position.x < 2.3f);
	}

	[Fact]
	public void CloudAppearsAndDrifts() {
		Play(100);
		var cloud = Find("Cloud");
		Assert.Equal(10, cloud.position.x);
		Assert.InRange(cloud.position.y, 0.5f, 4);
		Engine.Frame();
		Assert.InRange(10 - cloud.position.x, 0.01f, 0.03f);
	}
}
