/*
 * Holds a single ShopInfo of shop prices and boat and lure upgrade values. getShopInfo returns a
 * copy of the struct, but its arrays are the same instances this component holds, so element
 * writes through them change the shop data.
 */
using UnityEngine;

/// <summary>
/// ショップ情報処理
/// </summary>
public class ShopInfoTbl : MonoBehaviour
{
    [System.Serializable]
    public struct LureStrengtheningInfo
    {
        public int[] appealPower;
        public int[] appealRange;
    }


    [System.Serializable]
    public struct ShopInfo
    {
        //ボート金額
        public int[] boatPrice;
        //ボートスピード加算
        public float[] speedParamScale;
        //ボートアクセル加算
        public float[] accelParamScale;
        //ボートハンドル加算
        public float[] steeringParamScale;
        //ルアー強化料金
        public int[] strengtheningLureCoin;
        //ルアー強化力
        public LureStrengtheningInfo[] strengtheningInfo;
        //アバター情報
        public int[] facePrice;
        public int[] clothesPrice;
    }


    [SerializeField]
    ShopInfo m_ShopInfo;

    public ShopInfo getShopInfo()
    {
        return m_ShopInfo;
    }
}
