/*
 * Awake makes this component the value of the static instance field.
 */
using UnityEngine;

public class CinematicCamera : MonoBehaviour
{
    public static CinematicCamera instance;

    void Awake()
    {
        instance = this;
    }
}
