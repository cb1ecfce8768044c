/*
 * Places one sonar blip for a single fish on the sonar UI, relative to the boat icon, in every
 * LateUpdate. SonarManager gives it a fish index and type through setTargetFishIndex. LateUpdate
 * looks the fish up in FishManager and disables the Image when the index is -1, no fish comes
 * back, or the fish is inactive or marked IsNonRadar. Otherwise it turns the fish's horizontal
 * offset from the player into a signed bearing and a distance. It maps them onto the screen around
 * m_BoatIcon, scaled by the Sonar_RangeRate parameter and the resolution scale, and picks the
 * sprite, size and tint from the searcher mask and the boss flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ソナーGUI釣り針
/// m_BoatIconに従属する
/// </summary>
public class SonarIcon : MonoBehaviour
{

    //当たり判定の定数
    private const float WideRect = 32.0f;
    private const float NormalRect = 20.0f;
    private const SchoolChild.SizeType SizeTypeMask = SchoolChild.SizeType.Small;

    /// <summary>
    /// The blip's sizeDelta is set to one of these each frame: the normal size when the fish type's
    /// bit is clear in the searcher mask, the wide size when it is set.
    /// </summary>
    private readonly Vector2 NormalRectVec = new Vector2(NormalRect, NormalRect);
    private readonly Vector2 WideRectVec = new Vector2(WideRect, WideRect);

    /// <summary>
    /// Selects the bit tested in FishSearcherTargetMask; it holds None until setTargetFishIndex
    /// stores a type.
    /// </summary>
    private FishManager.FishType mTargetFishType = FishManager.FishType.None;

    //ソナーのボートアイコン
    [SerializeField]
    private GameObject m_BoatIcon;

    private GameObject mBoat;                   //ボート
    private int mTargetFishIndex = -1;          //魚のインデックス
    private Fish mFish;                         //魚
    private GameObject mPlayer;                 //プレイヤー
    private SchoolChild.SizeType mSizeType;     //魚のタイプ(大、小)
    private Image mIconImage;                   //GUI



    //===============================
    //関数
    //===============================
    private void Start()
    {
        // mBoat and mPlayer both take the player object, so the distance below is measured from
        // the player itself.
        mBoat = Singleton<PlayerManager>.Instance.Player.gameObject;
        mPlayer = Singleton<PlayerManager>.Instance.Player.gameObject;
        // This Image is the blip; every hide path below only disables it and leaves the GameObject
        // active, so LateUpdate keeps running.
        mIconImage = GetComponent<Image>();
    }
    private void Update()
    {
    }

    private void LateUpdate()
    {
        // -1 is the empty-slot value that SonarManager passes when a slot has no fish, so the blip
        // is hidden without a FishManager lookup.
        if(this.mTargetFishIndex == -1)
        {
            mIconImage.enabled = false;
            return;
        }
        //魚が入っていたら
        mFish = Singleton<FishManager>.Instance.getFish(this.mTargetFishIndex);

       //魚がいなかったら
        if (!this.mFish)
        {
            this.mIconImage.enabled = false;
            return;
        }
        //レーダーに表示できるかどうか
        bool flag = true;
        // A fish that exists but is inactive in the hierarchy or flagged IsNonRadar is hidden
        // through the else branch at the end.
        flag = flag && this.mFish.gameObject.activeInHierarchy && !this.mFish.IsNonRadar;

        //表示できる魚の時
        if (this.mFish && flag)
        {
            this.mIconImage.enabled = true;

            //水平面上の位置の取得
            var boatPos = Utility.SetVector2(mBoat.transform.position.x, mBoat.transform.position.z);
            // Only x and z are kept, so depth is ignored and the sonar works as a top-down map.
            var fishPos = Utility.SetVector2(this.mFish.transform.position.x, this.mFish.transform.position.z);

            //プレイヤーと魚との角度の取得
            Vector3 forwardVec = Singleton<StageCameraManager>.Instance.IsCameraActive(StageCameraManager.CameraType.UnderwaterFightCamera) ? -Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.forward : -mPlayer.transform.forward;
            // forwardVec is the negated view direction: the FPS camera's forward while the
            // underwater fight camera is active, otherwise the player's forward. It is flattened
            // to x,z here.
            var dirVec2 = Utility.SetVector2(forwardVec.x, forwardVec.z); //座標->ベクトル

            // The angle between boat-to-fish reversed and the negated forward equals the angle
            // between fish offset and forward. So 0 means dead ahead and 180 dead behind;
            // Vector2.Angle gives no sign.
            float angle = Vector2.Angle(boatPos - fishPos, dirVec2);

            //左右判定
            Vector3 between = (mFish.transform.position - mBoat.transform.position);

            // The same forward (not negated) is crossed with the 3D offset; the sign of y tells on
            // which side of the view direction the fish lies.
            Vector3 cross = Vector3.Cross(Singleton<StageCameraManager>.Instance.IsCameraActive(StageCameraManager.CameraType.UnderwaterFightCamera) ? Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.forward : mPlayer.transform.forward, between);

            bool boolLeftOrRight = (cross.y > 0) ? true : false;

            // Negating gives a signed bearing from -180 to 180; cross.y of exactly 0 (dead ahead
            // or behind) takes this branch, and sin of those angles is 0 either way.
            if (!boolLeftOrRight) // 左（マイナス）
            {
                angle = -angle;     //ここでマイナスにしておくと、アイコンが逆に回る
            }

            //距離を現在の座標に足していく
            Vector3 targetPos = Vector3.zero;

            // Horizontal world distance, which is converted to screen units by Sonar_RangeRate and
            // the resolution scale.
            float len = Vector2.Distance(fishPos, boatPos);
            // sin(a-180) is -sin(a) and the rate is negated, so the x offset is
            // sin(angle)*len*rate*scaleX. For example, angle 90, len 10, rate 2 and scale 1 give
            // +20 on x.
            targetPos.x = this.m_BoatIcon.transform.position.x + Mathf.Sin((angle - 180) * Mathf.Deg2Rad) * len * -Singleton<DefineTable>.Instance.GameParame.Sonar_RangeRate * Utility.GetResolutionScale().x;
            // Likewise the y offset is cos(angle)*len*rate*scaleY, so a fish dead ahead lands
            // straight above the boat icon. targetPos.z carries this screen y value.
            targetPos.z = this.m_BoatIcon.transform.position.y + Mathf.Cos((angle - 180) * Mathf.Deg2Rad) * len * -Singleton<DefineTable>.Instance.GameParame.Sonar_RangeRate * Utility.GetResolutionScale().y;

            //ソナーの位置
            this.transform.SetPositionX(targetPos.x);
            // Only x and y of the blip are written; its z stays as it was.
            this.transform.SetPositionY(targetPos.z);

            //釣り針の種類設定
            if ((Singleton<ItemManager>.Instance.FishSearcherTargetMask & (1 << (int)mTargetFishType)) == 0)
            {//探索機の対象でなければ通常

                // The bit at (int)mTargetFishType in FishSearcherTargetMask decides the look:
                // clear gives the Normal sprite at 20x20, set gives the Wide sprite at 32x32.
                mIconImage.sprite = Singleton<DefineTable>.Instance.GameParame.GetSonarIconSprite(SonarManager.SonarIconType.Normal);
                mIconImage.rectTransform.sizeDelta = NormalRectVec;
                // Moving the blip to the end of its parent's children draws it above earlier
                // siblings.
                transform.SetAsLastSibling();
            }
            else
            {
                mIconImage.sprite = Singleton<DefineTable>.Instance.GameParame.GetSonarIconSprite(SonarManager.SonarIconType.Wide);
                mIconImage.rectTransform.sizeDelta = WideRectVec;
                transform.SetAsLastSibling();
            }

            //ボスだったら
            if(mFish.IsBoss)
            {
                // The colour is written in both branches because the same Image is reused for
                // whatever fish the slot is given next.
                mIconImage.color = Color.red;
            }
            else
            {
                mIconImage.color = Color.white;
            }
        }
        else
        {
            // Reached when the fish exists but is inactive or IsNonRadar.
            this.mIconImage.enabled = false;
            return;
        }
    }

    //target情報アクセスメソッド
    public void setTargetFishIndex(int index, FishManager.FishType type,SchoolChild.SizeType sizeType) { mTargetFishIndex = index; mTargetFishType = type; mSizeType = sizeType; }
    /// <summary>
    /// Returns the index as stored, which is -1 while the slot is empty.
    /// </summary>
    public int getTargetFishIndex() { return mTargetFishIndex; }
}
