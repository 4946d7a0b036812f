/*
 * Shares itself through instance and says whether an assigned veil object is itself active.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour
{
    public static PlayerAnimator instance;
    public GameObject veil;

    void Awake()
    {
        instance = this;
    }

    public bool HasVeil()
    {
        return veil != null && veil.activeSelf;
    }
}
