/*
 * Shows a debug panel with restart and exit buttons, a frames-per-second reading and the current
 * save slot ID. Update counts frames and recomputes fps once per updateInterval seconds of real
 * time; OnGUI only displays the latest value.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ca : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private double lastInterval;
    private int frames = 0;
    private float fps;
    public GUISkin menuSkin;
    public virtual void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    public virtual void OnGUI()
    {
        GUI.skin = menuSkin;
        GUI.Box(new Rect(10, 10, 120, 90), "DebugGUI");
        // GUI.Button is evaluated first, so the button is always drawn, but a click reloads the
        // current scene only while FPSWalker.grounded is true.
        if (GUI.Button(new Rect(20, 40, 100, 20), "Restart") && FPSWalker.grounded)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if (GUI.Button(new Rect(20, 70, 100, 20), "Exit"))
        {
            Application.LoadLevel("GuiScene2");
        }

        // The fps reading and slot ID are drawn as buttons whose clicks are ignored.
        GUI.Button(new Rect(20, 110, 80, 20), String.Empty + fps.ToString("f2"));
        GUI.Button(new Rect(20, 150, 80, 20), "ID" + SaveID_Maneger.currentSaveID);
    }

    public virtual void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // Example: 31 frames over 0.51 seconds gives about 60.78. The divisor is a double, so
            // the division is done in floating point.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }

    public virtual void Main()
    {
    }
}
