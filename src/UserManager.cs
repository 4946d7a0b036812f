using UnityEngine;

/// <summary>
/// Keeps the player's data in PlayerPrefs, under keys of the current save slot.
/// </summary>
public class UserManager
{
    public static string slot = "0";

    public static string SlotKey(string saveSlot, string key)
    {
        return saveSlot + "_" + key;
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(SlotKey(slot, key));
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(SlotKey(slot, key));
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(SlotKey(slot, key), value);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
