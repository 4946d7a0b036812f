/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager instance;

    void Awake()
    {
        instance = this;
    }
}
