/*
 * Base for online characters: Init creates or resets the info object, LoadChar builds a GameObject
 * under a root and loads the model from the npc config, and Update advances timed triggers. Init
 * must run before LoadChar, and AddEventTrigger queues triggers that Update calls each frame until
 * they finish. State is a plain enum set only through SetCharState and read by IsDead and
 * NeedDestory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace PacmanOL
{
    /// <summary>
    /// Shared base for online characters: model loading, state flags and timed event triggers.
    /// </summary>
    public class BaseChar : IOnlineBase, IClearable
    {
        public enum CHAR_STATE
        {
            CHAR_STATE_NORMAL,
            CHAR_STATE_DEAD,
            CHAR_STATE_NEED_DESTORY,
        }

        protected BaseCharInfo m_BaseCharInfo;
        protected GameObject m_CharObj;
        /// <summary>
        /// Starts as normal; nothing in this class changes it except SetCharState.
        /// </summary>
        private CHAR_STATE m_CharState = CHAR_STATE.CHAR_STATE_NORMAL;

        /// <summary>
        /// Entries finish after their final Fun(true) call and are then removed by Update.
        /// </summary>
        public List<EventTrigger> m_EventTrigger = new List<EventTrigger>();

        /// <summary>
        /// Reuses the info object on re-init by clearing it instead of allocating.
        /// </summary>
        virtual public void Init()
        {
            if (m_BaseCharInfo == null)
            {
                m_BaseCharInfo = new BaseCharInfo();
            }
            else
            {
                m_BaseCharInfo.Clear();
            }
        }

        virtual public void Clear()
        {
            // Destroys only the model object; info, state and triggers are left as they are.
            if (m_CharObj != null)
            {
                MonoBehaviour.Destroy(m_CharObj);
            }
        }

        public GameObject GetCharRoot()
        {
            return m_CharObj;
        }

        virtual public BaseCharInfo GetBaseCharInfo()
        {
            return m_BaseCharInfo;
        }

        /// <summary>
        /// Returns null until Init has created the info object.
        /// </summary>
        public GameObject LoadChar(GameObject Root)
        {
            if (m_BaseCharInfo == null)
            {
                return null;
            }

            m_CharObj = new GameObject();
            // Root must be non-null, since its transform is read directly.
            m_CharObj.transform.parent = Root.transform;
            // The object is named by the character ID, which makes it easy to find under the root.
            m_CharObj.name = m_BaseCharInfo.GetCharID().ToString();
            LoadComponent loadTex = m_CharObj.AddComponent<LoadComponent>();
            if (loadTex != null)
            {
                Pro.npcConfig modelConfig = ConfigManager.GetConfig().npc(m_BaseCharInfo.GetModelID());
                // With no config for the model ID, the empty object is still returned.
                if (modelConfig != null)
                {
                    string modelpath = modelConfig.model;
                    loadTex.LoadImm(modelpath, typeof(GameObject), "default");

                    //加载带有贴图的模型
                    int startPos = modelpath.LastIndexOf('/') + 1;  //最后一个路径分隔符的位置
                    int endPos = modelpath.LastIndexOf('.');
                    // Assumes the path contains a '.' after the last '/'; otherwise the length
                    // goes negative and Substring throws.
                    string modelName = modelpath.Substring(startPos, endPos - startPos);
                    if (modelName.EndsWith("_tex"))
                    {
                        // For a model path like "Char/hero_tex.prefab", modelName is "hero_tex"
                        // and the texture loaded is "Char/texFile/hero_tex_02.jpg".
                        string texFile = modelName + "_02" + ".jpg";
                        loadTex.LoadImm("Char/texFile/" + texFile, typeof(Texture), "tex");
                    }
                }
            }
            return m_CharObj;
        }

        virtual public void Update()
        {
            // Walks backwards so RemoveAt does not skip the next entry.
            for (int i = m_EventTrigger.Count - 1; i >= 0; i--)
            {
                EventTrigger trigger = m_EventTrigger[i];
                trigger.Update();
                // EventTrigger is a struct: the updated copy must be written back or its state is
                // lost.
                m_EventTrigger[i] = trigger;
                if (m_EventTrigger[i].CanDelete())
                {
                    m_EventTrigger.RemoveAt(i);
                }
            }
        }

        public void SetCharState(CHAR_STATE CharState)
        {
            m_CharState = CharState;
        }

        public bool IsDead()
        {
            return m_CharState == CHAR_STATE.CHAR_STATE_DEAD;
        }

        public bool NeedDestory()
        {
            return m_CharState == CHAR_STATE.CHAR_STATE_NEED_DESTORY;
        }

        /// <summary>
        /// StartTime is an absolute Time.time value. TimeOut and TriggerTime are measured from it.
        /// For start 10, timeout 5 and trigger 1, Fun(false) fires after 11, 12, 13 and 14, then
        /// Fun(true) at 15 or later.
        /// </summary>
        public void AddEventTrigger(float StartTime, float TimeOut, float TriggerTime, TriggerFun Fun)
        {
            m_EventTrigger.Add(new EventTrigger(StartTime, TimeOut, TriggerTime, Fun));
        }

        public delegate void TriggerFun(bool IsEnd);
        public struct EventTrigger
        {
            private float m_StartTime;
            private float m_TimeOut;
            private float m_TriggerTime;
            private float m_Period;
            private TriggerFun m_Fun;
            private bool m_bCanDelete;

            public EventTrigger(float StartTime, float TimeOut, float TriggerTime, TriggerFun Fun)
            {
                m_StartTime = StartTime;
                m_TimeOut = TimeOut;
                m_TriggerTime = TriggerTime;
                // m_Period keeps the original interval while m_TriggerTime advances by it.
                m_Period = TriggerTime;
                m_Fun = Fun;
                m_bCanDelete = false;
            }

            public bool CanDelete()
            {
                return m_bCanDelete;
            }

            /// <summary>
            /// With TriggerTime &gt; 0, fires Fun(false) each time elapsed time passes TriggerTime,
            /// then Fun(true) once timeout is reached.
            /// </summary>
            public void Update()
            {
                if (m_bCanDelete)
                {
                    return;
                }

                float Time = UnityEngine.Time.time;

                // Before StartTime, and exactly at it, nothing fires.
                if (Time > m_StartTime)
                {
                    float DeltaTime = Time - m_StartTime;

                    if (m_TriggerTime > 0.0f)
                    {
                        if (DeltaTime < m_TimeOut)
                        {
                            if (DeltaTime > m_TriggerTime)
                            {
                                m_Fun(false);
                                // Only one period is added per call, so if a slow frame skips
                                // several periods, the missed calls arrive one per later update.
                                m_TriggerTime += m_Period;
                            }
                        }
                        else
                        {
                            // The timeout wins over any pending periodic call, so the last call is
                            // always Fun(true).
                            m_Fun(true);
                            m_bCanDelete = true;
                        }
                    }
                    else
                    {
                        // With TriggerTime <= 0, fires Fun(true) once on the first update after
                        // start, and ends.
                        m_Fun(true);
                        m_bCanDelete = true;
                    }
                }
            }
        }
    }
}
