/// <summary>
/// Dof quality setting.
/// </summary>
[System.Serializable]
public enum DofQualitySetting
{
	/// <summary>
	/// The low.
	/// </summary>
	Low,
	
	/// <summary>
	/// The medium.
	/// </summary>
	Medium,
	
	/// <summary>
	/// The high.
	/// </summary>
	High
}
