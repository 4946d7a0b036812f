/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class LoadCraftXML : MonoBehaviour
{
    public static LoadCraftXML instance;

    void Awake()
    {
        instance = this;
    }
}
