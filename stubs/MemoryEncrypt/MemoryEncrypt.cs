// Stand-in for home.MemoryEncrypt: an int and a float kept XOR-masked with a per-value random key.
using System;

namespace home.MemoryEncrypt
{
    public struct EncryptInt
    {
        private int m_key;
        private int m_masked;

        public static implicit operator EncryptInt(int value)
        {
            EncryptInt e;
            e.m_key = Random.Shared.Next(int.MinValue, int.MaxValue);
            e.m_masked = value ^ e.m_key;
            return e;
        }

        public static implicit operator int(EncryptInt e)
        {
            return e.m_masked ^ e.m_key;
        }
    }

    public struct EncryptFloat
    {
        private EncryptInt m_bits;

        public static implicit operator EncryptFloat(float value)
        {
            EncryptFloat e;
            e.m_bits = BitConverter.SingleToInt32Bits(value);
            return e;
        }

        public static implicit operator float(EncryptFloat e)
        {
            return BitConverter.Int32BitsToSingle(e.m_bits);
        }
    }
}
