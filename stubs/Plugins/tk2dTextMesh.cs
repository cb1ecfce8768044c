// Stand-in for the tk2d 2D toolkit plug-in's text mesh: keeps its text; draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField]
	private string m_Text = "";

	public string text
	{
		set { m_Text = value; }
	}
}
