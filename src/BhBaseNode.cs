/*
 * Base for behavior-tree nodes. It keeps child nodes in insertion order for subclasses to walk in
 * Do, and it interns prefixed names in a static table that all nodes share.
 */
using System.Collections.Generic;

public class BhBaseNode : BhBase
{
    static Dictionary<string, Dictionary<string, string>> internedName = new Dictionary<string, Dictionary<string, string>>();

    protected string m_prefix;

    protected List<BhBase> m_listChild = new List<BhBase>();

    /// <summary>
    /// Returns m_prefix + name, cached per prefix and name so repeated calls return the same string
    /// instance. For example, prefix "A." and name "run" give "A.run". A null m_prefix makes the
    /// dictionary lookup throw ArgumentNullException.
    /// </summary>
    public string GetName(string name)
    {
        Dictionary<string, string> bhNameDict;
        if (internedName.TryGetValue(m_prefix, out bhNameDict))
        {
            string valReturn;
            if (!bhNameDict.TryGetValue(name, out valReturn))
            {
                bhNameDict.Add(name, valReturn = m_prefix + name);
            }
            return valReturn;
        }
        else
        {
            bhNameDict = new Dictionary<string, string>();
            internedName.Add(m_prefix, bhNameDict);

            string valReturn = m_prefix + name;
            bhNameDict.Add(name, valReturn);
            return valReturn;
        }
    }

    public T AddBhBase<T>() where T: BhBase, new()
    {
        T base_bh = new T();
        
        m_listChild.Add(base_bh);
        return base_bh;
    }

    public BhBase AddBhBase(BhBase bhbase)
    {
        m_listChild.Add(bhbase);
        return bhbase;
    }

    public virtual bool Do(BehaviorTree tree)
    {
        return false;
    }
}
