/*
 * Draws a centred 1024x768 texture whose alpha falls from 1 towards 0, then loads levelToLoad
 * after waitTime seconds.
 */
using UnityEngine;
using System.Collections;

/**
 *
 *   Fades in a texture over the chosen time and then loads in the selected level when finished.
 *
**/

[System.Serializable]
public class FadeInScript : MonoBehaviour 
{
	public Texture2D fadeOutTexture ;
    public float fadeSpeed = 0.3f ;
    public int drawDepth = -1000;
    private float alpha = 1.0f ; 
    private int fadeDir = -1;
    public string levelToLoad = "";
    public int waitTime;
 
    public virtual void OnGUI (){
        // Alpha moves by fadeSpeed per second in fadeDir's direction and is clamped to 0..1; at
        // 0.3, a full fade takes about 3.3 seconds.
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
 
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        // Lower depth draws on top, so -1000 places the texture above the other GUI.
        GUI.depth = drawDepth ;
        GUI.BeginGroup (new Rect(Screen.width/2-(1024/2), Screen.height/2-(768/2),1024,768));
        GUI.DrawTexture(new Rect(0, 0, 1024, 768), fadeOutTexture);
        GUI.EndGroup();
    }

    public virtual void fadeIn (){
        fadeDir = -1;
    }

	public virtual void fadeOut (){
        fadeDir = 1;
    }

	public virtual IEnumerator Start ()	{
        alpha = 1;
        fadeIn();

        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(levelToLoad);

	}

	public virtual void Main (){
	}
}
