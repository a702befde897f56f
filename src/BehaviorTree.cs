/// <summary>
/// Holds an AI component and a selector root node; Do runs one pass of the root, and subclasses may
/// fill the tree in Init.
/// </summary>
public class BehaviorTree
{
    public BhSelNode m_kBhRoot;
    public BhAIComponent m_AiComponent;

    public BehaviorTree(BhAIComponent aiComponent)
    {
        m_AiComponent = aiComponent;
        m_kBhRoot = new BhSelNode();
    }

    public void Do()
    {
        m_kBhRoot.Do(this);
    }

    public virtual void Init()
    {
    }
}
