/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class NewChestUI : MonoBehaviour
{
    public static NewChestUI instance;

    void Awake()
    {
        instance = this;
    }
}
