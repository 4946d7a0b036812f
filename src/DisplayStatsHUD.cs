/*
 * Awake writes this component into the static instance field.
 */
using UnityEngine;

public class DisplayStatsHUD : MonoBehaviour
{
    public static DisplayStatsHUD instance;

    void Awake()
    {
        instance = this;
    }
}
