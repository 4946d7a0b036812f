/*
 * On Awake, the static instance field takes this component.
 */
using UnityEngine;

public class CutscenesManager : MonoBehaviour
{
    public static CutscenesManager instance;

    void Awake()
    {
        instance = this;
    }
}
