/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class TutorialSystem : MonoBehaviour
{
    public static TutorialSystem instance;

    void Awake()
    {
        instance = this;
    }
}
