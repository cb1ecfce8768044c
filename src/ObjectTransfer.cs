/*
 * Exposes each world and local position and rotation component of this GameObject's transform as
 * its own read-only float, read afresh on every call, and writes each of the four as a whole
 * vector built from three floats.
 */
using UnityEngine;

/// <summary>
/// Reads and writes the transform one axis at a time, for the objects that follow another one
/// axis by axis (ComplianceObject).
/// </summary>
public class ObjectTransfer : MonoBehaviour
{
	public float position_x
	{
		get { return transform.position.x; }
	}

	public float position_y
	{
		get { return transform.position.y; }
	}

	public float position_z
	{
		get { return transform.position.z; }
	}

	public float localPosition_x
	{
		get { return transform.localPosition.x; }
	}

	public float localPosition_y
	{
		get { return transform.localPosition.y; }
	}

	public float localPosition_z
	{
		get { return transform.localPosition.z; }
	}

	/// <summary>
	/// Unity derives these angles from the rotation quaternion, so a value read back may differ
	/// from the one set: for example, -10 reads as 350.
	/// </summary>
	public float eulerAngles_x
	{
		get { return transform.eulerAngles.x; }
	}

	public float eulerAngles_y
	{
		get { return transform.eulerAngles.y; }
	}

	public float eulerAngles_z
	{
		get { return transform.eulerAngles.z; }
	}

	public float localEulerAngles_x
	{
		get { return transform.localEulerAngles.x; }
	}

	public float localEulerAngles_y
	{
		get { return transform.localEulerAngles.y; }
	}

	public float localEulerAngles_z
	{
		get { return transform.localEulerAngles.z; }
	}

	/// <summary>
	/// Replaces all three axes at once; to move along one axis, pass the other two from the
	/// matching getters.
	/// </summary>
	public void SetPosition(float x, float y, float z)
	{
		transform.position = new Vector3(x, y, z);
	}

	public void SetLocalPosition(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void SetEulerAngles(float x, float y, float z)
	{
		transform.eulerAngles = new Vector3(x, y, z);
	}

	public void SetLocalEulerAngles(float x, float y, float z)
	{
		transform.localEulerAngles = new Vector3(x, y, z);
	}
}
