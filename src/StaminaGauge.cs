/*
 * Each frame it reads the player's stamina ratio, scales the tk2d bar by it and fades the bar
 * colour between green, yellow and red at the 0.5 and 0.25 thresholds, pulsing the frame while
 * red. It also rotates which of three text objects (stamina, level with experience, attack level)
 * is visible on a DefineTable timer, rewriting all three texts each frame. OnEnable resets colour
 * state and the text cycle, so a reopened gauge starts green on the stamina text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaGauge : MonoBehaviour 
{
	//ゲージカラー状態
	public enum ColorBarState{Green,Yellow,Red};
    /// <summary>
    /// These values index m_TextObject, and Num closes the cycle, so the array needs at least three
    /// entries in this order.
    /// </summary>
    private enum TextStatus
    {
        Stamina,
        Level,
        AttackLevel,
        Num,
    }
    

    //色の割合
    private const float GreenRate = 0.5f;
	private const float YellowRate = 0.25f;
	/// <summary>
	/// mColorTimer grows by 5 per second, so a fade reaches its target colour in 0.2 seconds.
	/// </summary>
	private const float ColorChangeSpeed = 5f;

    private const string Slash = "/";

	//スタミナゲージ
	[SerializeField]
	private tk2dSprite m_FishLifeGaugeBar;
	[SerializeField]
	private tk2dSprite m_FishLifeGaugeFrame;
	/// <summary>
	/// Added to alpha once per frame while red, so the pulse speed follows the frame rate.
	/// </summary>
	[SerializeField]
	private float mColorChange;

    //で数値を変えていく
    [SerializeField]
    private UnityEngine.UI.Text m_StaminaNumText;

    [Header("レベルのText")]
    [SerializeField]
    private Text m_LevelNumText;

    [SerializeField][Header("次のレベルの経験値のText")]
    private Text m_NextLvNumText;

    [Header("アタックのレベル")]
    [SerializeField]
    private Text m_AttackLvText;

    [SerializeField][Header("テキストのオブジェクト")]
    private GameObject[] m_TextObject;

    [Header("Lvのテキスト")]
    [SerializeField]
    private string m_LvText;

    [SerializeField][Header("NextLvのテキスト")]
    private string m_LvNextText;

    [SerializeField][Header("スペーステキスト")]
    private string m_SpacetText;
    
    //カラー色判定//

    //色のテーブル
    private Color[] ColorTable =
	new Color[]{
		Color.green,
		Color.yellow,
		Color.red,
	};

	//カラー状態
	private ColorBarState mColorBarState;
	private ColorBarState mPrevColorBarState;

	//遷移する色
	private Color mCurrentColor;
	private Color mTargetColor;

	//色の遷移時間計測用タイマー
	private float mColorTimer;

    //カラー色判定//

	//Animation
	private bool mIsRampage;
	private float alpha;

    //Textの更新処理
    private TextStatus m_TextStatus;
    /// <summary>
    /// Seconds left until the visible text switches to the next TextStatus.
    /// </summary>
    private float mTextChangeTimer;

	void OnEnable()
	{
		//ゲージカラーを初期化//

		m_FishLifeGaugeBar.color = Color.green;

		mCurrentColor = Color.green;
		mTargetColor = Color.green;

		mColorBarState = ColorBarState.Green;
		mPrevColorBarState = ColorBarState.Green;

        m_TextStatus = TextStatus.Stamina;

        // m_TextObject needs an entry for each TextStatus, in enum order.
        for(int i = 0;i < (int)TextStatus.Num; ++i)
        {
            m_TextObject[i].SetActive(i == (int)m_TextStatus);
        }
        // The cycle restarts with a full interval on each enable.
        mTextChangeTimer = Singleton<DefineTable>.Instance.GameParame.GUI_StaminaGUITextChangeTime;

		//ゲージカラーを初期化//
	}

	void Update () 
	{
		//スタミナゲージ//
		float ratio = Singleton<PlayerManager>.Instance.Player.NowStamina/Singleton<PlayerManager>.Instance.Player.MaxStamina;

		// Set only when the ratio crosses into a different band, which restarts the fade below.
		bool isColorChange = false;

		//割合に応じてゲージカラー変更指示を出す//

		if(ratio > GreenRate)
		{
			if(mColorBarState != ColorBarState.Green)
			{
				mPrevColorBarState = mColorBarState;
				mColorBarState = ColorBarState.Green;
				isColorChange = true;
			}
		}
		else if(ratio <= GreenRate && ratio > YellowRate)
		{
			if(mColorBarState != ColorBarState.Yellow)
			{
				mPrevColorBarState = mColorBarState;
				mColorBarState = ColorBarState.Yellow;
				isColorChange = true;
			}
		}
		else
		{
			if(mColorBarState != ColorBarState.Red)
			{
				mPrevColorBarState = mColorBarState;
				mColorBarState = ColorBarState.Red;
				isColorChange = true;
			}
		}


		//残量が１ミリでもあったら、0にならない様にする
		if(ratio <= 0.01f)
			ratio = 0.01f;
		// The bar width is floored at 0.01 after the band is chosen, so an empty stamina still
		// shows a sliver; 0 stamina gives scale 0.01.
		m_FishLifeGaugeBar.transform.localScale = new Vector3(ratio,1f,1f);

		//色の変更が必要ならば色変更用パラメータセット//
		if(isColorChange)
		{
			// A fade starts from the previous band's table colour, not the colour currently shown,
			// so a band change mid-fade snaps back to that colour first.
			mCurrentColor = ColorTable[(int)mPrevColorBarState];
			mTargetColor = ColorTable[(int)mColorBarState];
			mColorTimer = 0;
		}


		//ゲージの色を変更//
		m_FishLifeGaugeBar.color = Color.Lerp(mCurrentColor,mTargetColor,mColorTimer);

		// The timer keeps growing after a fade ends; Color.Lerp clamps t at 1, so the target
		// colour holds.
		mColorTimer += Time.deltaTime * ColorChangeSpeed;
		

		//Animation
		if(mColorBarState == ColorBarState.Red)
		{
			alpha += mColorChange;
			Color frameColor = m_FishLifeGaugeFrame.color;
			// Only g and b follow Sin(alpha) while r and a keep their values, so the frame swings
			// toward red as the sine falls.
			frameColor.g = Mathf.Sin(alpha);
			frameColor.b = Mathf.Sin(alpha);
			m_FishLifeGaugeFrame.color = frameColor;
		}
		else//色復帰//
		{
			// Outside red, the phase is zeroed and the frame restored to opaque white.
			mIsRampage = false;
			alpha = 0;
			Color tempC = m_FishLifeGaugeFrame.color;
			tempC.r = 1;
			tempC.g = 1;
			tempC.b = 1;
			tempC.a = 1;
			m_FishLifeGaugeFrame.color = tempC;
		}


        //Text内容の更新//
        mTextChangeTimer -= Time.deltaTime;
        if (mTextChangeTimer < 0f)
        {
            mTextChangeTimer = Singleton<DefineTable>.Instance.GameParame.GUI_StaminaGUITextChangeTime;
            // The status steps Stamina, Level, AttackLevel and wraps back to Stamina on reaching
            // Num.
            m_TextStatus += 1;
            if(m_TextStatus == TextStatus.Num)
            {
                m_TextStatus = TextStatus.Stamina;
            }
        }

        //スタミナの計算
        if(Singleton<PlayerManager>.Instance.Player.NowStamina <= 1f)
        {
            // At or below 1 the value rounds up so a nearly empty gauge reads 1 instead of 0;
            // above that it floors, so 57.8 reads 57.
            m_StaminaNumText.text = Mathf.CeilToInt(Singleton<PlayerManager>.Instance.Player.NowStamina).ToString() + Slash + Singleton<PlayerManager>.Instance.Player.MaxStamina.ToString();
        }
        else
        {
            m_StaminaNumText.text = Mathf.FloorToInt(Singleton<PlayerManager>.Instance.Player.NowStamina).ToString() + Slash + Singleton<PlayerManager>.Instance.Player.MaxStamina.ToString();
        }
			

        //次のレベルの成長と今のレベル

        //レベルごとの経験値
        int lastLvExpPoint = 0;
        int currentLvPoint = 0;

        //詳しくやる
        if (Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionLevel > Singleton<GameManager>.Instance.PlayerData.LV)
        {
            // currentLvPoint is the denominator shown with the experience text. Below
            // EXPCorrectionLevel it is round(LV*BaseExpNum*EXPCorrectionVolume): LV 4, base 100,
            // volume 0.5 gives 200.
            currentLvPoint += Mathf.RoundToInt(Singleton<GameManager>.Instance.PlayerData.LV * Bass3Define.BaseExpNum * Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionVolume);
        }
        else
        {
            // At or above EXPCorrectionLevel the corrected part covers levels up to
            // EXPCorrectionLevel-1 and the rest uses the plain base. Correction level 10 and LV 12
            // give 9*100*0.5 + 3*100 = 750.
            currentLvPoint += Mathf.RoundToInt((Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionLevel - 1) * Bass3Define.BaseExpNum * Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionVolume);
            currentLvPoint += (Singleton<GameManager>.Instance.PlayerData.LV - (Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionLevel - 1)) * Bass3Define.BaseExpNum;
        }

            // lastLvExpPoint sums the amounts for levels 1 to LV-1, so EXP minus it is the
            // progress within the current level.
            for (int i = 1; i < Singleton<GameManager>.Instance.PlayerData.LV; ++i)
            {
                //補正値が書き込まれているとき
                if (Singleton<DefineTable>.Instance.PlayerParame.GetEXPCorrection(i + 1) != 1)
                {
                    // An entry other than 1 in GetEXPCorrection(i+1) replaces the split formula
                    // for that level with round(i*BaseExpNum*correction).
                    lastLvExpPoint += Mathf.RoundToInt(i * Bass3Define.BaseExpNum * Singleton<DefineTable>.Instance.PlayerParame.GetEXPCorrection(i + 1));
                }
                else
                {
                    lastLvExpPoint += Mathf.RoundToInt((Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionLevel - 1) * Bass3Define.BaseExpNum * Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionVolume);
                    lastLvExpPoint += Mathf.RoundToInt((i - (Singleton<DefineTable>.Instance.PlayerParame.EXPCorrectionLevel - 1)) * Bass3Define.BaseExpNum);
                }
            }

            // The text reads m_SpacetText, then m_LvNextText, then progress, a slash and
            // currentLvPoint.
            m_NextLvNumText.text = m_SpacetText + m_LvNextText + (Singleton<GameManager>.Instance.PlayerData.EXP - lastLvExpPoint) + Slash + currentLvPoint;
        m_LevelNumText.text = Singleton<GameManager>.Instance.PlayerData.LV.ToString();
		// The attack parameter for PlayerLV is shown over a fixed 100.
		m_AttackLvText.text = Singleton<DefineTable>.Instance.PlayerParame.GetAttackParameter(Singleton<GameManager>.Instance.PlayerLV).ToString() + Slash + "100";

        // Visibility is reapplied every frame, so a timer switch takes effect on the same frame.
        for (int i = 0; i < (int)TextStatus.Num; ++i)
        {
            m_TextObject[i].SetActive(i == (int)m_TextStatus);
        }
        //スタミナ//

    }
}
