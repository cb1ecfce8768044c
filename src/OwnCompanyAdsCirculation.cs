using UnityEngine;

public class OwnCompanyAdsCirculation : MonoBehaviour {
	[System.Serializable]
	public struct URLNameTable {
		[SerializeField]
		[Header("名前")]
		string name;

		[Header("URL")]
		public URLNameLocalize URLName;
	}

	[System.Serializable]
	public struct URLNameLocalize {
		[Header("日本語版")]
		public string Url_jp;
		[Header("英語版")]
		public string Url_en;
	}

	static readonly string[] adAnalyticsName = {
		"FlyFishingII",
		"BassFishing3D",
		"BassFishing3DII",
		"MoreGames",
	};

	static readonly string[] adSpriteName = {
		"ad18",
		"ad00",
		"ad17",
		"moregames",
	};
	
	[SerializeField]
	tk2dSprite[] ads;
	[Header("広告のURL(Android)")]
	[SerializeField]
	URLNameTable[] m_URLNameTable_Android;
	[SerializeField]
	[Header("広告のURL(ios)")]
	URLNameTable[] m_URLNameTable_ios;

	int nextDisplayAdsIndex;

	bool amazonFlag;

	[SerializeField]
	[Header("広告の最大数")]
	int totalAdsCount = 4;

	[SerializeField]
	[Header("広告の最大数(ios)")]
	int totalAdsCount_ios = 16;

	public void Change() {

		// Players with BuyUpgrade get no banners, but the index still advances below.
		if ( Singleton<GameManager>.Instance.PlayerData.BuyUpgrade ) {
			for(int i = 0 ; i < ads.Length ; ++i){
				ads[i].gameObject.SetActive(false);
			}
		}
	
		// Read the saved index before drawing; CirculateAdsIndex must run after SetAdsSprites so
		// this call shows the current index rather than the next one.
		nextDisplayAdsIndex = Singleton<GameManager>.Instance.NextDisplayOwnCompanyAdIndex;
		SetAdsSprites();
		CirculateAdsIndex();
	}
	
	private void CirculateAdsIndex(){
		// Advance past the banners just shown and save, so the next call starts on new ones. With
		// 2 banners, 4 total and index 3, the next index is 1.
		nextDisplayAdsIndex = ( nextDisplayAdsIndex + ads.Length ) % totalAdsCount;
		
		Singleton<GameManager>.Instance.NextDisplayOwnCompanyAdIndex = nextDisplayAdsIndex;
		Singleton<GameManager>.Instance.Save();
	}
	
	private string MakeAdsSpriteNameRuntimePlatform( int adsIndex )
	{
		// Any language other than Japanese falls back to the English sprite.
		string lanStr = LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? "_jp" : "_en";

		return adSpriteName[adsIndex] + lanStr;
	}

	private string MakeAdsSpriteName( int adsIndex ){
		string lanStr = LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? "_jp" : "_en";
		string spriteName = adSpriteName[adsIndex] + lanStr;

		return spriteName;
	}

	private void SetAdsSprites(){
		for(int i = 0 ; i < ads.Length ; ++i ){
			// Banner i shows slot (index + i) mod totalAdsCount, so the row wraps to slot 0. With
			// index 3 and 4 slots, the banners show slots 3 and 0.
			ads[i].SetSprite( MakeAdsSpriteNameRuntimePlatform( (nextDisplayAdsIndex + i) % totalAdsCount ) );
		}
	}

	public void PressAdButton0(){
		PressAdButton( 0 );
	}
	public void PressAdButton1(){
		PressAdButton( 1 );
	}

	private void PressAdButton( int num ){
		string[] url = {
			"fly2/gp",
			"apps/android_bass_",
			"apps/android_bass3_",
			"apps/gp",
		};
		// The Amazon check runs after the iPad check, so the Amazon page wins when both apply.
		url[url.Length-1] = SystemInfo.deviceModel.Contains("iPad")? "apps/ipad" : url[url.Length-1];
		url[url.Length-1] = amazonFlag? "apps/amazon" : url[url.Length-1];

		// Change has already moved the saved index past the banners shown, so the tapped banner is
		// num after the saved index less the banner count. Adding totalAdsCount first keeps the left
		// side non-negative, because C# % keeps the sign of the dividend. With 2 banners, 4 slots,
		// saved index 0 and button 0, this gives 2.
		int index = ( totalAdsCount + Singleton<GameManager>.Instance.NextDisplayOwnCompanyAdIndex + num - ads.Length ) % totalAdsCount;

		string urlstr = "http://www.studio.example/";
		var URLNameTable = m_URLNameTable_Android[index];
		urlstr += url[index];
		if(index == url.Length-1){
			urlstr += LanguageManager.Instance.inLanguage == SystemLanguage.Japanese? "_jp" : "";
			urlstr += ".html";
		}else if(adAnalyticsName[index] == "FlyFishingII"){
			urlstr += LanguageManager.Instance.inLanguage == SystemLanguage.Japanese? "-jp" : "";
			urlstr += ".html";
		}else{
			urlstr += LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? "jp" : "en";
			urlstr += ".html";
		}

		// The page opened comes from the Android table entry, with the URL chosen by language.
		Application.OpenURL(LanguageManager.Instance.inLanguage == SystemLanguage.Japanese ? URLNameTable.URLName.Url_jp: URLNameTable.URLName.Url_en);

		// Logs the tap under the slot's analytics name.
		GoogleAnalyticsV3.instance.LogEvent("PushBanner", adAnalyticsName[index], "Label", 0);	
	}
}
