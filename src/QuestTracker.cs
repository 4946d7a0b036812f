/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class QuestTracker : MonoBehaviour
{
    public static QuestTracker instance;

    void Awake()
    {
        instance = this;
    }
}
