// Does the engine's part: lays out the level, as a scene would, and plays it one input line at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	static GameObject[] hearts;

	public static void Load() {
		// Engine.Load empties the object list, so the objects made below are the whole scene, and
		// Load can run again for a fresh level.
		Engine.Load();
		// Camera.main finds the camera by this exact name, and Main's output line reads it through
		// that.
		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraControl>();

		// The player's bottom edge, -2.68 - 0.5 = -3.18, is the floor's top, -3.68 + 0.5, so the
		// player starts resting on it.
		var player = Box("Player", Tags.Player, -5.32f, -2.68f, 1, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerMoviment>();
		// With 0.02 s frames, this 0.5 s clip lasts 25 frames.
		player.AddComponent<PlayerAttack>().animAttack = new AnimationClip { length = 0.5f };
		player.AddComponent<CoinsManager>();

		Box("Floor", Tags.Floor, 0, -3.68f, 16, 1);
		Box("Coin", Tags.Coin, -3, -2.68f, 0.5f, 0.5f, true);
		// Untagged, so only its name finds it; Main prints 1 for it while it is still in the
		// scene.
		Box("Coracao", "Untagged", -1.5f, -2.68f, 0.5f, 0.5f, true);
		Box("Limit", Tags.Limit, 1.5f, -2.68f, 0.2f, 2, true);
		Box("Goblin", Tags.Monster, 3, -2.68f, 1, 1).AddComponent<MonsterMove>().speed = 0.01f;
		Box("Limit", Tags.Limit, 4.5f, -2.68f, 0.2f, 2, true);
		// The floor spans x -8 to 8 and this pit spans 8 to 20 far below, so walking off the
		// floor's right edge falls onto it.
		Box("Pit", "GameOver", 14, -8, 12, 1);

		Box("Platform", Tags.Platform, 2, 2, 2, 0.2f).AddComponent<SpriteRenderer>();
		// Its bottom, 2.3, is 0.2 above the platform's top, 2.1, so its Rigidbody2D drops it onto
		// the platform in the first frames.
		var monster = Box("Monster", Tags.Monster, 2, 2.5f, 0.4f, 0.4f);
		monster.AddComponent<SpriteRenderer>();
		monster.AddComponent<Rigidbody2D>();
		monster.AddComponent<MonsterMoviment>();

		hearts = new[] { new GameObject("Heart"), new GameObject("Heart"), new GameObject("Heart") };
		new GameObject("GameManager").AddComponent<GameManager>().lifesUI = hearts;
		var lifeManager = new GameObject("LifeManager").AddComponent<LifeManager>();
		// lifes is a non-public instance field, so reflection sets it; both managers then share
		// the same three heart objects that Main counts.
		typeof(LifeManager).GetField("lifes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lifeManager, hearts);

		var parallax = new GameObject("Parallax").AddComponent<Parallax>();
		parallax.clouds = new[] { Prefab(), Prefab() };
		parallax.cloudPosition = new GameObject("Cloud Position").transform;
		parallax.cloudPosition.position = new Vector3(10, 0);
	}

	static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger = false) {
		var box = new GameObject(name) { tag = tag };
		box.transform.position = new Vector3(x, y);
		// The GameObject constructor already added the Transform; a collider left non-trigger is
		// solid, so falling bodies stop on it.
		var collider = box.AddComponent<Collider2D>();
		collider.size = new Vector2(width, height);
		collider.isTrigger = trigger;
		return box;
	}

	//Uma nuvem fora da cena, para ser copiada
	static GameObject Prefab() {
		var cloud = new GameObject("Cloud") { tag = "Cloud" };
		cloud.AddComponent<Cloud>();
		// Destroy takes it out of the engine's list, so it gets no frame calls and no Find sees
		// it, yet its components stay there to be copied.
		UnityEngine.Object.Destroy(cloud);
		return cloud;
	}

	//Cada linha: as teclas seguradas e, se tiver um número, quantos frames
	public static void Main() {
		Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Only words matching a KeyCode name exactly, case included, become held keys; all
			// other words are dropped here.
			var keys = words.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>).ToArray();
			// The first all-digit word is the frame count: "D 30" holds D for 30 frames, a line
			// without one plays one frame, and "0" plays none but still prints.
			var number = words.FirstOrDefault(w => w.All(char.IsDigit));
			for (int frame = number == null ? 1 : int.Parse(number); frame > 0; frame--)
				Engine.Frame(keys);
			var player = GameObject.Find(Tags.Player);
			var monsters = GameObject.FindGameObjectsWithTag(Tags.Monster).Select(m => m.transform.position.x.ToString("0.00"));
			// clouds counts only active copies, since the two prefabs were removed from the scene.
			Console.WriteLine($"player {player.transform.position.x:0.00} {player.transform.position.y:0.00} facing {player.transform.eulerAngles.y} {player.GetComponent<Animator>().state}"
				+ $", camera {Camera.main.transform.position.x:0.00}, coins {GameObject.FindGameObjectsWithTag(Tags.Coin).Length}"
				+ $", hearts {(GameObject.Find("Coracao") == null ? 0 : 1)}, monsters {string.Join(" ", monsters)}"
				+ $", hearts shown {hearts.Count(h => h.activeSelf)}, clouds {GameObject.FindGameObjectsWithTag("Cloud").Length}");
		}
	}
}
