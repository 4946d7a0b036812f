/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public static QuestManager instance;

    void Awake()
    {
        instance = this;
    }
}
