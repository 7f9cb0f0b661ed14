// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites are blank placeholders one unit square
// (times their scale) that know their collection's names; the button sends its message when touched.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

/// <summary>The sprite names of a collection; a sprite's id is its index.</summary>
public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions;

	public tk2dSpriteCollectionData(params string[] names)
	{
		spriteDefinitions = Array.ConvertAll(names, n => new tk2dSpriteDefinition { name = n });
	}

	/// <summary>-1, with an error printed, when no sprite has that name.</summary>
	public int GetSpriteIdByName(string name)
	{
		int id = Array.FindIndex(spriteDefinitions, d => d.name == name);
		if (id < 0) Debug.LogError("tk2d: no sprite named " + name);
		return id;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public tk2dSpriteCollectionData Collection;
	int id;

	public int spriteId
	{
		get { return id; }
		set { id = value; }
	}

	public int SortingOrder
	{
		get { return GetComponent<Renderer>().sortingOrder; }
		set { GetComponent<Renderer>().sortingOrder = value; }
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return Collection == null || id < 0 || id >= Collection.spriteDefinitions.Length ? null : Collection.spriteDefinitions[id]; }
	}

	public void SetSprite(int newSpriteId)
	{
		if (Collection == null || newSpriteId < 0 || newSpriteId >= Collection.spriteDefinitions.Length)
		{
			Debug.LogError("tk2d: " + name + " has no sprite " + newSpriteId);
			return;
		}
		id = newSpriteId;
		Engine.Print("sprite", name + " -> " + CurrentSprite.name);
	}

	public void SetSprite(string spriteName)
	{
		if (Collection == null) { Debug.LogError("tk2d: " + name + " has no collection"); return; }
		SetSprite(Collection.GetSpriteIdByName(spriteName));
	}

	public Bounds GetBounds()
	{
		return new Bounds(transform.position, Vector3.Scale(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), 0), transform.lossyScale));
	}
}

public class tk2dSlicedSprite : MonoBehaviour
{
	public Vector2 dimensions = new Vector2(100, 100);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play(string clipName)
	{
		Engine.Print("anim", name + " plays " + clipName);
	}
}

/// <summary>When touched while enabled, sends messageName to targetObject with parameter, or with this button's object when none is set.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public object parameter;

	void OnMouseDown()
	{
		if (targetObject == null || messageName.Length == 0) return;
		targetObject.SendMessage(messageName, parameter ?? gameObject);
	}
}
