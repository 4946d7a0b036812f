/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class MenusManagerUI : MonoBehaviour
{
    public static MenusManagerUI instance;

    void Awake()
    {
        instance = this;
    }
}
