using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    [Fact]
    public void LoadReadsBackEachKindOfSavedData()
    {
        DataManager.SavePlayerData(0.5f, 0.25f);
        DataManager.SaveInventory(new Dictionary<int, int> { { 5, 3 }, { 7, 1 } });
        DataManager.SaveSceneState("Village", new Vector3(1.5f, 2f, -3.26f), 4, 12.5f);
        DataManager.SaveWeather(7, 5, 9);
        DataManager.Clean();
        DataManager.SetVariable("door", "open");
        DataManager.SaveVariables();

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

        SaveLoadManager.DeleteSavedSlot("1");

        Assert.True(UserManager.HasKey("Weather"));
        UserManager.slot = "1";
        Assert.False(UserManager.HasKey("Weather"));
        Assert.False(SaveLoadManager.GetHasPrayed());
    }
}
