/*
 * A component that puts itself into the static instance field on Awake.
 */
using UnityEngine;

public class Clock : MonoBehaviour
{
    public static Clock instance;

    void Awake()
    {
        instance = this;
    }
}
