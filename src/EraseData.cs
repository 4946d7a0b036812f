/*
 * Calls SaveLoadManager.ClearAll as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EraseData : MonoBehaviour
{
    void Start()
    {
        SaveLoadManager.ClearAll();
    }
}
