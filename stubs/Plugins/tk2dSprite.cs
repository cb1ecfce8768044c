// Stand-in for the tk2d 2D toolkit plug-in's sprite: keeps the sprite name, colour and scale that
// the game sets; draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	[SerializeField]
	private string m_SpriteName;
	[SerializeField]
	private Color m_Color = Color.white;
	[SerializeField]
	private Vector3 m_Scale = Vector3.one;

	/// <summary>
	/// The name of the sprite shown.
	/// </summary>
	public string SpriteName
	{
		get { return m_SpriteName; }
	}

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public Vector3 scale
	{
		get { return m_Scale; }
		set { m_Scale = value; }
	}

	/// <summary>
	/// The BoxCollider on this object, null when it has none.
	/// </summary>
	public BoxCollider boxCollider
	{
		get { return GetComponent<BoxCollider>(); }
	}

	/// <summary>
	/// Shows the sprite of that name from the sprite's collection.
	/// </summary>
	public void SetSprite(string name)
	{
		m_SpriteName = name;
	}
}
