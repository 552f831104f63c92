// Plain stand-in for the game engine's API (UnityEngine), not the engine: only the types and members that
// the game's scripts, the iTween and AutoFade replacements and the example host call. Nothing is drawn and
// the physics is plain boxes; the example host builds the levels and drives the frames through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	public static Vector3 operator *(float f, Vector3 a) { return a * f; }
	public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
	// Approximate, as in the engine.
	public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	static Quaternion Axis(Vector3 axis, float degrees) {
		float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
	}
	// Z first, then X, then Y, as in the engine.
	public static Quaternion Euler(float x, float y, float z) {
		return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z);
	}
	public static Quaternion Euler(Vector3 angles) { return Euler(angles.x, angles.y, angles.z); }

	public Vector3 eulerAngles { get {
		Func<double, float> deg = r => (float)((r * 180 / Math.PI + 360) % 360);
		return new Vector3(deg(Math.Asin(Math.Max(-1, Math.Min(1, -2 * (y * z - w * x))))),
			deg(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			deg(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
	} }

	public static Quaternion LookRotation(Vector3 forward) {
		if (forward.magnitude < 1e-5f) return identity;
		return Euler((float)(-Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * Mathf.Rad2Deg),
			(float)(Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg), 0);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		float wa = 1 - t, wb = t;
		if (dot < 0.9995f) {
			double angle = Math.Acos(dot), s = Math.Sin(angle);
			wa = (float)(Math.Sin((1 - t) * angle) / s);
			wb = (float)(Math.Sin(t * angle) / s);
		}
		Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
}

public static class Mathf {
	public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
	public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	public static float Abs(float f) { return Math.Abs(f); }
	public static int RoundToInt(float f) { return (int)Math.Round(f); }
	public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
}

public static class Random {
	static System.Random gerador = new System.Random();
	// The upper bound is excluded.
	public static int Range(int min, int max) { return max > min ? gerador.Next(min, max) : min; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white { get { return new Color(1, 1, 1); } }
	public static Color black { get { return new Color(0, 0, 0); } }
	public static Color Lerp(Color c, Color d, float t) {
		t = Mathf.Clamp01(t);
		return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
	}
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Bounds {
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public bool Intersects(Bounds o) {
		return Math.Abs(center.x - o.center.x) * 2 < size.x + o.size.x && Math.Abs(center.y - o.center.y) * 2 < size.y + o.size.y
			&& Math.Abs(center.z - o.center.z) * 2 < size.z + o.size.z;
	}
}

public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, LeftAlt, Alpha1, Alpha2, Alpha3 }
public enum WrapMode { Default, Once, Loop }
public enum PlayMode { StopSameLayer, StopAll }
public enum EventType { Repaint, KeyDown }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public class Object {
	string nome;
	public virtual string name { get { return nome; } set { nome = value; } }
	// Takes effect at the end of the frame.
	public static void Destroy(Object obj) { Engine.destruidos.Add(obj); }

	/// <summary>
	/// Only the object's own components are copied, each shallowly with MemberwiseClone, so fields
	/// pointing to other objects are shared with the model. Unity also copies the child objects.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject modelo = original as GameObject ?? ((Component)original).gameObject;
		GameObject copia = new GameObject(modelo.name + "(Clone)") { tag = modelo.tag };
		copia.transform.position = position;
		copia.transform.rotation = rotation;
		copia.transform.localScale = modelo.transform.localScale;
		foreach (Component c in modelo.componentes.Where(c => !(c is Transform))) {
			Component nova = (Component)c.MemberwiseClone();
			nova.gameObject = copia;
			nova.iniciado = false;
			copia.componentes.Add(nova);
		}
		return original is GameObject ? (Object)copia : copia.GetComponent(original.GetType().Name);
	}
	public override string ToString() { return name; }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal List<Component> componentes = new List<Component>();
	bool ativo = true;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return ativo; } }
	/// <summary>
	/// activeSelf alone decides what Find, frames and physics see, so a child of an inactive object
	/// still runs. In Unity, deactivating an object also deactivates its children.
	/// </summary>
	public void SetActive(bool value) { ativo = value; }

	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		componentes.Add(c);
		return c;
	}
	public T GetComponent<T>() where T : class { return componentes.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T>() where T : class { return componentes.OfType<T>().ToArray(); }
	public Component GetComponent(string type) { return componentes.FirstOrDefault(c => c.GetType().Name == type); }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }

	// Calls the method, public or private, on each component that has it.
	public void SendMessage(string methodName, object value = null) {
		// When no component has the method, nothing happens here, whereas Unity by default logs an
		// error for a message without a receiver.
		foreach (Component c in componentes.ToArray()) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public static GameObject Find(string name) { return Engine.Ativos().FirstOrDefault(g => g.name == name); }
	public static GameObject FindWithTag(string tag) { return Engine.Ativos().FirstOrDefault(g => g.tag == tag); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Ativos().Where(g => g.tag == tag).ToArray(); }
}

public class Component : Object {
	public GameObject gameObject;
	internal bool iniciado;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Animation animation { get { return gameObject.animation; } }
	public AudioSource audio { get { return gameObject.audio; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public Collider collider { get { return gameObject.collider; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
}

public class MonoBehaviour : Component {
	public static void print(object message) { Debug.Log(message); }
}

public class Transform : Component {
	Vector3 posicao;
	Transform pai;
	readonly List<Transform> filhos = new List<Transform>();
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	// Children move with their parent (no rotation or scale is passed on).
	public Vector3 position {
		get { return posicao; }
		set { Vector3 d = value - posicao; posicao = value; foreach (Transform f in filhos) f.position += d; }
	}
	public Transform parent {
		get { return pai; }
		set { if (pai != null) pai.filhos.Remove(this); pai = value; if (value != null) value.filhos.Add(this); }
	}
	public Transform Find(string name) { return filhos.FirstOrDefault(f => f.name == name); }
	public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	public Vector3 TransformPoint(Vector3 point) {
		return posicao + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
	}
	public void Translate(Vector3 translation) { position += rotation * translation; }
	public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
}

// An axis-aligned box of the given size around its object.
public class Collider : Component {
	public bool enabled = true, isTrigger;
	public Vector3 size = Vector3.one;
	public Bounds bounds { get { return new Bounds(transform.position, size); } }
	public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
}

public class ControllerColliderHit {
	public Collider collider;
	public Vector3 moveDirection;
	public GameObject gameObject { get { return collider.gameObject; } }
}

// The ground is the plane y = 0; a move that would end inside a solid collider keeps its old x and z.
public class CharacterController : Collider {
	public bool isGrounded;
	public void Move(Vector3 motion) {
		Vector3 destino = transform.position + motion;
		Bounds caixa = new Bounds(destino, size);
		Collider batida = Engine.Colliders().FirstOrDefault(c => c != this && !c.isTrigger && caixa.Intersects(c.bounds));
		if (batida != null) { destino.x = transform.position.x; destino.z = transform.position.z; }
		isGrounded = destino.y <= 0;
		if (isGrounded) destino.y = 0;
		transform.position = destino;
		if (batida != null)
			SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = batida, moveDirection = motion.normalized });
	}
}

public class Rigidbody : Component {
	public bool isKinematic;
	public Vector3 velocity;
}

public class AnimationState {
	public string name;
	public float speed = 1, time, length = 1;
	public int layer;
	public WrapMode wrapMode;
	internal List<KeyValuePair<float, string>> eventos = new List<KeyValuePair<float, string>>();
	// A clip event: the method is sent to the object when the playing clip passes the time.
	public void AddEvent(string functionName, float time) { eventos.Add(new KeyValuePair<float, string>(time, functionName)); }
}

public class Animation : Component {
	readonly Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
	public WrapMode wrapMode;
	public AnimationState playing { get; private set; }

	public AnimationState this[string name] { get {
		// A name with no clip creates a state one second long here, whereas Unity's indexer gives
		// null for a clip the object lacks.
		if (!estados.ContainsKey(name)) estados[name] = new AnimationState { name = name };
		return estados[name];
	} }
	// A clip already playing goes on; another one starts from its beginning.
	public void Play(string name) {
		if (!IsPlaying(name)) { playing = this[name]; playing.time = 0; }
	}
	/// <summary>
	/// The fade length and play mode are ignored: the clip just starts as with Play.
	/// </summary>
	public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
	public void Rewind(string name) { this[name].time = 0; }
	public bool IsPlaying(string name) { return playing != null && playing.name == name; }

	internal void Avanca() {
		AnimationState s = playing;
		if (s == null) return;
		float antes = s.time;
		s.time += Time.deltaTime * s.speed;
		foreach (var e in s.eventos.ToList())
			if (Math.Min(antes, s.time) < e.Key && e.Key <= Math.Max(antes, s.time)) SendMessage(e.Value);
		if ((s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode) == WrapMode.Loop)
			s.time = (s.time % s.length + s.length) % s.length;
		else if (s.time >= s.length || s.time < 0) {
			s.time = Mathf.Clamp01(s.time / s.length) * s.length;
			if (playing == s) playing = null;
		}
	}
}

public class AudioClip : Object {
	public AudioClip(string name) { this.name = name; }
}

public class AudioSource : Component {
	public AudioClip clip;
	/// <summary>
	/// Nothing is heard: each play only prints the clip's name.
	/// </summary>
	public void Play() { Console.WriteLine("sound " + clip.name); }
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Console.WriteLine("sound " + clip.name + " at " + position); }
}

public class Camera : Component {
	public float fieldOfView = 60;
	public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
	public static Camera mainCamera { get { return main; } }
}

public class Material { public Color color = Color.white; }
public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();
}
public class GUIText : Component { public string text = ""; }
public class TextMesh : Component { public string text = ""; }

public class Event {
	public EventType type;
	public bool isKey;
	public KeyCode keyCode;
	public static Event current;
}

public static class GUI {
	// Nothing is drawn: the texts of this frame's boxes and buttons are kept.
	public static List<string> drawn = new List<string>();
	public static void Box(Rect position, string text) { drawn.Add(text); }
	public static bool Button(Rect position, string text) { drawn.Add(text); return Engine.clickedButton == text; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class Gizmos {
	public static void DrawIcon(Vector3 center, string name, bool allowScaling) { Console.WriteLine("icon " + name + " at " + center); }
}

public static class Screen {
	/// <summary>
	/// A fixed 800 by 600, not the real window size as in Unity.
	/// </summary>
	public static int width { get { return 800; } }
	public static int height { get { return 600; } }
}

public static class Application {
	public static void LoadLevel(string name) { Engine.proximaFase = name; }
	public static void Quit() { Engine.quit = true; Console.WriteLine("quit"); }
	public static void OpenURL(string url) { Console.WriteLine("url " + url); }
}

public static class Time {
	public const float step = 0.02f;
	public static float timeScale = 1, time;
	/// <summary>
	/// Every frame lasts a fixed 0.02 seconds of game time times timeScale, whereas Unity uses the
	/// real time of the last frame.
	/// </summary>
	public static float deltaTime { get { return step * timeScale; } }
}

public static class Input {
	internal static HashSet<string> seguradas = new HashSet<string>(), apertadas = new HashSet<string>();
	internal static readonly Dictionary<KeyCode, string> nomes = new Dictionary<KeyCode, string> {
		{ KeyCode.UpArrow, "up" }, { KeyCode.DownArrow, "down" }, { KeyCode.LeftArrow, "left" }, { KeyCode.RightArrow, "right" },
		{ KeyCode.LeftAlt, "left alt" }, { KeyCode.Alpha1, "1" }, { KeyCode.Alpha2, "2" }, { KeyCode.Alpha3, "3" } };
	public static bool GetKey(string name) { return seguradas.Contains(name); }
	public static bool GetKey(KeyCode key) { return GetKey(nomes[key]); }
	public static bool GetKeyDown(string name) { return apertadas.Contains(name); }
	public static float GetAxis(string axisName) {
		// The axis jumps straight to -1, 0 or 1 with no smoothing, and any name but Horizontal
		// reads up and down. Unity smooths its axes and throws for an axis that is not set up.
		return axisName == "Horizontal" ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0) : (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0);
	}
}

// What the engine does around the scripts, driven by the host: the loaded level, its frames, keys and clicks.
public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
	public static string level, clickedButton;
	public static GameObject hovered;
	public static bool quit;
	internal static string proximaFase;
	internal static List<Object> destruidos = new List<Object>();
	static List<Tuple<Collider, Collider>> tocando = new List<Tuple<Collider, Collider>>();

	public static IEnumerable<GameObject> Ativos() { return objects.Where(g => g.activeSelf).ToList(); }
	internal static IEnumerable<Collider> Colliders() { return Ativos().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled); }
	static List<Component> Iniciados() { return Ativos().SelectMany(g => g.componentes).Where(c => c.iniciado).ToList(); }
	static void Chama(IEnumerable<Component> componentes, string metodo) {
		foreach (Component c in componentes) {
			MethodInfo m = c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(c, null);
		}
	}

	public static void Load(string name) {
		objects.Clear();
		tocando.Clear();
		hovered = null;
		level = name;
		levels[name]();
		Console.WriteLine("level " + name);
	}

	// Runs one frame with these keys held; the ones not held in the last frame count as pressed now.
	public static void Frame(params string[] keys) {
		Input.apertadas = new HashSet<string>(keys.Where(k => !Input.seguradas.Contains(k)));
		Input.seguradas = new HashSet<string>(keys);
		List<Component> novos = Ativos().SelectMany(g => g.componentes).Where(c => !c.iniciado).ToList();
		novos.ForEach(c => c.iniciado = true);
		// Awake and Start both run in the first frame after a component is added, just before the
		// Update pass. Unity calls Awake as soon as the component or object is created.
		Chama(novos, "Awake");
		Chama(novos, "Start");
		Chama(Iniciados(), "Update");
		if (hovered != null && hovered.activeSelf) hovered.SendMessage("OnMouseOver");
		foreach (Animation a in Iniciados().OfType<Animation>()) a.Avanca();
		Chama(Iniciados(), "LateUpdate");
		// Physics and trigger messages come after LateUpdate here, whereas Unity runs them before
		// Update.
		Fisica();
		string tecla = Input.apertadas.FirstOrDefault();
		KeyCode codigo = Input.nomes.FirstOrDefault(n => n.Value == tecla).Key;
		Event.current = new Event { type = tecla != null ? EventType.KeyDown : EventType.Repaint, isKey = tecla != null, keyCode = codigo };
		GUI.drawn.Clear();
		Chama(Iniciados(), "OnGUI");
		clickedButton = null;
		foreach (Object o in destruidos) {
			if (o is GameObject) objects.RemoveAll(g => Descende(g.transform, ((GameObject)o).transform));
			else ((Component)o).gameObject.componentes.Remove((Component)o);
		}
		destruidos.Clear();
		Time.time += Time.deltaTime;
		if (proximaFase != null) { string f = proximaFase; proximaFase = null; Load(f); }
	}

	static bool Descende(Transform t, Transform ancestral) {
		for (; t != null; t = t.parent)
			if (t == ancestral) return true;
		return false;
	}

	// Rigidbodies move by their velocity; trigger pairs that begin or end overlapping are told so.
	static void Fisica() {
		// Bodies only move by their velocity, with no gravity and no collisions, whereas Unity's
		// rigidbodies fall by default.
		foreach (Rigidbody r in Iniciados().OfType<Rigidbody>().Where(r => !r.isKinematic))
			r.transform.position += r.velocity * Time.deltaTime;
		List<Collider> cs = Colliders().ToList();
		var agora = new List<Tuple<Collider, Collider>>();
		for (int i = 0; i < cs.Count; i++)
			for (int j = i + 1; j < cs.Count; j++)
				if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].bounds.Intersects(cs[j].bounds)) agora.Add(Tuple.Create(cs[i], cs[j]));
		foreach (var p in agora.Except(tocando).ToList()) {
			p.Item1.SendMessage("OnTriggerEnter", p.Item2);
			p.Item2.SendMessage("OnTriggerEnter", p.Item1);
		}
		foreach (var p in tocando.Except(agora).Where(p => cs.Contains(p.Item1) && cs.Contains(p.Item2)).ToList()) {
			p.Item1.SendMessage("OnTriggerExit", p.Item2);
			p.Item2.SendMessage("OnTriggerExit", p.Item1);
		}
		tocando = agora;
	}
}

}
