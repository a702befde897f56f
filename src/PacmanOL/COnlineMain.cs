/*
 * Acts as the single entry point of online mode. Init brings up the character and role-control
 * managers, places the player role and points the camera at it; Update ticks both managers; Clear
 * tears them down and frees all pooled character objects. It also owns one object pool per
 * character class and hands out and takes back instances through the Alloc and FreeChar methods.
 */
using System;
using UnityEngine;

namespace PacmanOL
{
    //在线模式的总类，相当于管理类的总管，一切管理类都由它统领
    public class COnlineMain : Singleton<COnlineMain>, IOnlineBase
    {
        MemoryPool<BaseChar> m_BaseCharPool = new MemoryPool<BaseChar>();
        MemoryPool<PlayerChar> m_PlayerCharPool = new MemoryPool<PlayerChar>();
        MemoryPool<BeanChar> m_BeanCharPool = new MemoryPool<BeanChar>();

        public COnlineMain() { }

        //初始化
        public void Init()
        {
            // Charmanager must be initialised first, because GetRoleChar below reads from it.
            Singleton<Charmanager>.GetInstance().Init();
            Singleton<RoleControlManager>.GetInstance().Init();
            PlayerChar Role = Singleton<Charmanager>.GetInstance().GetRoleChar();
            Pacman.Position pos = Singleton<MapManager>.GetInstance().m_pacmanState.RandomPosition(0);
            // The role starts facing right at a random map position.
            Role.SetMoveDirAndPos(Vector2.right, pos);

            Camera MainCamera = Camera.main;
            // The CameraComponent CreatePlayerChar gave the main camera for the role.
            CameraComponent CamCom = MainCamera.GetComponent<CameraComponent>();
            CamCom.SetTarget(Role.GetCharRoot().transform);
        }

        //销毁
        public void Clear()
        {
            //先清除Char
            Singleton<Charmanager>.GetInstance().Clear();
            Singleton<RoleControlManager>.GetInstance().Clear();

            //再回收
            m_BaseCharPool.FreeAll();
            m_PlayerCharPool.FreeAll();
            m_BeanCharPool.FreeAll();
        }

        //    要在MonoBehaviour的Update或者LateUpdate里面跑
        public void Update()
        {
            Singleton<Charmanager>.GetInstance().Update();
            Singleton<RoleControlManager>.GetInstance().Update();
        }

        //分配基础对象
        public BaseChar AllocBaseChar()
        {
            return m_BaseCharPool.Alloc();
        }
        //分配玩家对象
        public PlayerChar AllocPlayerChar()
        {
            return m_PlayerCharPool.Alloc();
        }
        //分配豆子对象
        public BeanChar AllocBeanChar()
        {
            return m_BeanCharPool.Alloc();
        }

        //回收
        public void FreeChar(BaseChar Char)
        {
            m_BaseCharPool.Free(Char);
        }
        public void FreeChar(PlayerChar Char)
        {
            m_PlayerCharPool.Free(Char);
        }
        public void FreeChar(BeanChar Char)
        {
            m_BeanCharPool.Free(Char);
        }
    }
}
