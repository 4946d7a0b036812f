/*
 * This component becomes the static instance when its Awake runs.
 */
using UnityEngine;

public class EffectsManager : MonoBehaviour
{
    public static EffectsManager instance;

    void Awake()
    {
        instance = this;
    }
}
