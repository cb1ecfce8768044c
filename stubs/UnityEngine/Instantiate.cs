// Part of a plain stand-in for the Unity engine: Instantiate, the copying of objects and hierarchies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Copies in two passes. CopyObject makes each GameObject and empty component and maps each
	/// original to its copy. CloneTree then copies fields, sending references through that map,
	/// places the root and activates it if live.
	/// </summary>
	internal static class Cloner
	{
		// Copies a GameObject hierarchy (or a component's), a ScriptableObject or an asset.
		internal static Object Instantiate(Object original, Transform parent, bool hasParent, Vector3 position, Quaternion rotation, bool hasPlace)
		{
			if (Object.IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			if (original is GameObject go)
			{
				return CloneTree(go, hasParent ? parent : null, position, rotation, hasPlace, out var map);
			}
			if (original is Component c)
			{
				CloneTree(c.Owner, hasParent ? parent : null, position, rotation, hasPlace, out var map);
				return (Object)map[c];
			}
			Object copy;
			if (original is ScriptableObject)
			{
				copy = (Object)Serialization.Create(original.GetType());
				Serialization.CopyFields(original, copy, o => o, 0);
			}
			else
			{
				copy = original.CloneAsset();
			}
			copy.name = original.name + "(Clone)";
			if (copy is ScriptableObject so)
			{
				so.SendLoadMessages();
			}
			return copy;
		}

		static GameObject CloneTree(GameObject root, Transform parent, Vector3 position, Quaternion rotation, bool hasPlace, out Dictionary<object, object> map)
		{
			map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = CopyObject(root, map, pairs);
			copy.name = root.name + "(Clone)";
			Dictionary<object, object> m = map;
			Func<Object, Object> remap = o => m.TryGetValue(o, out object r) ? (Object)r : o;
			foreach (var p in pairs)
			{
				Serialization.CopyFields(p.from, p.to, remap, 0);
			}
			Transform t = copy.m_Transform;
			Transform src = root.m_Transform;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			if (hasPlace)
			{
				t.position = position;
				t.rotation = rotation;
			}
			else if (parent == null)
			{
				t.position = src.position;
				t.rotation = src.rotation;
			}
			if (copy.IsLive)
			{
				EngineLoop.Activate(copy);
			}
			return copy;
		}

		// The objects and empty components, linked as in the original; fields come after.
		static GameObject CopyObject(GameObject from, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject to = new GameObject(from.name);
			to.m_ActiveSelf = from.m_ActiveSelf;
			to.tag = from.tag;
			to.layer = from.layer;
			map[from] = to;
			if (from.m_Transform is RectTransform)
			{
				to.MakeRectTransform();
			}
			map[from.m_Transform] = to.m_Transform;
			pairs.Add((from.m_Transform, to.m_Transform));
			foreach (Component c in from.m_Components)
			{
				if (c is Transform || c.Destroyed)
				{
					continue;
				}
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				to.AttachComponent(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in from.m_Transform.m_Children)
			{
				GameObject cc = CopyObject(child.Owner, map, pairs);
				cc.m_Transform.m_Parent = to.m_Transform;
				to.m_Transform.m_Children.Add(cc.m_Transform);
			}
			return to;
		}
	}
}
