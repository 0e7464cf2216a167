// The scene data: what the editor would have set in a scene and the jobs need, and no more. Arrays get the length that
// the code implies, each element a blank placeholder with only the values the code reads and no code sets; the prefabs
// that the code instantiates are placeholders holding their component. No art, no layout.
using System;
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	// The scene's root holding a T.
	static T Root<T>(Component[] roots) where T : Component
	{
		return roots.OfType<T>().First();
	}

	// count blank elements of an editor-filled array, under owner, named name0, name1...; set gives each its values.
	static T[] Elements<T>(Component owner, string name, int count, Action<int, T> set = null) where T : Component
	{
		T[] elements = new T[count];
		for (int i = 0; i < count; i++)
		{
			elements[i] = EngineLoop.Blank<T>(name + i, owner);
			set?.Invoke(i, elements[i]);
		}
		return elements;
	}

	// A prefab that the code loads from Resources at path: a placeholder holding a T.
	static T Prefab<T>(string path) where T : Component
	{
		T prefab = EngineLoop.Blank<T>(path.Substring(path.LastIndexOf('/') + 1), null);
		Resources.Add(path, prefab.gameObject);
		return prefab;
	}
}
