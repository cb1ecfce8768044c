/*
 * Pins a transform's world rotation to StopAngle, either on every axis or on each flagged axis
 * alone, and leaves the other axes free. The same override runs in both Update and LateUpdate, so
 * rotation set earlier in the frame by other scripts is overwritten again after all Update calls.
 */
using UnityEngine;

public class MatrixFixity : MonoBehaviour {

    /// <summary>
    /// Xの回転を固定させるかどうか
    /// (OR条件なし各回転独立)
    /// </summary>
    [SerializeField]
    private bool IsRotationX;



    /// <summary>
    /// Yの回転を固定させるかどうか
    /// </summary>
    [SerializeField]
    private bool IsRotationY;



    /// <summary>
    /// Zの回転を固定させるかどうか
    /// </summary>
    [SerializeField]
    private bool IsRotationZ;



    /// <summary>
    /// 全回転させない
    /// </summary>
    [SerializeField]
    private bool IsRotationAll;



    /// <summary>
    /// 固定したい回転軸
    /// </summary>
    [SerializeField]
    private Vector3 StopAngle;

    private void Update()
    {
        if (IsRotationAll)
        {
            transform.eulerAngles = StopAngle;
            return;
        }

        // Per-axis mode reads the current world Euler angles back, so unflagged axes keep whatever
        // the transform already had; IsRotationAll skips this and wins over the axis flags.
        Vector3 angle = transform.eulerAngles;

        if (IsRotationX)
        {
            angle.x = StopAngle.x;
        }

        if(IsRotationY)
        {
            angle.y = StopAngle.y;
        }

        if(IsRotationZ)
        {
            angle.z = StopAngle.z;
        }

        transform.eulerAngles = angle;

    }

    private void LateUpdate()
    {
        if (IsRotationAll)
        {
            transform.eulerAngles = StopAngle;
            return;
        }

        Vector3 angle = transform.eulerAngles;

        if (IsRotationX)
        {
            angle.x = StopAngle.x;
        }

        if (IsRotationY)
        {
            angle.y = StopAngle.y;
        }

        if (IsRotationZ)
        {
            angle.z = StopAngle.z;
        }

        transform.eulerAngles = angle;
    }
}
