/// <summary>
/// Edge detect mode.
/// </summary>
[System.Serializable]
public enum EdgeDetectMode
{
	/// <summary>
	/// The thin.
	/// </summary>
	Thin,
	
	/// <summary>
	/// The thick.
	/// </summary>
	Thick
}
