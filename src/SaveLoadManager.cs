/*
 * Keeps a pray flag as the text of a bool under UserManager's current slot, and removes one slot's
 * keys or every stored key. Save without an argument reads the flag back and writes it again, then
 * flushes to disk.
 */
using UnityEngine;

public class SaveLoadManager
{
    const string HAS_PRAYED_KEY = "HasPrayed";

    public static void Save()
    {
        Save(GetHasPrayed());
    }

    public static void Save(bool hasPrayed)
    {
        UserManager.SetString(HAS_PRAYED_KEY, hasPrayed.ToString());
        UserManager.Save();
    }

    public static bool GetHasPrayed()
    {
        // A flag never saved reads as empty text, which is not "True", so it gives false.
        return UserManager.GetString(HAS_PRAYED_KEY) == true.ToString();
    }

    /// <summary>
    /// Drops every DataManager key and the pray flag of the slot; other slots keep theirs.
    /// </summary>
    public static void DeleteSavedSlot(string slot)
    {
        foreach (string key in DataManager.keys)
        {
            PlayerPrefs.DeleteKey(UserManager.SlotKey(slot, key));
        }
        PlayerPrefs.DeleteKey(UserManager.SlotKey(slot, HAS_PRAYED_KEY));
    }

    public static void ClearAll()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public static void SaveVSync(bool vSync)
    {
        QualitySettings.vSyncCount = vSync ? 1 : 0;
        PlayerPrefs.SetInt("VSync", QualitySettings.vSyncCount);
    }
}
