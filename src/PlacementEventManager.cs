/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class PlacementEventManager : MonoBehaviour
{
    public static PlacementEventManager instance;

    void Awake()
    {
        instance = this;
    }
}
