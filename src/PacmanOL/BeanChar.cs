/*
 * Sets up a bean character and its scene object. Init creates a BeanCharInfo or clears the one
 * already there, and GetBaseCharInfo returns it typed, or null if the stored info is some other
 * type. LoadChar creates an empty GameObject under Root, named after the character ID, and loads
 * the model path from the widget config for the model ID. If the model file name ends in "_tex",
 * it also loads a matching texture under the "tex" key.
 */
using System;
using UnityEngine;

namespace PacmanOL
{
    public class BeanChar : BaseChar
    {
        public void Init()
        {
            if (m_BaseCharInfo == null)
            {
                m_BaseCharInfo = new BeanCharInfo();
            }
            else
            {
                m_BaseCharInfo.Clear();
            }
        }

        override public void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Declared with new, so this runs only when the caller's reference is typed as BeanChar.
        /// </summary>
        public new BeanCharInfo GetBaseCharInfo()
        {
            if (m_BaseCharInfo is BeanCharInfo)
            {
                return (BeanCharInfo)m_BaseCharInfo;
            }

            return null;
        }

        /// <summary>
        /// Also declared with new, so a BaseChar reference calls the base LoadChar instead of this
        /// one.
        /// </summary>
        public new GameObject LoadChar(GameObject Root)
        {
            // Returns null before Init, since no character info exists yet.
            if (m_BaseCharInfo == null)
            {
                return null;
            }

            m_CharObj = new GameObject();
            m_CharObj.transform.parent = Root.transform;
            m_CharObj.name = m_BaseCharInfo.GetCharID().ToString();

            LoadComponent loadTex = m_CharObj.AddComponent<LoadComponent>();
            if (loadTex != null)
            {
                Pro.widgetConfig modelConfig = ConfigManager.GetConfig().widget( m_BaseCharInfo.GetModelID() );
                if (modelConfig != null)
                {
                    string modelpath = modelConfig.model;
                    loadTex.LoadImm(modelpath, typeof(GameObject), "default");

                    //加载带有贴图的模型
                    int startPos = modelpath.LastIndexOf('/') + 1;  //最后一个路径分隔符的位置
                    // The model path must have a '.' after its last '/'; for
                    // "Char/model/bean_tex.prefab" the name is "bean_tex" and the texture path
                    // becomes "Char/texFile/bean_tex_02.jpg".
                    int endPos = modelpath.LastIndexOf('.');
                    string modelName = modelpath.Substring(startPos, endPos - startPos);
                    if (modelName.EndsWith("_tex"))
                    {
                        string texFile = modelName + "_02" + ".jpg";
                        loadTex.LoadImm("Char/texFile/" + texFile, typeof(Texture), "tex");
                    }
                }
            }
            return m_CharObj;
        }

        override public void Update()
        {
            base.Update();
        }
    }
}
