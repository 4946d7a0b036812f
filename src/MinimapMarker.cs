/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class MinimapMarker : MonoBehaviour
{
    public static MinimapMarker instance;

    void Awake()
    {
        instance = this;
    }
}
