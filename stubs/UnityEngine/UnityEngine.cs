// Stand-in for Unity's engine, not the engine itself: only the members that src/ and example/ call.
// It runs the frame loop, moves transforms, gives sprites their bounds, holds the host's keys,
// keeps game and audio time and loads scenes; no drawing, no sound, no physics beyond the trigger
// overlap. What a player would see or hear is printed as a line of text with the game time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x,y,z;
		public Vector3(float x,float y,float z){
			this.x=x;this.y=y;this.z=z;
		}
		public static Vector3 right=>new Vector3(1,0,0);
		public static Vector3 up=>new Vector3(0,1,0);
		public static Vector3 down=>new Vector3(0,-1,0);
		public static Vector3 operator*(Vector3 v,float f)=>new Vector3(v.x*f,v.y*f,v.z*f);
	}

	public struct Color
	{
		public float r,g,b,a;
		public Color(float r,float g,float b,float a){
			this.r=r;this.g=g;this.b=b;this.a=a;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;
		public bool Intersects(Bounds other){
			return Math.Abs(center.x-other.center.x)<extents.x+other.extents.x
				&& Math.Abs(center.y-other.center.y)<extents.y+other.extents.y;
		}
	}

	//Blank placeholder art: a name and a size in world units
	public class Sprite
	{
		public string name;
		public Vector3 size;
	}

	//Blank placeholder sound: a name and a length in seconds
	public class AudioClip
	{
		public string name;
		public float length;
	}

	public static class Time
	{
		public static float deltaTime{get;internal set;}
		public static float time{get;internal set;}
	}

	public static class Input
	{
		internal static HashSet<string> held=new HashSet<string>();
		internal static HashSet<string> heldBefore=new HashSet<string>();
		public static bool anyKey=>held.Count>0;
		public static bool GetKey(string name)=>held.Contains(name);
		//True only on the frame the button goes down
		public static bool GetMouseButtonDown(int button)=>held.Contains("mouse"+button) && !heldBefore.Contains("mouse"+button);
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		public bool activeSelf=true;
		internal List<Component> components=new List<Component>();

		public GameObject(string name){
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T:Component,new(){
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>(){
			foreach(Component component in components){
				if(component is T found){
					return found;
				}
			}
			return default;
		}
		public void SetActive(bool value){
			if(activeSelf && !value){
				Engine.Print(name+": set inactive");
			}
			activeSelf=value;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform=>gameObject.transform;
		public T GetComponent<T>()=>gameObject.GetComponent<T>();
	}

	public class Transform:Component
	{
		public Vector3 position;
		public Vector3 localScale=new Vector3(1,1,1);
		public void Translate(Vector3 translation){
			position=new Vector3(position.x+translation.x,position.y+translation.y,position.z+translation.z);
		}
	}

	public class MonoBehaviour:Component
	{
		internal bool started;
		//Calls a message such as Start, Update or OnTriggerEnter2D by name, if the script has it
		internal void Send(string message,params object[] args){
			GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this,args);
		}
	}

	public class Collider2D:Component{}

	public class SpriteRenderer:Component
	{
		private Sprite shown;
		private Color tint=new Color(1,1,1,1);
		public Sprite sprite{
			get=>shown;
			set{
				if(value!=shown){
					Engine.Print(gameObject.name+": shows "+value?.name);
				}
				shown=value;
			}
		}
		public Color color{
			get=>tint;
			set{
				if(value.a<=0 && tint.a>0){
					Engine.Print(gameObject.name+": faded clear");
				}
				if(value.a>=1 && tint.a<1){
					Engine.Print(gameObject.name+": faded full");
				}
				tint=value;
			}
		}
		//Centred on the position; extents are half the sprite's size times the scale
		public Bounds bounds{
			get{
				Vector3 size=shown==null ? new Vector3(0,0,0) : shown.size;
				Vector3 scale=transform.localScale;
				return new Bounds{center=transform.position,extents=new Vector3(size.x*scale.x/2,size.y*scale.y/2,size.z*scale.z/2)};
			}
		}
	}

	public class Animator:Component
	{
		private string state;
		public void Play(string stateName){
			if(stateName!=state){
				Engine.Print(gameObject.name+": animation "+stateName);
			}
			state=stateName;
		}
	}

	public class AudioSource:Component
	{
		private bool music;
		private float oneShotsEnd;
		private float level=1;
		public float volume{
			get=>level;
			set=>level=Math.Clamp(value,0,1);
		}
		public bool isPlaying=>music || Time.time<oneShotsEnd;
		public void Play(){
			music=true;
			Engine.Print(gameObject.name+": music started");
		}
		public void Stop(){
			if(music){
				Engine.Print(gameObject.name+": music stopped");
			}
			music=false;
			oneShotsEnd=0;
		}
		public void PlayOneShot(AudioClip clip){
			Engine.Print(gameObject.name+": plays "+clip.name);
			oneShotsEnd=Math.Max(oneShotsEnd,Time.time+clip.length);
		}
	}

	//The host's side of the engine: scenes by name, the frame loop and the printed screen
	public static class Engine
	{
		public static TextWriter output=Console.Out;
		public static readonly Dictionary<string,Action> scenes=new Dictionary<string,Action>();
		public static string scene;
		internal static List<GameObject> objects=new List<GameObject>();
		internal static string sceneToLoad;
		private static bool building;
		private static HashSet<(Collider2D,Collider2D)> touching=new HashSet<(Collider2D,Collider2D)>();

		//Drops the scene's objects and builds the named scene through its registered builder
		public static void Load(string name){
			objects.Clear();
			touching.Clear();
			scene=name;
			building=true;
			scenes[name]();
			building=false;
			Print("scene "+name+" loaded");
		}

		//The first component of type T of each object in the scene, active or not
		public static List<T> Find<T>(){
			List<T> found=new List<T>();
			foreach(GameObject gameObject in objects){
				T component=gameObject.GetComponent<T>();
				if(component!=null){
					found.Add(component);
				}
			}
			return found;
		}

		//One frame, with these keys and mouse buttons held
		public static void Step(float deltaTime,IEnumerable<string> keys){
			Input.heldBefore=Input.held;
			Input.held=new HashSet<string>(keys);
			Time.deltaTime=deltaTime;
			Time.time+=deltaTime;
			List<MonoBehaviour> scripts=Scripts();
			foreach(MonoBehaviour script in scripts){
				if(!script.started){
					script.started=true;
					script.Send("Start");
				}
			}
			foreach(MonoBehaviour script in scripts){
				if(script.gameObject.activeSelf){
					script.Send("Update");
				}
			}
			Triggers();
			if(sceneToLoad!=null){
				string name=sceneToLoad;
				sceneToLoad=null;
				Load(name);
			}
		}

		private static List<MonoBehaviour> Scripts(){
			List<MonoBehaviour> scripts=new List<MonoBehaviour>();
			foreach(GameObject gameObject in objects){
				foreach(Component component in gameObject.components){
					if(gameObject.activeSelf && component is MonoBehaviour script){
						scripts.Add(script);
					}
				}
			}
			return scripts;
		}

		//Sends OnTriggerEnter2D to both objects when two active colliders' sprite bounds begin to overlap
		private static void Triggers(){
			List<Collider2D> colliders=Find<Collider2D>().FindAll(c=>c.gameObject.activeSelf);
			HashSet<(Collider2D,Collider2D)> now=new HashSet<(Collider2D,Collider2D)>();
			for(int i=0;i<colliders.Count;i++){
				for(int j=i+1;j<colliders.Count;j++){
					Collider2D a=colliders[i],b=colliders[j];
					if(a.GetComponent<SpriteRenderer>().bounds.Intersects(b.GetComponent<SpriteRenderer>().bounds)){
						now.Add((a,b));
						if(!touching.Contains((a,b))){
							Tell(a,b);
							Tell(b,a);
						}
					}
				}
			}
			touching=now;
		}

		private static void Tell(Collider2D to,Collider2D other){
			foreach(Component component in to.gameObject.components){
				(component as MonoBehaviour)?.Send("OnTriggerEnter2D",other);
			}
		}

		internal static void Print(string line){
			if(!building){
				output.WriteLine($"{Time.time,7:0.00}s  {line}");
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		//As in Unity, the scene changes after the frame that asked for it
		public static void LoadScene(string sceneName){
			Engine.sceneToLoad=sceneName;
		}
	}
}
