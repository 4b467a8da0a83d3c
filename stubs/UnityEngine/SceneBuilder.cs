// Stand-in for the engine's scene files: the host program's scene builders use this to put the
// game's components on named objects, and to give every inspector reference left unset (a
// GameObject, an engine or NGUI component, art or sound, or an array of them) a blank object named
// after its field, as a scene would hold one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneBuilder
	{
		/// <summary>The length given to an array field left unset.</summary>
		public const int DefaultArrayLength = 6;

		/// <summary>The object of the scene with this name (made when there is none), with a T added.</summary>
		public static T Add<T>(string objectName) where T : Component, new()
		{
			var go = Host.objects.FirstOrDefault(o => o.name == objectName && o.transform.parent == null) ?? new GameObject(objectName);
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		/// <summary>A child object of parent, in the scene or in the prefab that parent belongs to.</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name, parent.inScene);
			go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>An object kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Gives every unset engine reference of the objects' scripts a blank object (children included).</summary>
		public static void Fill(params GameObject[] roots)
		{
			foreach (var root in roots) FillTree(root);
		}

		/// <summary>Fills every object of the scene.</summary>
		public static void FillScene()
		{
			foreach (var go in Host.objects.Where(o => o.transform.parent == null).ToList()) FillTree(go);
		}

		static void FillTree(GameObject go)
		{
			foreach (var c in go.components.OfType<MonoBehaviour>().ToList()) FillComponent(c);
			foreach (var child in go.transform.children.ToList()) FillTree(child.gameObject);
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(GameObject).Assembly && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract; }

		static void FillComponent(MonoBehaviour c)
		{
			if (c.GetType().Assembly == typeof(GameObject).Assembly) return;
			for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null || f.IsInitOnly) continue;
					if (IsEngineType(f.FieldType)) f.SetValue(c, Blank(f.FieldType, f.Name, c.gameObject));
					else if (f.FieldType.IsArray && IsEngineType(f.FieldType.GetElementType()))
					{
						var array = Array.CreateInstance(f.FieldType.GetElementType(), DefaultArrayLength);
						for (int i = 0; i < array.Length; i++) array.SetValue(Blank(array.GetType().GetElementType(), f.Name + i, c.gameObject), i);
						f.SetValue(c, array);
					}
				}
		}

		static Object Blank(Type type, string name, GameObject owner)
		{
			if (type == typeof(GameObject)) return Child(owner, name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				var go = Child(owner, name);
				return type == typeof(Transform) ? go.transform : go.AddComponent(type);
			}
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
	}
}
