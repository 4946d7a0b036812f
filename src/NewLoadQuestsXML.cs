/*
 * Each Awake makes this component the one reachable through instance.
 */
using UnityEngine;

public class NewLoadQuestsXML : MonoBehaviour
{
    public static NewLoadQuestsXML instance;

    void Awake()
    {
        instance = this;
    }
}
