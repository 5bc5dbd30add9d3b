// Stand-in for the Unity engine: only what src/ and example/ use, and the loop that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		//Tira o objeto da cena
		public static void Destroy(Object obj) {
			// Removes only a GameObject, and at once, unlike Unity, which also destroys a
			// component and removes the object after the current Update loop.
			Engine.objects.Remove(obj as GameObject);
		}

		//Copia o objeto e seus componentes nessa posição, como um novo objeto da cena
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;

		//Move nos eixos do próprio objeto: girado 180 graus em Y, a direita local é a esquerda
		public void Translate(Vector3 move) {
			position += new Vector3(move.x * (float)Math.Cos(eulerAngles.y * Math.PI / 180), move.y, move.z);
		}

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component {
		internal bool started;

		//Chama o método pelo nome depois desse tempo
		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

		IEnumerator Later(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 right => new(1, 0);
		public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
		public static Vector2 operator /(Vector2 v, float d) => new(v.x / d, v.y / d);
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new(0, 0);
		public static Vector3 up => new(0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
	}

	public struct Quaternion {
		public static Quaternion identity => new();
	}

	public static class Random {
		static System.Random random = new();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		//O máximo fica de fora
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum KeyCode { A, D, W, Space }

	public static class Input {
		internal static HashSet<KeyCode> held = new(), down = new();

		public static bool GetKey(KeyCode key) => held.Contains(key);

		//Só no frame em que a tecla desce
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Screen {
		/// <summary>
		/// Fixed, unlike Unity, where Screen.width and height give the current window size.
		/// </summary>
		public const int width = 1600, height = 900;
	}

	public class Camera : Component {
		/// <summary>
		/// Finds the camera by the object name Main Camera, unlike Unity, which takes the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();

		//Pixels na tela de uma câmera ortográfica de tamanho 5: 90 por unidade
		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 camera = transform.position;
			return new((point.x - camera.x) * 90 + Screen.width / 2, (point.y - camera.y) * 90 + Screen.height / 2, point.z - camera.z);
		}
	}

	public class Animator : Component {
		public string state;

		/// <summary>
		/// Sets the state at once and ignores the duration, unlike Unity, which blends into the new
		/// state over it.
		/// </summary>
		public void CrossFade(string stateName, float duration) => state = stateName;
	}

	public class AnimationClip : Object {
		public float length;
	}

	//Sem arte
	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Rigidbody2D : Component {
		internal Vector3 velocity, force;

		//Uma força durante um passo da física, massa 1
		public void AddForce(Vector2 force) => this.force += force;
	}

	//Uma caixa do tamanho size, centrada no objeto
	public class Collider2D : Component {
		public Vector2 size = new(1, 1);
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public static class Engine {
		const float step = 0.02f, gravity = -9.81f, margin = 0.001f;
		internal static List<GameObject> objects = new();
		static List<(float time, IEnumerator routine)> waiting = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();
		static float time;

		//Começa de uma cena vazia
		public static void Load() {
			objects.Clear();
			waiting.Clear();
			touching.Clear();
			Input.held.Clear();
			time = 0;
		}

		//Um frame com essas teclas seguradas
		public static void Frame(params KeyCode[] keys) {
			Input.down = new(keys.Except(Input.held));
			Input.held = new(keys);
			foreach (var script in All<MonoBehaviour>().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (var script in All<MonoBehaviour>())
				Call(script, "FixedUpdate");
			Physics();
			foreach (var script in All<MonoBehaviour>())
				Call(script, "Update");
			var due = waiting.FindAll(w => w.time <= time + margin);
			waiting.RemoveAll(due.Contains);
			foreach (var w in due)
				Run(w.routine);
			time += step;
		}

		internal static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

		static List<T> All<T>() => Active().SelectMany(o => o.components.OfType<T>()).ToList();

		//Chama o método do script pelo nome, privados também
		internal static void Call(MonoBehaviour script, string method, params object[] args) {
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}

		//Roda a corrotina até o próximo yield; um WaitForSeconds a retoma esse tanto de segundos depois
		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
		}

		static void Physics() {
			var colliders = All<Collider2D>();
			foreach (var body in All<Rigidbody2D>()) {
				var box = body.GetComponent<Collider2D>();
				var transform = body.transform;
				float bottom = transform.position.y - box.size.y / 2;
				body.velocity += (new Vector3(0, gravity) + body.force) * step;
				body.force = Vector3.zero;
				transform.position += body.velocity * step;
				//Um corpo que cai para em cima de um colisor sólido
				foreach (var solid in colliders)
					if (solid != box && !solid.isTrigger && Touches(box, solid) && bottom >= Top(solid) - margin) {
						transform.position = new(transform.position.x, Top(solid) + box.size.y / 2, transform.position.z);
						body.velocity.y = 0;
					}
			}
			//Quando dois colisores se tocam pela primeira vez, os scripts dos dois objetos ficam sabendo
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!Touches(a, b))
						touching.Remove((a, b));
					else if (touching.Add((a, b))) {
						Enter(a, b);
						Enter(b, a);
					}
				}
		}

		static void Enter(Collider2D self, Collider2D other) {
			foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (self.isTrigger || other.isTrigger)
					Call(script, "OnTriggerEnter2D", other);
				else
					Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
		}

		static float Top(Collider2D box) => box.transform.position.y + box.size.y / 2;

		static bool Touches(Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) <= (a.size.x + b.size.x) / 2 + margin && Math.Abs(p.y - q.y) <= (a.size.y + b.size.y) / 2 + margin;
		}
	}
}
