/*
 * Holds one public float field and has no behavior of its own.
 */
using UnityEngine;

public class has_own_var : MonoBehaviour
{
    public float own_F;

}
