/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    public static InventoryManager instance;

    void Awake()
    {
        instance = this;
    }
}
