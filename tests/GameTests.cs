using UnityEngine;
using Xunit;

//A cena é estática: os testes desta classe não rodam em paralelo
public class GameTests {
	public GameTests() {
		Program.Load();
		Engine.Frame();
	}

	static Transform Find(string name) => GameObject.Find(name).transform;

	[Fact]
	public void WalksRightAndTurnsLeft() {
		Engine.Frame(KeyCode.D);
		Assert.Equal(-5.25f, Find("Player").position.x, 3);
		Assert.Equal(0, Find("Player").eulerAngles.y);
		Engine.Frame(KeyCode.A);
		float x = Find("Player").position.x;
		Engine.Frame(KeyCode.A);
		Assert.Equal(180, Find("Player").eulerAngles.y);
		Assert.Equal(x - 0.07f, Find("Player").position.x, 3);
	}
}
