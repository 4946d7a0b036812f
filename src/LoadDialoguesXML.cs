/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class LoadDialoguesXML : MonoBehaviour
{
    public static LoadDialoguesXML instance;

    void Awake()
    {
        instance = this;
    }
}
