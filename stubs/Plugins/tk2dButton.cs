// Stand-in for the tk2d 2D toolkit plug-in's button: a press sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject = null;
	public string messageName = "";

	/// <summary>
	/// Presses the button as a tap on it would.
	/// </summary>
	public void Press()
	{
		if (targetObject)
		{
			targetObject.SendMessage(messageName);
		}
	}
}
