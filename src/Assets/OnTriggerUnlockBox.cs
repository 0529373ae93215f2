/*
 * Defines only an OnTriggerStay handler, and its body is empty.
 */
using UnityEngine;

public class OnTriggerUnlockBox : MonoBehaviour
{
    void OnTriggerStay(Collider other)
    {
        

    }
}
