using UnityEngine;

/// <summary>
/// ルアーの距離範囲テーブル. EquipWindow only holds a reference to it; nothing reads it.
/// </summary>
public class LureDistanceRangeTbl : MonoBehaviour
{
}
