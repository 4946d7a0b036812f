using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty scene and no saved data.
/// </summary>
public class SceneTest
{
    public SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        UserManager.slot = "0";
    }
}
