/// <summary>
/// 罫線: the ruled-line frames of the ranking rows.
/// </summary>
public static class Line
{
	/// <summary>
	/// Index into a row's frame textures, so the order is that of the texture array.
	/// </summary>
	public enum Texture
	{
		Plain,		//!< 通常
		Pressing,	//!< 押下中
	}
}
