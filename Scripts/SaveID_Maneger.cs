/*
 * Holds the save slot number that other scripts read through static fields. They append
 * currentSaveID to PlayerPrefs keys so that each slot keeps separate data.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveID_Maneger : MonoBehaviour
{
    /// <summary>
    /// Starts at 0 until assigned; because it is static, it keeps its value across scene loads.
    /// </summary>
    public static int currentSaveID;
    public static int saveID_1 = 1;
    public static int saveID_2 = 2;
    public static int saveID_3 = 3;
    public static int saveID_4 = 4;
    public static int saveID_5 = 5;
    public static int saveID_6 = 6;
    public static int saveID_7 = 7;
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
