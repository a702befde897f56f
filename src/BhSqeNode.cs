/// <summary>
/// Sequence: runs children in order and returns false at the first failure, skipping the rest. It
/// returns true only when every child succeeds, which includes having no children.
/// </summary>
public class BhSqeNode : BhBaseNode
{
    public override bool Do(BehaviorTree tree)
    {
        for (int i = 0; i < m_listChild.Count; i++)
        {
            BhBase bhb = m_listChild[i];
            if (!bhb.Do(tree))
            {
                return false;
            }
        }

        return true;
    }
}
