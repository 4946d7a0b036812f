/*
 * On Awake, this MonoBehaviour is assigned to the static instance field.
 */
using UnityEngine;

public class EquipsManager : MonoBehaviour
{
    public static EquipsManager instance;

    void Awake()
    {
        instance = this;
    }
}
