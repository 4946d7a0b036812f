/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class StatsMasks : MonoBehaviour
{
    public static StatsMasks instance;

    void Awake()
    {
        instance = this;
    }
}
