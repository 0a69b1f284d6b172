/*
 * On startup, waits half a second, then sets the display and quality from saved PlayerPrefs and
 * loads the splash scene. If the "quality" key is absent, it treats this as a first run. It then
 * writes defaults: fullscreen at the desktop resolution, limited to 1920x1080 at most and 1024x768
 * at least. It also turns quality, sound and music on. Otherwise it reapplies the stored width,
 * height, window mode and quality level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class start_Script : MonoBehaviour
{
    public virtual void Awake()
    {
        // Flips the current fullscreen state. The coroutine later sets the mode explicitly.
        Screen.fullScreen = !Screen.fullScreen;
        StartCoroutine_Auto(correctRes());
    }

    public virtual IEnumerator correctRes()
    {
        // The delay runs before any resolution or preference change.
        yield return new WaitForSeconds(0.5f);
        if (!PlayerPrefs.HasKey("quality"))
        {
            PlayerPrefs.SetInt("windowMode", 1);
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            PlayerPrefs.SetInt("width", Screen.currentResolution.width);
            PlayerPrefs.SetInt("height", Screen.currentResolution.height);
            // A windowMode of 0 means fullscreen, matching the == 0 test used when settings are
            // restored.
            PlayerPrefs.SetInt("windowMode", 0);
            // Both sides must reach the limit. For example, 2560x1440 becomes 1920x1080, while
            // 1920x1050 is kept.
            if (PlayerPrefs.GetInt("width") >= 1920 && PlayerPrefs.GetInt("height") >= 1080)
            {
                PlayerPrefs.SetInt("width", 1920);
                PlayerPrefs.SetInt("height", 1080);
                Screen.SetResolution(1920, 1080, true);
            }
            // For example, 800x600 is raised to 1024x768. A width of 1280 with a height of 720 is
            // left alone.
            if (PlayerPrefs.GetInt("width") <= 1024 && PlayerPrefs.GetInt("height") <= 768)
            {
                PlayerPrefs.SetInt("width", 1024);
                PlayerPrefs.SetInt("height", 768);
                Screen.SetResolution(1024, 768, true);
            }
            PlayerPrefs.SetInt("quality", 1);
            QualitySettings.currentLevel = QualityLevel.Good;
            PlayerPrefs.SetInt("sound", 1);
            AudioListener.volume = 1f;
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            Screen.SetResolution(PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height"), PlayerPrefs.GetInt("windowMode") == 0);
            // A stored quality of 0 maps to Fastest and 1 to Good. Any other value maps to
            // Fantastic. The resolution is reapplied after each change.
            if (PlayerPrefs.GetInt("quality") == 0)
            {
                QualitySettings.currentLevel = QualityLevel.Fastest;
                Screen.SetResolution(PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height"), PlayerPrefs.GetInt("windowMode") == 0);
            }
            else if (PlayerPrefs.GetInt("quality") == 1)
            {
                QualitySettings.currentLevel = QualityLevel.Good;
                Screen.SetResolution(PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height"), PlayerPrefs.GetInt("windowMode") == 0);
            }
            else
            {
                QualitySettings.currentLevel = QualityLevel.Fantastic;
                Screen.SetResolution(PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height"), PlayerPrefs.GetInt("windowMode") == 0);
            }
        }
        // Both branches end here, so the splash scene always loads after the settings are applied.
        Application.LoadLevel("SplashScene_Gamebrand");
    }

    public virtual void Main()
    {
    }
}
