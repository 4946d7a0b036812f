/*
 * Awake stores this component in the static instance field.
 */
using UnityEngine;

public class InteractBox : MonoBehaviour
{
    public static InteractBox instance;

    void Awake()
    {
        instance = this;
    }
}
