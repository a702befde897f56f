/*
 * Holds the data for online characters. BaseCharInfo keeps ID, model and position; PlayerCharInfo
 * adds speed, attack and HP; BeanCharInfo adds nothing of its own. Values sit in BaseValue
 * wrappers, with model, speed, attack and HP using EncryptInt or EncryptFloat, so the getters cast
 * the stored value back to int or float. CharComponent links a scene object to a character by ID
 * and copies that character's position onto its transform every frame.
 */
using UnityEngine;
using System;
using home.MemoryEncrypt;

namespace PacmanOL
{
    public class BaseCharInfo : IOnlineBase
    {
        BaseValue<UInt64> m_CharID;                   //角色ID
        BaseValue<EncryptInt> m_ModelID;              //模型ID
        BaseValue<Vector3> m_Position;                //位置

        public BaseCharInfo()
        {
        } 

        public virtual void Init()
        {

        }

        public virtual void Clear()
        {
            // Resets ID and model to 0 but leaves the position as it was.
            m_CharID.SetValue(0);
            m_ModelID.SetValue(0);
        }

        //设置ID
        public void SetCharID(UInt64 CharID)
        {
            m_CharID.SetValue(CharID);
        }
        //获取ID
        public UInt64 GetCharID()
        {
            return m_CharID.GetValue();
        }
        //设置显示的模型ID
        public void SetModelID(int ModelID)
        {
            m_ModelID.SetValue(ModelID);
        }
        //获取显示的模型ID
        public int GetModelID()
        {
            return (int)m_ModelID.GetValue();
        }
        //设置位置
        public void SetPosition(Vector3 pos)
        {
            m_Position.SetValue(pos);
        }
        //获取位置
        public Vector3 GetPosition()
        {
            return m_Position.GetValue();
        }
    }

    public class BeanCharInfo : BaseCharInfo
    {
        public BeanCharInfo() { }

        public override void Init()
        {
            base.Init();
        }

        public override void Clear()
        {
            base.Clear();
        }
    }

    public class PlayerCharInfo : BaseCharInfo
    {
        BaseValue<EncryptFloat> m_MoveSpeed;    //移动速度
        BaseValue<EncryptInt> m_Attack;               //攻击力
        BaseValue<EncryptInt> m_HP;                   //血量
                
        public PlayerCharInfo() { }

        public override void Init()
        {
            base.Init();
        }

        public override void Clear()
        {
            // The base reset runs first, then the player-only stats are zeroed.
            base.Clear();
            m_MoveSpeed.SetValue(0f);
            m_Attack.SetValue(0);
            m_HP.SetValue(0);
        }

        //设置移动速度
        public void SetMoveSpeed(float Speed)
        {
            m_MoveSpeed.SetValue(Speed);
        }
        //获取移动速度
        public float GetMoveSpeed()
        {
            return (float)m_MoveSpeed.GetValue();
        }
        //设置攻击力
        public void SetAttack(int Attack)
        {
            m_Attack.SetValue(Attack);
        }
        //获取攻击力
        public int GetAttack()
        {
            return (int)m_Attack.GetValue();
        }
        //设置HP
        public void SetHP(int Hp)
        {
            m_HP.SetValue(Hp);
        }
        //获取HP
        public int GetHP()
        {
            return (int)m_HP.GetValue();
        }
    }

    //挂载GameObject上的组件
    public class CharComponent : MonoBehaviour
    {
        /// <summary>
        /// This is only the lookup key; the character data itself stays in Charmanager.
        /// </summary>
        UInt64 m_CharID;

        public CharComponent()
        {
        }

        public void SetCharID(UInt64 CharID)
        {
            m_CharID = CharID;
        }

        void Update()
        {
            // The character is looked up by ID every frame; if the manager returns null, the
            // transform is left where it is.
            Charmanager manager = Singleton<Charmanager>.GetInstance();
            BaseChar Char = manager.GetCharByCharID(m_CharID);
            if(Char != null)
            {
                // The position is written as localPosition, so it is taken relative to this
                // object's parent.
                gameObject.transform.localPosition = Char.GetBaseCharInfo().GetPosition();
            }
        }
    }
}
