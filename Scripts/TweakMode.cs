/// <summary>
/// Tweak mode.
/// </summary>
[System.Serializable]
public enum TweakMode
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
