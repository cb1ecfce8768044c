/*
 * Lists face model names by index; the indexed getter returns a copy of one entry and throws
 * outside the array.
 */
using UnityEngine;

/// <summary>
/// 顔テーブル情報処理
/// </summary>
public class NPCFaceModelTbl : MonoBehaviour
{ 
	[System.Serializable]
	public struct FaceModelTbl
	{
		public string faceUseModel;
	}
	
	[SerializeField]
	FaceModelTbl[] m_FaceModelTbl;
	
	public FaceModelTbl[] getFaceModelTbl()
	{
		return m_FaceModelTbl;
	}
	
	public FaceModelTbl getFaceModelTbl(int index)
	{
		return m_FaceModelTbl[index];
	}
}
