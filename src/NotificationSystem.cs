/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class NotificationSystem : MonoBehaviour
{
    public static NotificationSystem instance;

    void Awake()
    {
        instance = this;
    }
}
