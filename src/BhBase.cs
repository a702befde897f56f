/// <summary>
/// A behaviour-tree node: Do runs it and says whether it succeeded.
/// </summary>
public interface BhBase
{
    bool Do(BehaviorTree tree);
}
