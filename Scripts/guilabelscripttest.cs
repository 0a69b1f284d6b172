/*
 * Shows one texture as a label, swaps to a larger texture while the pointer is inside mL, and
 * loads GUIScene1 when clicked there.
 */
using System;
using UnityEngine;
[Serializable]
public class guilabelscripttest : MonoBehaviour
{
    public Texture2D hovertest1;

    public Texture2D hovertest2;

    public bool textureTwoHover;

    public Rect mL = new Rect(200, 420, 200, 50);

    public virtual void OnGUI()
    {
        // Scales all GUI from the top-left by Screen.height/1050, so rects are laid out for a
        // 1050-pixel-tall screen.
        GUIUtility.ScaleAroundPivot(Vector2.one * Screen.height / 1050, Vector2.zero);
        if (!textureTwoHover) GUI.Label(new Rect(200, 420, 200, 50), new GUIContent(string.Empty, hovertest1));
        if (mL.Contains(Event.current.mousePosition))
        {
            // Set here and read on the next OnGUI call, so the first image stops drawing once the
            // pointer is inside.
            textureTwoHover = true;
            GUI.Label(new Rect(160, 415, 400, 100), new GUIContent(string.Empty, hovertest2));
            if (Input.GetMouseButtonDown(0)) Application.LoadLevel("GUIScene1");
        }
        else
        textureTwoHover = false;
    }

    public virtual void Main()
    {
    }
}
