/*
 * Moves the object to a random local offset from where it stood in Start, up to m_RandomXYZ on
 * each axis in either direction.
 */
using UnityEngine;

public class TargetRandomPlacement : MonoBehaviour {

	[SerializeField]
	private Vector3 m_RandomXYZ;

	private Vector3 mLoacalInitPosition;

	// Use this for initialization
	void Start () {

		mLoacalInitPosition = transform.localPosition;

    }
	
	public void randomLocalPosition(){

		// Each axis takes a size from 0 to its limit and a sign from a coin flip. With a limit of
		// 2 on X, a size of 1.5 and a flip of 1 gives -1.5.
		float RandomX = Random.Range( 0, m_RandomXYZ.x );
		float RandomY = Random.Range( 0, m_RandomXYZ.y );
		float RandomZ = Random.Range( 0, m_RandomXYZ.z );

		bool decisionRandomX = isRandomResult();
		bool decisionRandomY = isRandomResult();
		bool decisionRandomZ = isRandomResult();

		RandomX = (decisionRandomX ? RandomX : -RandomX);
		RandomY = (decisionRandomY ? RandomY : -RandomY);
		RandomZ = (decisionRandomZ ? RandomZ : -RandomZ);

		transform.localPosition = mLoacalInitPosition + new Vector3( RandomX, RandomY, RandomZ );

	}

	private bool isRandomResult(){

		int randomResult = Random.Range( 0, 2 );

		return( randomResult == 0 ? true : false );

	}
}
