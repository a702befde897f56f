/*
 * Keeps every live online character in a dictionary keyed by character ID. Each Create method
 * takes an object from COnlineMain's pool, sets its ID and model, loads its GameObject under
 * OnLineCharRoot, puts a CharComponent holding the ID on that GameObject, and registers the
 * object. CreatePlayerChar can also mark the new player as the role and point the main camera at
 * it. Update runs each character's Update once per frame and collects those whose NeedDestory is
 * true. After that pass it returns them to the pool, clears them and unregisters them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PacmanOL
{
    //Char的总管，使用方直接调用这个接口来创建删除角色对象，然后调用对应C对象的接口来获取对应属性
    public class Charmanager : Singleton<Charmanager>, IOnlineBase
    {
        Dictionary<UInt64, BaseChar> m_BaseCharDic = new Dictionary<UInt64, BaseChar>();    //存储角色的对象Dic
        List<BaseChar> m_DeleteCharList = new List<BaseChar>();                             //临时存储要删除的对象
        /// <summary>
        /// ID of the character this client controls, or 0 for none. Only CreatePlayerChar with
        /// IsRole set writes it.
        /// </summary>
        UInt64 m_RoleCharID;

        public Charmanager() { }

        //初始化
        public void Init()
        {
        }

        //销毁
        public void Clear()
        {
            // Entries are dropped here without FreeChar or a per-character Clear, which Update
            // does for characters it removes.
            m_BaseCharDic.Clear();
            m_DeleteCharList.Clear();
            m_RoleCharID = 0;
        }

        //获取角色自己的ID
        public UInt64 GetRoleCharID()
        {
            return m_RoleCharID;
        }

        //创建BaseChar对象
        public BaseChar CreateChar(UInt64 CharID, int ModelID)
        {
            BaseChar BChar = Singleton<COnlineMain>.GetInstance().AllocBaseChar();
            BChar.Init();
            BChar.GetBaseCharInfo().SetCharID(CharID);
            BChar.GetBaseCharInfo().SetModelID(ModelID);
            // The CharComponent below carries the same ID that keys the dictionary, so the
            // GameObject and the dictionary entry can be matched.
            GameObject GO = BChar.LoadChar(GameMain.GetInstance().OnLineCharRoot);
            CharComponent cc = GO.AddComponent<CharComponent>();
            cc.SetCharID(CharID);
            
            // Dictionary.Add throws on an ID that is already registered. An ID can only be reused
            // after Update has removed the old character.
            m_BaseCharDic.Add(CharID, BChar);
            return BChar;
        }

        //创建玩家操作的对象
        public PlayerChar CreatePlayerChar(UInt64 CharID, int ModelID, bool IsRole)
        {
            PlayerChar BChar = Singleton<COnlineMain>.GetInstance().AllocPlayerChar();
            BChar.Init();
            BChar.GetBaseCharInfo().SetCharID(CharID);
            BChar.GetBaseCharInfo().SetModelID(ModelID);
            GameObject GO = BChar.LoadChar(GameMain.GetInstance().OnLineCharRoot);
            CharComponent cc = GO.AddComponent<CharComponent>();
            cc.SetCharID(CharID);
            m_BaseCharDic.Add(CharID, BChar);

            // A character with ID 0 cannot be the role, because GetRoleChar treats 0 as "no role".
            if(IsRole)
            {
                // A later player created with IsRole replaces this ID, and the camera then moves
                // to that player.
                m_RoleCharID = CharID;
                Camera MainCamera = Camera.main;
                // The main camera has one CameraComponent, kept from round to round.
                CameraComponent CamCom = MainCamera.GetComponent<CameraComponent>();
                if (CamCom == null)
                    CamCom = MainCamera.gameObject.AddComponent<CameraComponent>();
                // The camera is retargeted on every role creation, so it follows the newest role.
                CamCom.SetTarget(GO.transform);

            }
           
            return BChar;
        }

        //创建豆子对象
        public BeanChar CreateBeanChar(UInt64 CharID, int ModelID)
        {
            BeanChar BChar = Singleton<COnlineMain>.GetInstance().AllocBeanChar();
            BChar.Init();
            BChar.GetBaseCharInfo().SetCharID(CharID);
            BChar.GetBaseCharInfo().SetModelID(ModelID);
            GameObject GO = BChar.LoadChar(GameMain.GetInstance().OnLineCharRoot);
            CharComponent cc = GO.AddComponent<CharComponent>();
            cc.SetCharID(CharID);
            m_BaseCharDic.Add(CharID, BChar);
            return BChar;
        }

        //通过ID获取角色
        public BaseChar GetCharByCharID(UInt64 CharID)
        {
            BaseChar Char = null;
            if (m_BaseCharDic.TryGetValue(CharID, out Char))
            {
                return Char;
            }
            return null;
        }
        //获取当前账户操作的角色
        public PlayerChar GetRoleChar()
        {
            if(m_RoleCharID > 0)
            {
                // The as-cast gives null when this ID belongs to a non-player character. The
                // lookup also gives null after the role has been removed.
                return GetCharByCharID(m_RoleCharID) as PlayerChar;
            }
            return null;
        }

        //需要每帧跑的
        public void Update()
        {
            //删除放在这里统一删除，否则容器加入或删除容器时可能会改变返回的迭代器
            m_DeleteCharList.Clear();
            foreach (BaseChar curChar in m_BaseCharDic.Values)
            {
                curChar.Update();
                if(curChar.NeedDestory())
                {
                    m_DeleteCharList.Add(curChar);
                }
            }

            // The ID is read before Clear, because Clear sets it to 0 and the lookup key would
            // then be lost.
            for(int i = m_DeleteCharList.Count - 1; i >= 0; i--)
            {
                UInt64 CharID = m_DeleteCharList[i].GetBaseCharInfo().GetCharID();
                // Each character goes back to the pool of its own type.
                if (m_DeleteCharList[i] is PlayerChar)
                    Singleton<COnlineMain>.GetInstance().FreeChar((PlayerChar)m_DeleteCharList[i]);
                else if (m_DeleteCharList[i] is BeanChar)
                    Singleton<COnlineMain>.GetInstance().FreeChar((BeanChar)m_DeleteCharList[i]);
                else
                    Singleton<COnlineMain>.GetInstance().FreeChar(m_DeleteCharList[i]);
                m_DeleteCharList[i].Clear();
                // m_RoleCharID is not reset when the role is removed here, so GetRoleChar then
                // returns null through the failed lookup.
                m_BaseCharDic.Remove(CharID);
            }
        }
    }
}
