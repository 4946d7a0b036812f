/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class LoadScriptXML : MonoBehaviour
{
    public static LoadScriptXML instance;

    void Awake()
    {
        instance = this;
    }
}
