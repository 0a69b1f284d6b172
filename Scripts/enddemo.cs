/*
 * Draws a 700 by 700 end screen centred in the window, with three buttons. Play Again loads
 * GuiScene1, the buy button opens a web page, and Exit and buy both quit the application after 2
 * seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Enddemo.
/// </summary>
[System.Serializable]
public class enddemo : MonoBehaviour
{
	/// <summary>
	/// The end demo texture.
	/// </summary>
	public Texture2D endDemoTexture;
	
	/// <summary>
	/// The buy button.
	/// </summary>
	public Texture2D buyButton;
	
	/// <summary>
	/// The menu skin.
	/// </summary>
	public GUISkin menuSkin;

	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;
		
		// The group origin is the screen centre minus half of 700, using integer division; on 1920
		// by 1080 it is (610, 190).
		GUI.BeginGroup(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 350, 700, 700));
		
		GUI.DrawTexture(new Rect(0, 0, 700, 700), endDemoTexture);
		
		if (GUI.Button(new Rect(30, 650, 200, 50), "Play Again"))
		{
			Application.LoadLevel("GuiScene1");
		}
		
		if (GUI.Button(new Rect(250, 650, 300, 100), new GUIContent(buyButton)))
		{
			StartCoroutine(goToWebsite());
		}
		
		if (GUI.Button(new Rect(470, 650, 200, 50), "Exit"))
		{
			StartCoroutine(quitDemo());
		}
		
		GUI.contentColor = Color.white;
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Opening the page first and waiting 2 seconds gives the browser time before the application
	/// quits.
	/// </summary>
	public virtual IEnumerator goToWebsite()
	{
		Application.OpenURL("http://www.google.com/");
		yield return new WaitForSeconds(2);
		Application.Quit();
		yield break;
	}
	
	public virtual IEnumerator quitDemo()
	{
		yield return new WaitForSeconds(2);
		Application.Quit();
		yield break;
	}
}
