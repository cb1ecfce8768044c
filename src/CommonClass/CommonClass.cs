/// <summary>
/// 共通で使われるセリアライズパラメータ
/// </summary>
namespace CommonClass {

    /// <summary>
    /// 構造体パラメータ Int型
    /// </summary>
    [System.Serializable]
    public class MaxMinParameter_Int32 {

        /// <summary>
        /// 最大
        /// </summary>
        [UnityEngine.HeaderAttribute("最大")] public int Max;

        /// <summary>
        /// 最小
        /// </summary>
        [UnityEngine.HeaderAttribute("最小")] public int Min;
    }

    /// <summary>
    /// 構造体パラメータ float型
    /// </summary>
    [System.Serializable]
    public class MaxMinParameter_Single {

        /// <summary>
        /// 最大
        /// </summary>
        [UnityEngine.HeaderAttribute("最大")] public float Max;

        /// <summary>
        /// 最小
        /// </summary>
        [UnityEngine.HeaderAttribute("最小")] public float Min;
    }

    /// <summary>
    /// 構造体パラメータ Vector型
    /// </summary>
    [System.Serializable]
    public class MaxMinParameter_Vector3 {

        /// <summary>
        /// 最大
        /// </summary>
        [UnityEngine.HeaderAttribute("最大")] public UnityEngine.Vector3 Max;

        /// <summary>
        /// 最小
        /// </summary>
        [UnityEngine.HeaderAttribute("最小")] public UnityEngine.Vector3 Min;
    }

    /// <summary>
    /// ステータス比較(判定と補正) floatバージョン
    /// </summary>
    [System.Serializable]
    public class DecisionCorrection_Single {

        /// <summary>
        /// 判定値
        /// </summary>
        [UnityEngine.HeaderAttribute("判定値")] public float Decision;

        /// <summary>
        /// 補正値
        /// </summary>
        [UnityEngine.HeaderAttribute("補正値")] public float Correction;
    }

    /// <summary>
    /// ステータス比較 intバージョン
    /// </summary>
    [System.Serializable]
    public class DecisionCorrection_Int32 {
        /// <summary>
        /// 判定値
        /// </summary>
        [UnityEngine.HeaderAttribute("判定値")] public int Decision;

        /// <summary>
        /// 補正値
        /// </summary>
        [UnityEngine.HeaderAttribute("補正値")] public int Correction;
    }

    /// <summary>
    /// 回転制限を受ける際の回転アップデート
    /// </summary>
    public class RotationRestrictionUpdate {

        /// <summary>
        /// 回転ステータス
        /// </summary>
        public enum RotationStatus {
            /// <summary>
            /// Picks which local Euler component Init and RotationUpdate read and write: only
            /// Rotation_X selects x, and anything else, None included, selects y.
            /// </summary>
            None,
            Rotation_X,
            Rotation_Y
        }

        /// <summary>
        /// 回転判定パラメータ
        /// </summary>
        private MaxMinParameter_Single[] mDecision = new MaxMinParameter_Single[2];

        /// <summary>
        /// 操作経過時間
        /// </summary>
        private float mTime;

        /// <summary>
        /// 初期化時の角度の保存
        /// </summary>
        private UnityEngine.Vector3 mLocalAngle;

        /// <summary>
        /// 回転するオブジェクト
        /// </summary>
        private UnityEngine.Transform mRotationObject;

        /// <summary>
        /// 回転限界
        /// </summary>
        private float mRestriction;

        /// <summary>
        /// 回転ステータス
        /// </summary>
        private RotationStatus mRotationStatus;


        /// <summary>
        /// マイナス時の判定を入れる
        /// </summary>
        private float signDecision;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="moveObj"></param>
        /// <param name="restriction"></param>
        public void Init(UnityEngine.Transform moveObj , float restriction , RotationStatus status) {
            // Resets the ramp timer and records the starting local angle. The allowed band is then
            // built as two ranges, one on each side of that angle, each restriction degrees wide.
            mTime = 0;
            mLocalAngle = moveObj.localEulerAngles;
            mRotationObject = moveObj;
            mRestriction = restriction;
            mRotationStatus = status;

            // Only this one component is used for the band; the other Euler components are never
            // constrained.
            float angle = mRotationStatus == RotationStatus.Rotation_X ? mLocalAngle.x : mLocalAngle.y;
            float restrictionAngle = angle - mRestriction;

            // Both ranges are allocated anew on every Init, so calling Init again replaces the
            // previous band.
            for(int i = 0; i < mDecision.Length; i++) {
                mDecision[i] = new MaxMinParameter_Single();
            }


            // When the lower edge drops below 0 the band wraps: range 0 covers the wrapped lower
            // part up to 360 and range 1 runs from 0 past the start. Example: angle 10,
            // restriction 30 gives -20, wrapped to 340, so the ranges are [340,360] and [0,40].
            if (restrictionAngle < 0) {
                restrictionAngle += 360;
                mDecision[0].Min = restrictionAngle;
                mDecision[0].Max = 360;
                mDecision[1].Min = 0;
                mDecision[1].Max = angle + mRestriction;
            } else {
                // With no lower wrap, range 0 is [angle-restriction, angle]; angle 100,
                // restriction 30 gives [70,100].
                mDecision[0].Min = angle - mRestriction;
                mDecision[0].Max = angle;

                restrictionAngle = angle + mRestriction;

                // The upper edge passing 360 wraps instead: angle 350, restriction 30 gives 380,
                // so range 0 widens to [320,360] and range 1 becomes [0,20].
                if (restrictionAngle > 360) {
                    mDecision[0].Max = 360;
                    restrictionAngle = restrictionAngle - 360;
                    mDecision[1].Min = 0;
                    mDecision[1].Max = restrictionAngle;
                } else {
                    // No wrap on either side: angle 100, restriction 30 gives range 1 = [100,130].
                    mDecision[1].Min = angle;
                    mDecision[1].Max = restrictionAngle;
                }
            }
        }

        /// <summary>
        /// 回転更新処理
        /// </summary>
        public void RotationUpdate(float getRate, float rotationRestriction ,float rotationSpeed) {
            // Unity's Mathf.Sign returns 1 for zero or positive and -1 for negative, never 0.
            // Because signDecision starts at 0, the first call always resets the timer, and after
            // that every reversal of input direction restarts the ramp from zero speed.
            if (signDecision != UnityEngine.Mathf.Sign(getRate)) {
                signDecision = UnityEngine.Mathf.Sign(getRate);
                mTime = 0;
            }

            float plusOrMinus = 1;

            // Only the magnitude feeds the scale below; the direction is carried separately in
            // plusOrMinus.
            if (getRate < 0) {
                getRate = getRate * -1;
                plusOrMinus = -1;
            }


            // Scales speed by how far the rate is past rotationRestriction: a rate of 1 gives 1.
            // Example: restriction 0.5, rate 0.75 gives 0.25/0.5 = 0.5. A restriction of 1
            // divides by zero.
            float scale = getRate - rotationRestriction;
            scale = scale / (1.0f - rotationRestriction);

            // Reads the current angle on each call rather than the stored start, so steps add up
            // frame by frame.
            UnityEngine.Vector3 localAngle = mRotationObject.localEulerAngles;

            float angle = mRotationStatus == RotationStatus.Rotation_X ? localAngle.x : localAngle.y;


            // The step is speed × scale × mTime, and mTime climbs to 1 over one second of
            // accumulated deltaTime, so the rotation eases in. Example: speed 90, scale 0.5, mTime
            // 0.2 and a negative rate give -9 degrees.
            angle += rotationSpeed * scale * mTime * plusOrMinus;

            // A single wrap brings the angle back into the 0 to 360 span that the ranges from Init
            // use.
            if (angle < 0) {
                angle += 360;
            }else if(angle > 360) {
                angle -= 360;
            }

            // isClamped stops the upper-edge check below from overriding a snap to the lower edge.
            bool isClamped = false;

            // If the angle is below range 0 and outside range 1, it snaps to range 0's lower edge
            // when Utility.SignDel of the gap to that edge is smaller than that of the gap to
            // range 1's upper edge. Example with [70,100] and [100,130]: angle 60 is below 70 and
            // outside [100,130], so the gaps 10 and 70 are compared.
            if (mDecision[0].Min > angle) {
                if(mDecision[1].Max < angle || mDecision[1].Min > angle) {
                    if (Utility.SignDel(mDecision[0].Min - angle) < Utility.SignDel(mDecision[1].Max - angle)) {
                        angle = mDecision[0].Min;
                        isClamped = true;
                    }
                }
            }

            // If the angle is above range 1 and outside range 0, it snaps to range 1's upper edge.
            // With [70,100] and [100,130], angle 140 becomes 130.
            if (!isClamped && mDecision[1].Max < angle) {
                if (mDecision[0].Max < angle || mDecision[0].Min > angle) {
                    angle = mDecision[1].Max;
                }
            }

            if (mRotationStatus == RotationStatus.Rotation_X) {
                localAngle.x = angle;
            } else {
                localAngle.y = angle;
            }

            // Writes back the whole vector, then advances the ramp timer, capped at 1.
            mRotationObject.localEulerAngles = localAngle;
            mTime = UnityEngine.Mathf.Clamp01(mTime + UnityEngine.Time.deltaTime);

        }

        /// <summary>
        /// 時間減算更新
        /// </summary>
        public void SubTimeUpdate() {
            // Lets the ramp decay while input is released, so a later push in the same direction
            // can resume from a partial ramp rather than from zero. The timer is floored at 0.
            mTime = UnityEngine.Mathf.Clamp01(mTime - UnityEngine.Time.deltaTime);
        }

        /// <summary>
        /// 時間をリセットする
        /// </summary>
        public void SubTime() {
            // Hard reset of the ramp; unlike a sign change, this leaves signDecision as it was.
            mTime = 0;
        }
    }

    /// <summary>
    /// オブジェクトに立体感を作る
    /// </summary>
    [System.Serializable]
    public class SpriteParentObject {

        /// <summary>
        /// 親オブジェクト
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("親オブジェクト")]
        public UnityEngine.GameObject ParentObject;


        /// <summary>
        /// 画層オブジェクトテーブル
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("画層オブジェクトテーブル")]
        public SpriteTable[] SpriteTableField;

        /// <summary>
        /// One layer entry: a name shown only in the inspector, plus a tk2dSprite whose transform
        /// SetLocalScaleX forwards to.
        /// </summary>
        [System.Serializable]
        public class SpriteTable {

            /// <summary>
            /// オブジェクトの名前
            /// </summary>
            [UnityEngine.SerializeField]
            [UnityEngine.HeaderAttribute("オブジェクトの名前")]
            private string name;

            /// <summary>
            /// 画層オブジェクト
            /// </summary>
            [UnityEngine.SerializeField]
            [UnityEngine.HeaderAttribute("画層オブジェクト")]
            public tk2dSprite Sprite;


            /// <summary>
            /// X軸のスケール変更を一緒に交互に行う
            /// </summary>
            /// <param name="Scale">比率</param>
            public void SetLocalScaleX(float Scale) {
                Sprite.transform.SetLocalScaleX(Scale);
            }

        }

        /// <summary>
        /// position, localPosition and localScale all forward to ParentObject's transform, so
        /// ParentObject must be assigned before any of them is used.
        /// </summary>
        public UnityEngine.Vector3 position {
            set {
                ParentObject.transform.position = value;
            }

            get {
                return ParentObject.transform.position;
            }
        }

        public UnityEngine.Vector3 localPosition {
            set {
                ParentObject.transform.localPosition = value;
            }

            get {
                return ParentObject.transform.localPosition;
            }
        }

        public UnityEngine.Vector3 localScale {
            set {
                ParentObject.transform.localScale = value;
            }

            get {
                return ParentObject.transform.localScale;
            }
        }

        /// <summary>
        /// オブジェクトのActiveを変更
        /// </summary>
        /// <param name="Active">Activeにするかどうか</param>
        public void SetActive(bool Active) {
            ParentObject.SetActive(Active);
        }
    }

	/// <summary>
    /// 各倍率を持つ時に使われる構造体
    /// </summary>
	[System.Serializable]
	public class StatusNum<T> {

        /// <summary>
        /// 倍率を持つステータスを指定する
        /// </summary>
		[UnityEngine.HeaderAttribute("比較するステータス")] 	public T Status;

        /// <summary>
        /// 比較するステータスの数(defaultは0)
        /// </summary>
		[UnityEngine.HeaderAttribute("比較するステータスの数")] 	public int Num;

        /// <summary>
        /// Num starts at 0 for instances built in code; Unity's serializer then overwrites it with
        /// the saved value.
        /// </summary>
        public StatusNum() {
            Num = 0;
        }
	}

    /// <summary>
    /// 判定構造体
    /// 複数
    /// </summary>
    /// <typeparam name="T">戻り値</typeparam>
    [System.Serializable]
    public class DecisionArrayCorrection<T> {

        /// <summary>
        /// 比較する数字
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("比較する数")] public T Decision;

        /// <summary>
        /// 補正値(複数)
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("補正値(複数)")] public T[] Num;

    }

    /// <summary>
    /// ゲームオブジェクトの配列
    /// </summary>
    [System.Serializable]
    public class ArrayObject {

        /// <summary>
        /// オブジェクト配列
        /// </summary>
        [UnityEngine.HeaderAttribute("オブジェクト配列")]
        [UnityEngine.SerializeField]
        public UnityEngine.GameObject[] Objects;

        /// <summary>
        /// オブジェクトのActiveを変更
        /// </summary>
        /// <param name="Active">Activeにするかどうか</param>
        public void SetActive(bool Active) {
            // Every element of Objects must be assigned; a null entry throws partway through and
            // leaves the earlier entries already changed.
            for (int i = 0; i < Objects.Length; i++) {
                Objects[i].SetActive(Active);
            }
        }
    }

    /// <summary>
    /// Pairs a start marker with a move-target marker. The start position is taken from
    /// m_InitPosObject on the first call to either method and then kept fixed, while MoveObject
    /// reads m_MovePosObject fresh on every call.
    /// </summary>
    [System.Serializable]
    public class DefinedMoveObject {

        /// <summary>
        /// 初期位置オブジェクト
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("初期位置オブジェクト")] private UnityEngine.Transform m_InitPosObject;

        /// <summary>
        /// 移動位置オブジェクト
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("移動位置オブジェクト")] private UnityEngine.Transform m_MovePosObject;



        /// <summary>
        /// Shared by both methods, so the start position is captured only once per instance.
        /// </summary>
        private bool isInit = false;

        private UnityEngine.Vector3 mInitPos;



        /// <summary>
        /// 移動位置を取得
        /// </summary>
        /// <returns></returns>
        public UnityEngine.Vector3 MoveObject() {
            if (isInit == false) {
                mInitPos = m_InitPosObject.position;
                isInit = true;
            }
            // This is not cached, so moving the target marker later changes what this returns.
            return m_MovePosObject.position;
        }

        /// <summary>
        /// 初期位置
        /// </summary>
        /// <returns></returns>
        public UnityEngine.Vector3 InitObject() {
            if (isInit == false) {
                mInitPos = m_InitPosObject.position;
                isInit = true;
            }
            return mInitPos;
        }
    }
}
