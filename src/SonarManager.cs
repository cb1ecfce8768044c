/*
 * A singleton that owns the SonarIcon slots and the sonar icon sprites. Callers assign a fish to
 * slot count through setTargetFishIndex, which resolves the fish through FishManager and passes -1
 * with FishType.None when none is found. In each LateUpdate it keeps the mask RectTransform at the
 * tk2d sonar sprite's x,y position and scale, so the mask follows the sprite.
 */
using UnityEngine;

public class SonarManager : Singleton<SonarManager>
{
    /// <summary>
    /// getSonarIconSprite indexes m_SonarIconSprite by these values, so the array needs its entries
    /// in this order.
    /// </summary>
    public enum SonarIconType
    {
        Normal, //通常の釣り針
        Wide,   //探索機が使われたとき
        Num,
    }

    public const int NormalSonarIconMax = 25;

    //Inspectorから設定する変数群
    [SerializeField]
    private SonarIcon[] m_SonarIcon;
    [SerializeField]
    private RectTransform m_MaskRectTrans;
    [SerializeField]
    private tk2dSprite m_SonarSprite;
    [SerializeField]
    private Sprite[] m_SonarIconSprite;
    [SerializeField]
    public float mRangeRate;
    

    private void Start()
    {
    }

    void Update()
    {
    }

    private void LateUpdate()
	{
        //マスク画像の位置修正
        m_MaskRectTrans.transform.SetPositionX(m_SonarSprite.transform.position.x);
        m_MaskRectTrans.transform.SetPositionY(m_SonarSprite.transform.position.y);
        m_MaskRectTrans.transform.localScale = m_SonarSprite.scale;
    }

    public void setTargetFishIndex(int count, int index, SchoolChild.SizeType sizeType)
    {
        // A slot with no SonarIcon assigned is skipped without error.
        if (m_SonarIcon[count])
        {
            // No fish (-1, or one already caught) hands -1 on, so the icon hides its blip.
            Fish fish = Singleton<FishManager>.Instance.getFish(index);
            m_SonarIcon[count].setTargetFishIndex(fish ? index : -1, fish ? fish.getFishType() : FishManager.FishType.None, sizeType);
        }
    }
    public int getTargetFishIndex(int count) { return this.m_SonarIcon[count].getTargetFishIndex(); }
    public Sprite getSonarIconSprite(SonarIconType sonarIconType) { return this.m_SonarIconSprite[(int)sonarIconType]; }
    public float RangeRate { get { return this.mRangeRate; } }
}
