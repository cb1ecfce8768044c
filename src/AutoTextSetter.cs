using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// テキストファイルから文字列を読み込んで表示する
/// The file is a TextAsset in Resources at "Text/jp/<file>" or "Text/en/<file>" by the language,
/// one entry per line; line `index` goes to the Text or tk2dTextMesh on this object.
/// </summary>
public class AutoTextSetter : MonoBehaviour
{
	/// <summary>
	/// 言語別フォルダの手前
	/// </summary>
	private const string TextRoot = "Text/";

	/// <summary>
	/// テキストファイル名 ("common/fish_name" など、言語フォルダ以下のパス)
	/// </summary>
	[SerializeField]
	private string m_TextFileName;

	/// <summary>
	/// 表示する行
	/// </summary>
	[SerializeField]
	private int m_TextIndex = 0;

	/// <summary>
	/// 呼び出し側から読み込まれたか (開始時の読み込みで上書きしない)
	/// </summary>
	private bool mIsLoaded = false;

	void Start()
	{
		if (!mIsLoaded && !string.IsNullOrEmpty(m_TextFileName))
		{
			LoadText(m_TextIndex);
		}
	}

	/// <summary>
	/// ファイル名を変えて読み込む
	/// </summary>
	public void setTextFileName(string file, int index = 0)
	{
		LoadText(index, file);
	}

	/// <summary>
	/// index 行目を表示する。path を渡せばそのファイルに切り替える
	/// </summary>
	public void LoadText(int index, string path = null)
	{
		if (path != null)
		{
			m_TextFileName = path;
		}
		m_TextIndex = index;
		mIsLoaded = true;

		string language = LanguageManager.Instance.NotJapaneseLanguage() ? "en" : "jp";
		TextAsset asset = Resources.Load<TextAsset>(TextRoot + language + "/" + m_TextFileName);
		if (asset == null)
		{
			Debug.LogError("AutoTextSetter: no text file " + TextRoot + language + "/" + m_TextFileName);
			return;
		}
		string[] lines = asset.text.Replace("\r\n", "\n").Split('\n');
		if (index < 0 || index >= lines.Length)
		{
			Debug.LogError("AutoTextSetter: no line " + index + " in " + m_TextFileName);
			return;
		}
		SetText(lines[index]);
	}

	private void SetText(string text)
	{
		Text uiText = GetComponent<Text>();
		if (uiText)
		{
			uiText.text = text;
			return;
		}
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		if (textMesh)
		{
			textMesh.text = text;
		}
	}
}
