/*
 * Creates 64-bit object IDs whose low 32 bits hold an EObjType and whose high 32 bits hold a
 * counter kept for each type. The static helpers read the type back out of an ID and use it to
 * reach the root object or the lookup tables of the matching manager. Init should run before IDs
 * are handed out, since until then every counter is 0 instead of 2.
 */
using UnityEngine;

public class ObjType:Singleton<ObjType>
{
    /// <summary>
    /// One counter per type; only type values 0 to 3 have a slot here.
    /// </summary>
    public int[] m_TypeStart = new int[4];

    public void Init()
    {
        for (int i = 0; i < 4; i++)
        {
            m_TypeStart[i] = 2;
        }
    }

    public ulong GetTypeCanUseID(EObjType type)
    {
        // For a type whose value is 1 and whose counter is 2, the ID is (2 << 32) | 1 =
        // 0x0000000200000001, and the next call gives counter 3.
        ulong value = ((ulong)m_TypeStart[(int)type] << 32) | (ulong)(int)type;
        m_TypeStart[(int)type]++;
        return value;
    }

    public static EObjType GetTypeByID(ulong id)
    {
        // Masking keeps only the low 32 bits, which hold the type, and drops the counter.
        return (EObjType)(id & 0xffffffff);
    }

    public static GameObject GetRootByTypeID(EObjType type)
    {
        switch (type)
        {
            case EObjType.eBean:
                return BeanManager.m_beanRoot;
            case EObjType.eEffect:
                return EffectManager.GetInstance().m_effectRoot;
            case EObjType.ePlayer:
            case EObjType.eBlock:
                return CharManager.GetInstance().m_charRoot;
        }
        return null;
    }

    /// <summary>
    /// Only player and bean IDs are looked up; any other type, or an ID that is not in the
    /// dictionary, gives null.
    /// </summary>
    public static GameObject GetGameObjectByID(ulong id)
    {
        EObjType type = GetTypeByID(id);
        GameObject obj = null;
        if (type == EObjType.ePlayer)
        {
            CharManager.GetInstance().m_dicChar.TryGetValue(id, out obj);
        }
        else if (type == EObjType.eBean)
        {
            BeanManager.GetInstance().m_dicBean.TryGetValue(id, out obj);
        }
        return obj;
    }

    /// <summary>
    /// Compares against the ID stored on the main role's PacObjInfo, read with a default of 0; if
    /// there is no main role the result is false.
    /// </summary>
    public static bool IsHero(ulong id)
    {
        GameObject obj = CharManager.GetInstance().m_mainRole;
        if (null != obj)
        {
            PacObjInfo info = obj.GetComponent<PacObjInfo>();
            ulong ownerID = info.GetInfo<ulong>(PacObjInfo.ID, 0ul);
            if (ownerID == id)
            {
                return true;
            }
        }
        return false;
    }
}
