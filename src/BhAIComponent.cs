/*
 * Each Think call runs one pass of m_kBhTree, which this class does not assign itself.
 */
using UnityEngine;

public class BhAIComponent : MonoBehaviour
{
    protected BehaviorTree m_kBhTree;
 
    public void Think()
    {
        m_kBhTree.Do();
    }
} 
