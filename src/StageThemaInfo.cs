/*
 * Holds the three counter texts of one theme panel, which StageSelectGUIManager fills per mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageThemaInfo : MonoBehaviour 
{
    [Header("現在の合計テキスト")]
    [SerializeField]
    public Text NowNum;

    [Header("総合合計テキスト")]
    [SerializeField]
    public Text TotalNum;

    [SerializeField][Header("最優合計テキスト")]
    public Text BestNum;
}
