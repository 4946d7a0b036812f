/*
 * On Awake, the component stores itself in the static instance field.
 */
using UnityEngine;

public class CameraControlBradenor : MonoBehaviour
{
    public static CameraControlBradenor instance;

    void Awake()
    {
        instance = this;
    }
}
