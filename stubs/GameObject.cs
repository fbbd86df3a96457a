// Stand-in for the Unity engine (not Unity itself): the objects, components and messages that the
// game's scripts use, and the host calls that run frames, deliver taps and clear the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}
		public Component GetComponent(Type type){
			return gameObject.GetComponent(type);
		}
		/// <summary>
		/// Looks at this object first, then at its children, depth first.
		/// </summary>
		public Component GetComponentInChildren(Type type){
			Component found = GetComponent(type);
			for(int i = 0; found == null && i < transform.children.Count; i++){
				found = transform.children[i].GetComponentInChildren(type);
			}
			return found;
		}
		public void SendMessage(string methodName){
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now; Host.Frame runs the rest when it is due.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Host.Resume(this, routine);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 position;

		public Transform parent {
			get { return _parent; }
			set {
				if(_parent != null) _parent.children.Remove(this);
				_parent = value;
				if(value != null) value.children.Add(this);
			}
		}
		public Transform GetChild(int index){
			return children[index];
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag;
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			active = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}
		/// <summary>
		/// Adds the components that the type's RequireComponent attributes name first, as Unity does.
		/// </summary>
		public Component AddComponent(Type type){
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(GetComponent(required.type) == null) AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>(){
			foreach(Component component in components){
				if(component is T found) return found;
			}
			return default(T);
		}
		public Component GetComponent(Type type){
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// Calls the method, public or private, with no arguments, on each MonoBehaviour here.
		/// </summary>
		public void SendMessage(string methodName){
			if(Host.Call(this, methodName) == 0){
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	/// <summary>
	/// The host's side of the engine: the scene's objects, game time and the frame loop.
	/// </summary>
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static float time;

		/// <summary>
		/// One frame of dt seconds: Start on behaviours not yet started, Update on the active ones,
		/// then the coroutines that are due.
		/// </summary>
		public static void Frame(float dt){
			time += dt;
			foreach(MonoBehaviour behaviour in Active()){
				if(!behaviour.started){
					behaviour.started = true;
					Invoke(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in Active()){
				Invoke(behaviour, "Update");
			}
			foreach(Routine routine in routines.ToArray()){
				if(routine.due > time) continue;
				routines.Remove(routine);
				// Unity stops the coroutines of an object that has been made inactive.
				if(routine.owner.gameObject.activeInHierarchy) Resume(routine.owner, routine.steps);
			}
		}

		/// <summary>
		/// Presses and releases the mouse on an active object; a hidden GUITexture takes no tap.
		/// </summary>
		public static bool Click(GameObject target){
			GUITexture texture = target.guiTexture;
			if(!target.activeInHierarchy || (texture != null && !texture.enabled)) return false;
			Call(target, "OnMouseDown");
			Call(target, "OnMouseUp");
			return true;
		}

		/// <summary>
		/// Empties the world: objects, coroutines, time, PlayerPrefs, sounds and the banner.
		/// </summary>
		public static void Clear(){
			objects.Clear();
			routines.Clear();
			time = 0;
			PlayerPrefs.ints.Clear();
			AudioSource.played.Clear();
			AdMobPlugin.bannerShown = false;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator steps){
			if(!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, due = time + (wait == null ? 0 : wait.seconds) });
		}

		internal static int Call(GameObject target, string methodName){
			int count = 0;
			foreach(Component component in target.components.ToArray()){
				if(component is MonoBehaviour && Invoke(component, methodName)) count++;
			}
			return count;
		}

		static List<MonoBehaviour> Active(){
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject o in objects.ToArray()){
				if(!o.activeInHierarchy) continue;
				foreach(Component component in o.components){
					if(component is MonoBehaviour behaviour && behaviour.enabled) list.Add(behaviour);
				}
			}
			return list;
		}

		static bool Invoke(Component target, string methodName){
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method == null) return false;
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
	}
}
