/*
 * A MonoBehaviour whose Awake puts itself into the static instance field.
 */
using UnityEngine;

public class AreasManager : MonoBehaviour
{
    public static AreasManager instance;

    void Awake()
    {
        instance = this;
    }
}
