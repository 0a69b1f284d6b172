/*
 * Draws a chapter-select menu with Unity's immediate-mode GUI: a logo, the current save slot's
 * player name, a grid of chapter buttons and navigation buttons. Each chapter button shows either
 * a locked or an unlocked texture depending on chapterReached. Main reads chapterReached from
 * PlayerPrefs under a key that ends with SaveID_Maneger.currentSaveID. Only the unlocked variant
 * of a button loads its chapter scene when clicked. After the scale call, all positions are in a
 * layout 1050 units high, so the menu shrinks or grows with the window height.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GUISkin_2_Script : MonoBehaviour
{
    /// <summary>
    /// Chapter 1 is gated by this flag, not by chapterReached; while the flag stays true its button
    /// is always clickable.
    /// </summary>
    public bool unlockedChapter1 = true;
    /// <summary>
    /// Each locked texture goes on an inert button drawn at the same rectangle as the unlocked
    /// texture of the same chapter.
    /// </summary>
    public Texture lockedTextureChapter2;
    public Texture lockedTextureChapter3;
    public Texture lockedTextureChapter4;
    public Texture lockedTextureChapter5;
    public Texture lockedTextureChapter6;
    public Texture lockedTextureChapter7;
    public Texture lockedTextureChapter8;
    public Texture lockedTextureChapter9;
    public Texture lockedTextureChapter10;
    public Texture lockedTextureChapter11;
    public Texture lockedTextureChapter12;
    public Texture lockedTextureChapter13;
    public Texture lockedTextureChapterBonus01;
    public Texture lockedTextureChapterBonus02;
    public Texture unlockedTextureChapter1;
    public Texture unlockedTextureChapter2;
    public Texture unlockedTextureChapter3;
    public Texture unlockedTextureChapter4;
    public Texture unlockedTextureChapter5;
    public Texture unlockedTextureChapter6;
    public Texture unlockedTextureChapter7;
    public Texture unlockedTextureChapter8;
    public Texture unlockedTextureChapter9;
    public Texture unlockedTextureChapter10;
    public Texture unlockedTextureChapter11;
    public Texture unlockedTextureChapter12;
    public Texture unlockedTextureChapter13;
    public Texture unlockedTextureChapterBonus01;
    public Texture unlockedTextureChapterBonus02;
    public Texture2D menulogo;
    /// <summary>
    /// Highest chapter the save slot has reached. Chapter N (2 to 13) is unlocked when this value
    /// is at least N and shows its locked texture otherwise; Bonus01 needs 14.
    /// </summary>
    public int chapterReached;
    public GUISkin menuSkin;
    public Texture2D NotOkButton;
    public virtual void Awake()
    {
        // Caps rendering at 60 frames per second and makes the pointer visible for menu use.
        Application.targetFrameRate = 60;
        Screen.showCursor = true;
    }

    public virtual void OnGUI()
    {
        // Drawn before the skin and the scale are applied, so it uses the default skin and sits 30
        // real pixels above the bottom edge of the screen.
        GUI.Label(new Rect(0, Screen.height - 30, 1024, 50), "Copyright 2011-2012 Jane Doe, Rotieer - The Game, www.game-studio.example");
        GUI.skin = menuSkin;
        // Scales the GUI matrix about the top-left corner by Screen.height/1050. For a
        // 525-pixel-high window the factor is 0.5, so the rectangle at (535, 360) lands at (267.5,
        // 180) and measures 75 by 75.
        GUIUtility.ScaleAroundPivot(Vector2.one * Screen.height / 1050, Vector2.zero);
        GUI.Label(new Rect(25, 20, 704, 440), new GUIContent(String.Empty, menulogo));
        // Reads the name stored for the current save slot and falls back to "No Name Set"; the two
        // leading line breaks push the text down inside the box.
        GUI.Box(new Rect(200, 380, 300, 110), "\n \n" + PlayerPrefs.GetString("Player Name" + SaveID_Maneger.currentSaveID, "No Name Set"));
        // The && short-circuits, so while the flag is false the button is neither drawn nor
        // clickable.
        if (unlockedChapter1 && GUI.Button(new Rect(535, 360, 150, 150), new GUIContent(unlockedTextureChapter1, String.Empty)))
        {
            Application.LoadLevel("CP_In_01");
        }

        // For each chapter the locked test (<= N-1) and the unlocked test (>= N) are
        // complementary, so exactly one of the two runs. With chapterReached = 3, chapters 2 and 3
        // show unlocked buttons and chapters 4 onward show locked textures.
        if (chapterReached <= 1)
        {
            // The return value is discarded, so clicking a locked chapter does nothing.
            GUI.Button(new Rect(535, 530, 150, 150), new GUIContent(lockedTextureChapter2, String.Empty));
        }

        // GUI.Button is called only after the threshold check passes, so the locked and unlocked
        // buttons never both appear in the same frame.
        if (chapterReached >= 2 && GUI.Button(new Rect(535, 530, 150, 150), new GUIContent(unlockedTextureChapter2, String.Empty)))
        {
            Application.LoadLevel("CP_In_02");
        }

        if (chapterReached <= 2)
        {
            // Chapters 1 to 3 form the first column at x 535, stepping 170 units down from y 360.
            GUI.Button(new Rect(535, 700, 150, 150), new GUIContent(lockedTextureChapter3, String.Empty));
        }

        if (chapterReached >= 3 && GUI.Button(new Rect(535, 700, 150, 150), new GUIContent(unlockedTextureChapter3, String.Empty)))
        {
            Application.LoadLevel("CP_In_03");
        }

        if (chapterReached <= 3)
        {
            // Chapters 4 to 7 fill a second column at x 710, chapters 8 to 11 a third at x 880,
            // and 12, 13 and Bonus01 a fourth at x 1050, each column starting at y 190 and
            // stepping 170 units down.
            GUI.Button(new Rect(710, 190, 150, 150), new GUIContent(lockedTextureChapter4, String.Empty));
        }

        if (chapterReached >= 4 && GUI.Button(new Rect(710, 190, 150, 150), new GUIContent(unlockedTextureChapter4, String.Empty)))
        {
            Application.LoadLevel("CP_In_04");
        }

        if (chapterReached <= 4)
        {
            GUI.Button(new Rect(710, 360, 150, 150), new GUIContent(lockedTextureChapter5, String.Empty));
        }

        if (chapterReached >= 5 && GUI.Button(new Rect(710, 360, 150, 150), new GUIContent(unlockedTextureChapter5, String.Empty)))
        {
            Application.LoadLevel("CP_In_05");
        }

        if (chapterReached <= 5)
        {
            GUI.Button(new Rect(710, 530, 150, 150), new GUIContent(lockedTextureChapter6, String.Empty));
        }

        if (chapterReached >= 6 && GUI.Button(new Rect(710, 530, 150, 150), new GUIContent(unlockedTextureChapter6, String.Empty)))
        {
            Application.LoadLevel("CP_In_06");
        }

        if (chapterReached <= 6)
        {
            GUI.Button(new Rect(710, 700, 150, 150), new GUIContent(lockedTextureChapter7, String.Empty));
        }

        if (chapterReached >= 7 && GUI.Button(new Rect(710, 700, 150, 150), new GUIContent(unlockedTextureChapter7, String.Empty)))
        {
            Application.LoadLevel("CP_In_07");
        }

        if (chapterReached <= 7)
        {
            GUI.Button(new Rect(880, 190, 150, 150), new GUIContent(lockedTextureChapter8, String.Empty));
        }

        if (chapterReached >= 8 && GUI.Button(new Rect(880, 190, 150, 150), new GUIContent(unlockedTextureChapter8, String.Empty)))
        {
            Application.LoadLevel("CP_In_08");
        }

        if (chapterReached <= 8)
        {
            GUI.Button(new Rect(880, 360, 150, 150), new GUIContent(lockedTextureChapter9, String.Empty));
        }

        if (chapterReached >= 9 && GUI.Button(new Rect(880, 360, 150, 150), new GUIContent(unlockedTextureChapter9, String.Empty)))
        {
            Application.LoadLevel("CP_In_09");
        }

        if (chapterReached <= 9)
        {
            GUI.Button(new Rect(880, 530, 150, 150), new GUIContent(lockedTextureChapter10, String.Empty));
        }

        if (chapterReached >= 10 && GUI.Button(new Rect(880, 530, 150, 150), new GUIContent(unlockedTextureChapter10, String.Empty)))
        {
            Application.LoadLevel("CP_In_10");
        }

        if (chapterReached <= 10)
        {
            GUI.Button(new Rect(880, 700, 150, 150), new GUIContent(lockedTextureChapter11, String.Empty));
        }

        if (chapterReached >= 11 && GUI.Button(new Rect(880, 700, 150, 150), new GUIContent(unlockedTextureChapter11, String.Empty)))
        {
            Application.LoadLevel("CP_In_11");
        }

        if (chapterReached <= 11)
        {
            GUI.Button(new Rect(1050, 190, 150, 150), new GUIContent(lockedTextureChapter12, String.Empty));
        }

        if (chapterReached >= 12 && GUI.Button(new Rect(1050, 190, 150, 150), new GUIContent(unlockedTextureChapter12, String.Empty)))
        {
            Application.LoadLevel("CP_In_12");
        }

        if (chapterReached <= 12)
        {
            GUI.Button(new Rect(1050, 360, 150, 150), new GUIContent(lockedTextureChapter13, String.Empty));
        }

        if (chapterReached >= 13 && GUI.Button(new Rect(1050, 360, 150, 150), new GUIContent(unlockedTextureChapter13, String.Empty)))
        {
            Application.LoadLevel("CP_In_13");
        }

        // The bonus chapter uses the step after chapter 13, so it stays locked until
        // chapterReached reaches 14.
        if (chapterReached <= 13)
        {
            GUI.Button(new Rect(1050, 530, 150, 150), new GUIContent(lockedTextureChapterBonus01, String.Empty));
        }

        if (chapterReached >= 14 && GUI.Button(new Rect(1050, 530, 150, 150), new GUIContent(unlockedTextureChapterBonus01, String.Empty)))
        {
            Application.LoadLevel("CP_Bonus1_In");
        }

        // These navigation buttons are drawn regardless of progress.
        if (GUI.Button(new Rect(200, 500, 300, 50), "Back to MainMenu"))
        {
            Application.LoadLevel("GuiScene1");
        }

        if (GUI.Button(new Rect(200, 560, 300, 50), new GUIContent("Exit", String.Empty)))
        {
            Application.Quit();
        }
    }

    public virtual void Main()
    {
        // The call passes no default, so a slot with nothing saved yields 0, which leaves every
        // chapter except chapter 1 locked.
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
