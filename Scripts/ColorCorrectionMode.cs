/// <summary>
/// Color correction mode.
/// </summary>
[System.Serializable]
public enum ColorCorrectionMode
{
	/// <summary>
	/// The simple.
	/// </summary>
	Simple,
	
	/// <summary>
	/// The advanced.
	/// </summary>
	Advanced
}
