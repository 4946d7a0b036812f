using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
/// <summary>
/// This script is meant to change and get values in the SaveLoadManager, effectivaly changing
/// which parts of the game are saved and how.
/// </summary>
public class DataManager
{
    /// <summary>
    /// Indexed by the KEY_ constants below, so the order must match them.
    /// </summary>
    public static string[] keys = new string[] {"SceneState", "Inventory", "PlayerData", "Weather","Variables","CurrentQuest" };
    public const int KEY_SCENE = 0;
    public const int KEY_INVENTORY = 1;
    public const int KEY_PLAYER_DATA = 2;
    public const int KEY_WEATHER = 3;
    public const int KEY_VARIABLES = 4;
    public const int KEY_CURRENT_QUEST = 5;
    //Inventory being saved and loaded
    public static Dictionary<int, int> items;

    //Player info being saved and loaded
    public static Vector3 playerPosition;
    public static string currentScene;
    public static float distWalked;
    public static int day;
    //Player data
    public static float fadigue;
    public static float hunger;
    public static float hydration;
    //Weather data
    public static int hours;
    public static int minutes;
    public static int seconds;

    //desc: Uses a dictionary to Clean up info about variables in the quest system
    public static Dictionary<string, string> variablesList;

    public static void Clean()
    {
        variablesList = new Dictionary<string, string>();
    }

    public static void Load()
    {
        // Each loader keeps the previous static values when its key is absent, except inventory,
        // which is always reset to empty.
        LoadPlayerData();
        LoadInventory();
        LoadSceneState();
        LoadWeather();
        LoadVariables();
    }

    private static void LoadPlayerData()
    {
        if (UserManager.HasKey(keys[KEY_PLAYER_DATA]))
        {
            //A player's data (stats) are being loaded
            string loadingPlayerData = UserManager.GetString(keys[KEY_PLAYER_DATA]);
            //Splits the string for fatigue, hunger and hydration
            string[] playerDataSplit = loadingPlayerData.Split(',');
            // Expects "fatigue,hunger,hydration". Numbers are read and written in the invariant
            // culture, so a decimal comma never adds a field.
            fadigue = float.Parse(playerDataSplit[0], CultureInfo.InvariantCulture);
            hunger = float.Parse(playerDataSplit[1], CultureInfo.InvariantCulture);
            hydration = float.Parse(playerDataSplit[2], CultureInfo.InvariantCulture);
        }
    }

    private static void LoadInventory()
    {
        // A duplicate item ID or an entry without a comma will throw, either from Add or from the
        // index access.
        items = new Dictionary<int, int>();
        if (UserManager.HasKey(keys[KEY_INVENTORY]))
        {
            //Player's inventory items are being loaded. The inventory is stored as "Int/Int/Int/Int"
            //Where each Int is the unique identifier and quantity of an item, divided by a comma. Like "5,3". This represents one item + quantity
            string inventoryString = UserManager.GetString(keys[KEY_INVENTORY]);
            // An empty inventory is saved as an empty string and is skipped here, because
            // splitting it would yield one empty entry.
            if (inventoryString != string.Empty)
            {
                //Splits the string at "/"
                string[] itemsSplit = inventoryString.Split('/');
                for (int i = 0; i < itemsSplit.Length; i++)
                {
                    //Then splits at "," to differentiate the unique identifier and quantity
                    string[] quantItemSplit = itemsSplit[i].Split(',');
                    Debug.Log(quantItemSplit[0] + " " + quantItemSplit[1]);
                    //Then adds to the inventory
                    items.Add(int.Parse(quantItemSplit[0]), int.Parse(quantItemSplit[1]));
                }
            }
        }
    }

    private static void LoadWeather()
    {
        if (UserManager.HasKey(keys[KEY_WEATHER]))
        {
            string weatherString = UserManager.GetString(keys[KEY_WEATHER]);
            // Expects "h:m:s" as written by SaveWeather.
            string[] weatherSplit = weatherString.Split(':');
            hours = int.Parse(weatherSplit[0]);
            minutes = int.Parse(weatherSplit[1]);
            seconds = int.Parse(weatherSplit[2]);
        }
    }

    private static void LoadSceneState()
    {
        if (UserManager.HasKey(keys[KEY_SCENE]))
        {
            //string[0] being name of scene, string[1] the x y z of player standing in scene, string[2] the days, string[3] the distance walked
            string loadingSceneState = UserManager.GetString(keys[KEY_SCENE]);
            //Splits the string for the scene name, the player's coordinates and the amount of days they've lived
            string[] sceneStateSplit = loadingSceneState.Split(',');
            currentScene = sceneStateSplit[0];
            day = int.Parse(sceneStateSplit[2]);
            distWalked = float.Parse(sceneStateSplit[3], CultureInfo.InvariantCulture);
            // Coordinates are separated by 'x' because ',' already separates fields.
            string[] playerPositionSplit = sceneStateSplit[1].Split('x');
            playerPosition = new Vector3(float.Parse(playerPositionSplit[0], CultureInfo.InvariantCulture), float.Parse(playerPositionSplit[1], CultureInfo.InvariantCulture), float.Parse(playerPositionSplit[2], CultureInfo.InvariantCulture));
        }
    }

    public static void SavePlayerData(float pHunger, float pHydration, bool saveNow = true)
    {
        hunger = pHunger;
        hydration = pHydration;
        // Fatigue is written from the current static value because there is no parameter for it.
        string playerDataSave = fadigue.ToString(CultureInfo.InvariantCulture) + "," + hunger.ToString(CultureInfo.InvariantCulture) + "," + hydration.ToString(CultureInfo.InvariantCulture);
        Debug.Log(playerDataSave);
        UserManager.SetString(keys[KEY_PLAYER_DATA], playerDataSave);
        if(saveNow)
        SaveLoadManager.Save();
    }

    public static void SaveInventory(Dictionary<int, int> pItems, bool saveNow = true)
    {
        items = pItems;
        //Inventory "KEY" "Int/Int/Int/Int. Where the Ints divided by commas are the unique identifiers and quantity of the items in formatted as the dictionary pairs are"
        string inventorySave = string.Empty;
        foreach (KeyValuePair<int, int> itemPair in pItems)
        {
            if (inventorySave != string.Empty)
            {
                inventorySave = inventorySave + "/" + itemPair.Key + "," + itemPair.Value;
            }
            else
            {
                inventorySave = inventorySave + itemPair.Key + "," + itemPair.Value;
            }
        }
        Debug.Log(inventorySave);
        UserManager.SetString(keys[KEY_INVENTORY], inventorySave);
        if(saveNow)
        UserManager.Save();
    }

    public static void SaveSceneState(string sceneName,Vector3 playerPos, int days, float dist, bool saveNow = true)
    {
        currentScene = sceneName;
        playerPosition = playerPos;
        day = days;
        distWalked = dist;
        // Position is rounded to one decimal place, so a saved and reloaded position can differ by
        // up to 0.05 per axis.
        string sceneStateToSave = currentScene + "," + playerPosition.x.ToString("F1", CultureInfo.InvariantCulture) + "x" + playerPosition.y.ToString("F1", CultureInfo.InvariantCulture) + "x" + playerPosition.z.ToString("F1", CultureInfo.InvariantCulture) + "," + day.ToString() + "," + distWalked.ToString(CultureInfo.InvariantCulture);
        Debug.Log(sceneStateToSave);
        UserManager.SetString(keys[KEY_SCENE], sceneStateToSave);
        if(saveNow)
        SaveLoadManager.Save();

        // Runs after the save, so anything it stores would wait for the next save.
        SaveCurrentQuest();
    }

    public static void SaveCurrentQuest()
    {

    }

    public static void SaveWeather(int pHours, int pMinutes, int pSeconds, bool saveNow = true)
    {
        hours = pHours;
        minutes = pMinutes;
        seconds = pSeconds;
        // Produces "h:m:s" with no zero padding, for example "7:5:9".
        UserManager.SetString(keys[KEY_WEATHER], hours + ":" + minutes + ":" + seconds);
        if(saveNow)
        UserManager.Save();
    }

    #region Variables
    //desc: Gets a variable by name and returns its value
    public static string GetVariable(string variableName, string variableValue)
    {
        if (variablesList == null)
            CreateVariablesList();

        string value = variableValue;
        if (variablesList.ContainsKey(variableName))
            value = variablesList[variableName];
        else
            variablesList.Add(variableName, value);

        return value;
    }

    //desc: Adds a new variable to the list
    public static void SetVariable(string variableName, string variableValue)
    {
        Debug.Log("SetVariavel" + variableValue);
        if (variablesList == null)
            CreateVariablesList();

        if (variablesList.ContainsKey(variableName))
        {
            Debug.Log(variableName + " " + variableValue);
            variablesList[variableName] = variableValue;
        }
        else
            variablesList.Add(variableName, variableValue);
    }

    //desc: Saves the key-value pairs as a string
    public static void SaveVariables(bool saveNow = true)
    {
        if (variablesList == null)
            CreateVariablesList();

        // Entries are joined as "name,value/name,value". Names or values containing ',' or '/'
        // will not round-trip through LoadVariables.
        string variablesIdSave = string.Empty;
        int id = 0;
        foreach (KeyValuePair<string, string> variable in variablesList)
        {
            if (id > 0)
                variablesIdSave = variablesIdSave + "/" + variable.Key + "," + variable.Value;
            else
                variablesIdSave = variablesIdSave + variable.Key + "," + variable.Value;

            id++;
        }


        Debug.Log("Salvando variaveis " + variablesIdSave);
        UserManager.SetString(keys[KEY_VARIABLES], variablesIdSave);
        if(saveNow)
        UserManager.Save();
    }

    //desc: Turns the string into a dictionary key-value pair
    private static void LoadVariables()
    {
        if (UserManager.HasKey(keys[KEY_VARIABLES]))
        {
            string loadVariables = UserManager.GetString(keys[KEY_VARIABLES]);
            // The list is replaced only when the key exists, so without a saved key the earlier
            // in-memory variables stay.
            variablesList = new Dictionary<string, string>();

            if (loadVariables != string.Empty)
            {
                string[] variablesSplit = loadVariables.Split('/');
                for (int i = 0; i < variablesSplit.Length; i++)
                {
                    string[] variableSplit = variablesSplit[i].Split(',');
                    variablesList.Add(variableSplit[0], variableSplit[1]);
                }
            }
        }
    }

    //desc: Creates a Dictionary to store the variable names and values
    static void CreateVariablesList()
    {
        variablesList = new Dictionary<string, string>();
    }
    #endregion
}
