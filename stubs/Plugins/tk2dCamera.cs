// Stand-in for the tk2d 2D toolkit plug-in's camera: holds the resolution the GUI is laid out for.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	[SerializeField]
	private Vector2 m_TargetResolution = new Vector2(1536.0f, 2048.0f);

	public Vector2 TargetResolution
	{
		get { return m_TargetResolution; }
		set { m_TargetResolution = value; }
	}
}
