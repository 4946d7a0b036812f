/*
 * A MonoBehaviour that sets itself as the static instance on Awake.
 */
using UnityEngine;

public class GroundTexRetriever : MonoBehaviour
{
    public static GroundTexRetriever instance;

    void Awake()
    {
        instance = this;
    }
}
