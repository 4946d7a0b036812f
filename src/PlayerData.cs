/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public static PlayerData instance;

    void Awake()
    {
        instance = this;
    }
}
