using System.Collections.Generic;

/// <summary>
/// What a pool clears when an object goes back to it.
/// </summary>
public interface IClearable
{
    void Clear();
}

/// <summary>
/// The online mode's parts: set up, and cleared when the mode ends.
/// </summary>
public interface IOnlineBase
{
    void Init();
    void Clear();
}

public interface IOnLineValueBase<T>
{
    void SetValue(T value);
    T GetValue();
}

/// <summary>
/// Reuses objects: Alloc takes a freed one or makes one, Free and FreeAll give them back (cleared
/// when they are IClearable).
/// </summary>
public class MemoryPool<T> where T : new()
{
    List<T> m_used = new List<T>();
    Stack<T> m_free = new Stack<T>();

    public T Alloc()
    {
        T obj = m_free.Count > 0 ? m_free.Pop() : new T();
        m_used.Add(obj);
        return obj;
    }

    public void Free(T obj)
    {
        if (!m_used.Remove(obj))
            return;
        Release(obj);
    }

    public void FreeAll()
    {
        foreach (T obj in m_used)
            Release(obj);
        m_used.Clear();
    }

    void Release(T obj)
    {
        IClearable clearable = obj as IClearable;
        if (clearable != null)
            clearable.Clear();
        m_free.Push(obj);
    }
}
