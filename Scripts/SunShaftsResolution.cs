/// <summary>
/// Sun shafts resolution.
/// </summary>
[System.Serializable]
public enum SunShaftsResolution
{
	/// <summary>
	/// The low.
	/// </summary>
	Low,
	
	/// <summary>
	/// The normal.
	/// </summary>
	Normal,
	
	/// <summary>
	/// The high.
	/// </summary>
	High
}
