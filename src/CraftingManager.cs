/*
 * Awake puts this MonoBehaviour into its static instance field.
 */
using UnityEngine;

public class CraftingManager : MonoBehaviour
{
    public static CraftingManager instance;

    void Awake()
    {
        instance = this;
    }
}
