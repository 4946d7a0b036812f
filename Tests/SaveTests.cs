/*
 * Checks DataManager, SaveLoadManager, UserManager, SaveButton, ClearTesterSave and EraseData
 * against saved data. Each test starts with empty data in slot "0". Most tests save, clear or
 * change what is in memory, then load or read the keys to see what persisted, switching
 * UserManager.slot to look at other slots.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SaveTests : SceneTest
{
    [Fact]
    public void LoadReadsBackEachKindOfSavedData()
    {
        // A culture that writes decimals with a comma.
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        // Values with decimals are saved under a culture that writes them with commas, and must
        // load back unchanged.
        DataManager.SavePlayerData(0.5f, 0.25f);
        DataManager.SaveInventory(new Dictionary<int, int> { { 5, 3 }, { 7, 1 } });
        DataManager.SaveSceneState("Village", new Vector3(1.5f, 2f, -3.26f), 4, 12.5f);
        DataManager.SaveWeather(7, 5, 9);
        DataManager.Clean();
        DataManager.SetVariable("door", "open");
        DataManager.SaveVariables();

        // Resets everything in memory, so every value asserted after Load must come from the saved
        // data.
        DataManager.hunger = DataManager.hydration = DataManager.distWalked = 0;
        DataManager.items = null;
        DataManager.currentScene = null;
        DataManager.playerPosition = new Vector3();
        DataManager.day = DataManager.hours = DataManager.minutes = DataManager.seconds = 0;
        DataManager.Clean();
        DataManager.Load();

        Assert.Equal((0.5f, 0.25f), (DataManager.hunger, DataManager.hydration));
        Assert.Equal(new Dictionary<int, int> { { 5, 3 }, { 7, 1 } }, DataManager.items);
        Assert.Equal(("Village", 4, 12.5f), (DataManager.currentScene, DataManager.day, DataManager.distWalked));
        // The position is saved to one decimal place.
        Assert.Equal((1.5f, 2f, -3.3f), (DataManager.playerPosition.x, DataManager.playerPosition.y, DataManager.playerPosition.z));
        Assert.Equal((7, 5, 9), (DataManager.hours, DataManager.minutes, DataManager.seconds));
        Assert.Equal("open", DataManager.GetVariable("door", null));
    }

    [Fact]
    public void DeleteSavedSlotDropsOnlyThatSlot()
    {
        UserManager.slot = "1";
        DataManager.SaveWeather(1, 2, 3);
        SaveLoadManager.Save(true);
        UserManager.slot = "2";
        DataManager.SaveWeather(4, 5, 6);

        // Slot 2 is still selected while slot 1 is deleted. Slot 2's key must survive, and slot
        // 1's must be gone.
        SaveLoadManager.DeleteSavedSlot("1");

        Assert.True(UserManager.HasKey("Weather"));
        UserManager.slot = "1";
        Assert.False(UserManager.HasKey("Weather"));
        Assert.False(SaveLoadManager.GetHasPrayed());
    }

    [Fact]
    public void LoadKeepsWhatIsMissingAndEmptiesTheInventory()
    {
        // An empty inventory is saved, and hours are set only in memory.
        DataManager.SaveInventory(new Dictionary<int, int>());
        DataManager.hours = 8;
        DataManager.items = null;

        DataManager.Load();

        // The saved empty inventory replaces the null, while the hours that were never saved keep
        // their value of 8.
        Assert.Empty(DataManager.items);
        Assert.Equal(8, DataManager.hours);
        // An unknown variable gives back the default that was passed in.
        Assert.Equal("closed", DataManager.GetVariable("unknown", "closed"));
    }

    [Fact]
    public void TesterSaveWipesSlotsZeroToThreeOncePerVersion()
    {
        // Slots 0, 3 and 4 get a key each. The loop ends with slot 4 still selected.
        foreach (string slot in new[] { "0", "3", "4" })
        {
            UserManager.slot = slot;
            DataManager.SaveWeather(1, 2, 3);
        }
        Scenes.TesterSave("1.0");
        Engine.Frame();

        // Slot 4 keeps its key after the wipe, while slot 0 loses its key.
        Assert.True(UserManager.HasKey("Weather"));
        UserManager.slot = "0";
        Assert.False(UserManager.HasKey("Weather"));
        // The wipe also sets the highest quality level and turns VSync off.
        Assert.Equal((QualitySettings.names.Length - 1, 0), (QualitySettings.GetQualityLevel(), QualitySettings.vSyncCount));

        DataManager.SaveWeather(1, 2, 3);
        // A second run with the same version must keep the new key.
        Scenes.TesterSave("1.0");
        Engine.Frame();
        Assert.True(UserManager.HasKey("Weather"));
    }

    [Fact]
    public void OnlyALeftClickSavesToDisk()
    {
        SaveButton button = Scenes.Add<SaveButton>();
        button.OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Right });
        // A right click must not write the key to the file.
        Assert.DoesNotContain("HasPrayed", File.ReadAllText(PlayerPrefs.file));

        button.OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Left });
        // A left click writes the key with the slot prefix "0_", since the base class selects slot
        // "0".
        Assert.Contains("0_HasPrayed", File.ReadAllText(PlayerPrefs.file));
    }

    [Fact]
    public void EraseDataWipesAllSavedData()
    {
        DataManager.SaveWeather(1, 2, 3);
        Scenes.Add<EraseData>();
        Engine.Frame();

        // Erasing must empty both the key store and the file, which then holds only "{}".
        Assert.Empty(PlayerPrefs.keys);
        Assert.Equal("{}", File.ReadAllText(PlayerPrefs.file));
    }
}
