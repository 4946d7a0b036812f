/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class ToolTipSystem : MonoBehaviour
{
    public static ToolTipSystem instance;

    void Awake()
    {
        instance = this;
    }
}
