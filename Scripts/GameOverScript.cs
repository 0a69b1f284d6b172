/*
 * Loads the "GUIScene2" level two seconds after this scene's first frame, with a target frame rate
 * of 60.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOverScript : MonoBehaviour
{
	public virtual void  Awake (){
		Application.targetFrameRate = 60;
	}

	public virtual void  Update (){
		StartCoroutine(LoadGUI());	  
	}

	public virtual IEnumerator LoadGUI (){
			
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GUIScene2");
	}

	public virtual void Main (){
	}
}
