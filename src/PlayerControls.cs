/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    public static PlayerControls instance;

    void Awake()
    {
        instance = this;
    }
}
