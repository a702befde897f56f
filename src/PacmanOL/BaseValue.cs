/*
 * Holds one value of type T for IOnLineValueBase; because this is a struct, each copy keeps its
 * own value.
 */
namespace PacmanOL
{
    public struct BaseValue<T> : IOnLineValueBase<T>
    {
        private T m_Value;

        public void SetValue(T Value)
        {
            m_Value = Value;
        }

        public T GetValue()
        {
            return m_Value;
        }
    }
}
