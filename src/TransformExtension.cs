/*
 * Each helper copies the vector, changes one component, and assigns the vector back. Transform's
 * position, localPosition and localScale are struct properties, so setting a field on the returned
 * copy directly would not change the transform. The Position helpers work in world space, and the
 * Local ones work relative to the parent.
 */
using UnityEngine;

/// <summary>
/// Transform helpers that change one axis and keep the others.
/// </summary>
public static class TransformExtension
{
	public static void SetPositionX(this Transform transform, float x)
	{
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}

	public static void SetPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.position;
		position.y = y;
		transform.position = position;
	}

	public static void SetLocalPositionX(this Transform transform, float x)
	{
		Vector3 position = transform.localPosition;
		position.x = x;
		transform.localPosition = position;
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}

	public static void SetLocalScaleX(this Transform transform, float x)
	{
		Vector3 scale = transform.localScale;
		scale.x = x;
		transform.localScale = scale;
	}

	public static void SetLocalScaleY(this Transform transform, float y)
	{
		Vector3 scale = transform.localScale;
		scale.y = y;
		transform.localScale = scale;
	}
}
