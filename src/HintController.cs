/*
 * Destroys its parent object once more than one second of frame time has passed since this
 * component began updating.
 */
using UnityEngine;

public class HintController : MonoBehaviour {

    private float time = 0;
	void Update () {
        time += Time.deltaTime;
        if (time > 1) {
            Transform tf = this.gameObject.transform.parent;
            Destroy(tf.gameObject);
        }
	}
}
