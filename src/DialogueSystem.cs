/*
 * A MonoBehaviour that stores itself as the static instance on Awake.
 */
using UnityEngine;

public class DialogueSystem : MonoBehaviour
{
    public static DialogueSystem instance;

    void Awake()
    {
        instance = this;
    }
}
