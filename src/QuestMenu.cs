/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class QuestMenu : MonoBehaviour
{
    public static QuestMenu instance;

    void Awake()
    {
        instance = this;
    }
}
