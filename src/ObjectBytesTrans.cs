/*
 * Converts between marshalable structs and bytes through a temporary unmanaged block, which the
 * finally blocks free. BytesToStruct reads from offset 0, so the array must hold at least the
 * struct's size. StructToBytes returns one static 8192-byte array that every call reuses, valid
 * for o_size bytes, so callers must copy out before the next call. A struct of 8192 bytes or more
 * gives null.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class ObjectBytesTrans
{
    private const int nBuffLen = 1024 * 8;
    static byte[] m_buffer;

    public static object BytesToStruct(byte[] bytes, Type obj_type)
    {
        int size = Marshal.SizeOf(obj_type);
        IntPtr buffer = Marshal.AllocHGlobal(size);
        object output_object = null;
        try
        {
            Marshal.Copy(bytes, 0, buffer, size);
            output_object = Marshal.PtrToStructure(buffer, obj_type);

        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }

        return output_object;
    }

    public static byte[] StructToBytes(object obj, out int o_size)
    {
        if (m_buffer == null)
        {
            m_buffer = new byte[nBuffLen];
        }
        int size = Marshal.SizeOf(obj);
        o_size = size;
        IntPtr buffer = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(obj, buffer, false);
            if (size >= nBuffLen)
            {
                Debug.LogError("StructToBytes size more than 8192 byte");
                return null;
            }
            Marshal.Copy(buffer, m_buffer, 0, size);
            return m_buffer;
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

}
