/// <summary>
/// Lensflare style.
/// </summary>
[System.Serializable]
public enum LensflareStyle
{
	/// <summary>
	/// The ghosting.
	/// </summary>
	Ghosting,
	
	/// <summary>
	/// The hollywood.
	/// </summary>
	Hollywood,
	
	/// <summary>
	/// The combined.
	/// </summary>
	Combined
}
