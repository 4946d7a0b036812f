/*
 * On the first run under a new m_buildVersion key, deletes save slots 0 to 3, selects the last
 * quality level, calls SaveVSync(false) and flushes PlayerPrefs.
 */
using UnityEngine;

public class ClearTesterSave : MonoBehaviour
{
    [SerializeField] string m_buildVersion;
    void Start()
    {
        if (!PlayerPrefs.HasKey(m_buildVersion))
        {
            SaveLoadManager.DeleteSavedSlot("0");
            SaveLoadManager.DeleteSavedSlot("1");
            SaveLoadManager.DeleteSavedSlot("2");
            SaveLoadManager.DeleteSavedSlot("3");

            // Once this key exists, later starts skip the block.
            PlayerPrefs.SetInt(m_buildVersion, 1);

            int qualityLength = QualitySettings.names.Length;
            // This is the last index in QualitySettings.names, so six names give level 5.
            QualitySettings.SetQualityLevel(qualityLength-1);

            SaveLoadManager.SaveVSync(false);
            PlayerPrefs.Save();
        }
    }
}
