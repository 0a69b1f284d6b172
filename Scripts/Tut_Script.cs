using System;
using UnityEngine;

/// <summary>
/// Tut_ script.
/// </summary>
[System.Serializable]
public class Tut_Script : MonoBehaviour
{
	/// <summary>
	/// The tut texture.
	/// </summary>
	public Texture2D tutTexture;
	
	/// <summary>
	/// The ok button.
	/// </summary>
	public Texture2D okButton;

	/// <summary>
	/// The tut window.
	/// </summary>
	public bool tutWindow;

	/// <summary>
	/// The menu skin.
	/// </summary>
	public GUISkin menuSkin;

	public Tut_Script()
	{
		tutWindow = true;
	}

	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;
		
		// The layout is built for a 1050-pixel-tall screen and scaled to the real height; at 525
		// pixels everything draws at half size.
		GUIUtility.ScaleAroundPivot(Vector2.one * Screen.height / 1050, Vector2.zero);
		
		if (tutWindow)
		{
			Screen.showCursor = true;
			// A near-zero time scale freezes play while the window shows, and it is reapplied on
			// every GUI pass until the window closes.
			Time.timeScale = 0.0000001f;
			
			GUI.Box(new Rect(300, 150, 600, 600), "How to Play");
			GUI.Box(new Rect(300, 150, 600, 600), "How to Play");
			
			GUI.Label(new Rect(320, 170, 570, 570), tutTexture);
			
			// The OK button, Return and keypad Enter all close the window, hide the cursor and
			// restore normal time.
			if (GUI.Button(new Rect(840, 680, 50, 50), new GUIContent(string.Empty, okButton)) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				Screen.showCursor = false;
				tutWindow = false;
				Time.timeScale = 1;
			}
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Screen.showCursor = false;
				tutWindow = false;
				Time.timeScale = 1;
			}
		}
	}
}
