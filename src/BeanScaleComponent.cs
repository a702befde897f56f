/*
 * Pops a bean in by growing its scale from 0 to 1 at 2 per second, so it takes about half a
 * second, then disables itself. Growth waits until the object has a child transform.
 */
using UnityEngine;

public class BeanScaleComponent : MonoBehaviour {

    float m_fScale = 0.0f;
    float m_fScaleSpeed = 2.0f;
    void OnEnable()
    {
      
         m_fScale = 0.0f;
        transform.localScale = Vector3.zero;
    }

	// Update is called once per frame
	void Update () {

        if(gameObject.transform.childCount == 0 )
            return;
        m_fScale += Time.deltaTime * m_fScaleSpeed;
        transform.localScale = m_fScale * Vector3.one;

        // The last frame can leave the scale a little above 1; OnDisable then sets it to exactly
        // 1.
        if(m_fScale > 1.0f)
            enabled = false;
	}

    void OnDisable()
    {
        this.transform.localScale = Vector3.one;
    }
}
