/*
 * Destroys the GameObject it sits on after waiting the given number of seconds, when run as a
 * coroutine.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioDestroy : MonoBehaviour 
{
    public System.Collections.IEnumerator DestroyAudio(float length)
    {
        yield return new WaitForSeconds(length);
        GameObject.Destroy(gameObject);
    }
}
