/*
 * Looks up per-map fog colours, fog distances, ambient colours and water motion from an
 * editor-made Unity asset. Values sit in a nested table, map then weather then time slot then
 * camera slot, with fish and water fog groups inside each camera entry, plus a separate per-map
 * table of water scale and speed by camera slot. Every public getter first turns the time number
 * into a slot with WeatherToTimeChange and the camera number into a slot with GetUseCameraNum,
 * then indexes the table directly, so map and weather numbers must be valid array indices.
 */
using UnityEngine;

public class MapColorSettingParameter : ScriptableObject
{

#pragma warning disable 0649 // SerializeFieldによるアサインの警告を無視
    [Header("/=============マップの読み込み時のパラメーター===============/")]
    [SerializeField]
    private MapColorParameter[] m_MapColorParameter;        //  マップの色のパラメーター
    [Header("/=============カメラのマスクパラメータ===============/")]
    [SerializeField]
    private CameraMaskParameter[] m_CameraMaskParameter;    //  カメラのマスクパラメータ

#pragma warning restore 0649 // SerializeFieldによるアサインの警告を無視

    // 内部クラス

    //天候別水中フォグのカラー(天候色固有)
    [System.Serializable]
    private class WatColorParameter {
        /// <summary>
        /// Read by the WaterFog getters through the WaetrColorParameter member of the selected
        /// camera entry.
        /// </summary>
        [Header("フォグのスタート地点")]
        public float CameraStartFog;        //  カメラの起点のフォグ
        [Header("フォグの終了地点")]
        public float CameraEndFog;          //  カメラの終点のフォグ
        [Header("カメラのフォグの色")]
        public Color FogColor;              //  フォグの色
        [Header("FogOn関数のフォグの色")]
        public Color FogOnFogColor;         //  FogOn関数フォグの色
    }

    //カメラごとのフォグパラメーター
    [System.Serializable]
    private class CameraColorParameter
    {
        [SerializeField]
        [Header("仕様動作名")]
        private string Name;                    //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)

        [Header("フォグのスタート地点")]
        public float CameraStartFog;            //  カメラの起点のフォグ
        [Header("フォグの終了地点")]
        public float CameraEndFog;              //  カメラの終点のフォグ
        [Header("カメラのフォグの色")]
        public Color FogColor;                  //  フォグの色
        [Header("FogOn関数のフォグの色")]
        public Color FogOnFogColor;             //  FogOn関数フォグの色
        /// <summary>
        /// Read by the FishFog and fish ambient getters for the same map, weather, time and camera
        /// slot as the camera fog values.
        /// </summary>
        [Header("[魚ののフォグパラメーター]")]
        public FishColorParameter FisParameter; //  魚のフォグのパラメーター
        [Header("[水上の水中フォグのカラーパラメーター(水上のみ)]")]
        public WatColorParameter WaetrColorParameter;   //  水中フォグのカラーパラメーター(水上のみ)
    }

    //フォグの色(魚と時間経過次第での色が変わるヤツ)
    [System.Serializable]
    private class FishColorParameter
    {
        [Header("フォグのスタート地点")]
        public float CameraStartFog;        //  カメラの起点のフォグ
        [Header("フォグの終了地点")]
        public float CameraEndFog;          //  カメラの終点のフォグ
        [Header("ジャンプ中のアンビエントカラー")]
        public Color JunpAmbientColor;      //  フォグの色(ジャンプ中)
        [Header("ファイト中のアンビエントカラー")]
        public Color FightAmbientColor;     //  フォグの色(ファイト中)
    }

    //時間ごとのフォグパラメータ
    [System.Serializable]
    private class TimeColorParameter
    {
        [Header("[時間名]")]
        [SerializeField]
        private string Name;                                    //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)
        /// <summary>
        /// Indexed by the slot from GetUseCameraNum, so it needs an entry for every slot the camera
        /// mask list can return.
        /// </summary>
        [Header("[カメラフォグのフォグパラメーター]")]
        public CameraColorParameter[] CameraParameter = new CameraColorParameter[2];  //  カメラ毎のフォグパラメータ
    }

    //天気ごとのフォグパラメーター（時間ごとのフォグパラメーターをパックにしたもの）
    [System.Serializable]
    private class WeatherColorParameter
    {
        [SerializeField]
        [Header("/*天気名*/")]
        private string Name;                                            //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)
        /// <summary>
        /// Indexed by the slot from WeatherToTimeChange, which yields only 0, 1 or 2.
        /// </summary>
        [Header("/*時間のフォグパラメーター*/")]
        public TimeColorParameter[] TimeParameter = new TimeColorParameter[4];     //  時間ごとのフォグパラメーター
    }

    // カメラごとの波のスケールパラメーター
    [System.Serializable]
    private class CameraWaterScaleParameter
    {
        [SerializeField]
        [Header("仕様動作名")]
        private string Name;                        //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)
        /// <summary>
        /// The Range attribute limits only the inspector slider to 0.02 through 0.15.
        /// </summary>
        [Header("[波のスケール(水上のみ)]")]
        [Range(0.02f, 0.15f)]
        public float WaterScale;                    //  波のスケール
        [Header("[水のスピード]")]
        public Vector4 WaterSpeed;                  //  水のスピード
    }

    //マップごとのフォグパラメータ
    [System.Serializable]
    private class MapColorParameter 
    {
        [Header("||ステージ名||")]
        [SerializeField]
        private string Name;                                            //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)
        /// <summary>
        /// Indexed directly by weatherNum, so its order must follow the integer values of
        /// GameManager.Weather.
        /// </summary>
        [Header("||ステージフォグのフォグパラメーター||")]
        public WeatherColorParameter[] WeatherParameter= new WeatherColorParameter[3];  //  天候別のフォグパラメータ
        /// <summary>
        /// Indexed by camera slot alone, so water scale and speed are the same for every weather
        /// and time on a map.
        /// </summary>
        [Header("||カメラ毎の波のスケールパラメーター||")]
        public CameraWaterScaleParameter[] CameraWaterScaleParameter = new CameraWaterScaleParameter[3];    //  カメラ毎の波のスケールパラメーター
    }

    //使用出来るカメラのマスクパラメータ
    [System.Serializable]
    private class CameraMaskParameter
    {
        [SerializeField]
        [Header("仕様動作名")]
        private string Name;                                //  OdinInspectorで設定状態を確認しやすくするための仕様状態名(実際に使用していない)
        /// <summary>
        /// GetUseCameraNum picks the first entry whose mask has the camera's bit, so a camera set
        /// in two entries maps to the earlier one.
        /// </summary>
        [EnumMask]
        [SerializeField]
        [Header("使用カメラ(複数個選択可能)")]
        private StageCameraManager.CameraType CameraType;   //  使用カメラのマスク
        public StageCameraManager.CameraType GetCameraType
        {
            get
            {
                return CameraType;
            }
        }
    }

    // 時間から天候に該当する時間を判定
    private int WeatherToTimeChange(int weatherNum,int timeNum)
    {
        switch ((GameManager.Weather)weatherNum)
        {
            case GameManager.Weather.Sunny:
            case GameManager.Weather.Cloudiness:
            case GameManager.Weather.Rainy:
                // For Sunny, Cloudiness and Rainy, time numbers 0 and 1 share slot 0, 2 maps to
                // slot 1 and 3 to slot 2; for example timeNum 3 gives slot 2.
                if(timeNum <= 1)
                {
                    return 0;
                }
                if (timeNum == 2)
                {
                    return 1;
                }
                if (timeNum == 3)
                {
                    return 2;
                }
                // Any other time number, including negatives, falls back to slot 0.
                return 0;
        }
        // Weather values outside the three listed cases always use slot 0.
        return 0;
    }


    //	カメラのフォグの色を取得
    public Color CameraFogColor(int mapNum,int weatherNum,int timeNum,int cameraNum)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        // Each index is used without a bounds check, so an invalid map or weather number, or a
        // table shorter than a resolved slot, throws IndexOutOfRangeException.
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FogColor;
    }
    //	カメラのFogOn関数のフォグの色を取得
    public Color CameraFogOnColor(int mapNum, int weatherNum, int timeNum, int cameraNum)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FogOnFogColor;
    }
    //	カメラのフォグのスタートを取得
    public float CameraFogStart(int mapNum, int weatherNum, int timeNum, int cameraNum)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].CameraStartFog;
    }
    //	カメラのフォグの終了地点を取得
    public float CameraFogEnd(int mapNum, int weatherNum, int timeNum, int cameraNum)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].CameraEndFog;

    }

    //  水中のFogOn関数のフォグの色を取得
    public Color WaterFogOnColor(int mapNum, int weatherNum, int timeNum,int cameraNum=0)
    {
        // With the default cameraNum of 0 the search looks for bit 0, mask value 1, in the camera
        // masks.
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].WaetrColorParameter.FogOnFogColor;
    }

    //  水中のフォグの色を取得
    public Color WaterFogColor(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].WaetrColorParameter.FogColor;
    }
    //  水中のフォグのスタート地点を取得
    public float WaterFogStart(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].WaetrColorParameter.CameraStartFog;
    }
    //  水中のフォグの終了場所を取得
    public float WaterFogEnd(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].WaetrColorParameter.CameraEndFog;
    }

    //	魚のファイト中のアンビエントカラーを取得
    public Color FishFightAmbientFog(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FisParameter.FightAmbientColor;
    }
    //	魚のジャンプ中のアンビエントカラーを取得
    public Color FishJumpAmbientFog(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FisParameter.JunpAmbientColor;
    }
    //	魚のフォグのスタートを取得
    public float FishFogStart(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FisParameter.CameraStartFog;
    }
    //	魚のフォグの終了地点を取得
    public float FishFogEnd(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].WeatherParameter[weatherNum].TimeParameter[chengeTime].CameraParameter[useCameraNum].FisParameter.CameraEndFog;
    }


    //	カメラの波のスケールを取得(水上のみ)
    public float WaterScale(int mapNum, int weatherNum, int timeNum,int cameraNum=0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        // Looked up by map and camera slot only, so the result is the same for every weather and
        // time.
        return m_MapColorParameter[mapNum].CameraWaterScaleParameter[useCameraNum].WaterScale;
    }

    //	カメラの水のスピードを取得
    public Vector4 WaterSpeed(int mapNum, int weatherNum, int timeNum, int cameraNum = 0)
    {
        int chengeTime = WeatherToTimeChange(weatherNum, timeNum);
        int useCameraNum = GetUseCameraNum(mapNum, weatherNum, timeNum, cameraNum);
        return m_MapColorParameter[mapNum].CameraWaterScaleParameter[useCameraNum].WaterSpeed;
    }


    //	使用出来るカメラ番号を取得
    public int GetUseCameraNum(int mapNum,int weatherNum,int timeNum,int cameraNum)
    {
        // Returns the position of the first mask entry containing bit cameraNum. Example: masks
        // 0b011 and 0b100 with cameraNum 2: 0b011 & 0b100 is 0, the second matches, so slot 1 is
        // returned.
        for (int n = 0; n < m_CameraMaskParameter.Length; n++)
        {
            if(((int)m_CameraMaskParameter[n].GetCameraType & (1 << cameraNum)) != 0)
            {
                return n;
            }
        }
        // When no entry matches, an error is logged through DebugManager and slot 0 is returned so
        // callers still get a value.
        Singleton<DebugManager>.Instance.DebugLogError("存在しないカメラです:");
        return 0;
    }

}
