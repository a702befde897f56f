/*
 * Base for components with an Express action; the default does nothing.
 */
using UnityEngine;

public class AteBaseComponent : MonoBehaviour
{
    //执行动作
    public virtual void Express() { }
}
