/*
 * A component that writes itself into the static instance on Awake.
 */
using UnityEngine;

public class InteractName : MonoBehaviour
{
    public static InteractName instance;

    void Awake()
    {
        instance = this;
    }
}
