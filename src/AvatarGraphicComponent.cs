/*
 * Drives an avatar's visuals each frame. While the transform timer is positive, the loaded
 * transform model's animation replaces the base model's, and the object's CWEIGHT is set to
 * MapManager.EATER. When the timer runs out, the transform model is unloaded, the bonus rage
 * values are reset, and the base model returns with MapManager.PLAY weight. TransGo starts a
 * transform by loading a model whose name holds s_sTransGo plus a counter; OnLoadedGameObject then
 * routes each loaded object by its load name into m_SelfGo or m_TransGo. The base model's first
 * material switches between the normal and scared textures as the SCARED flag changes.
 */
using UnityEngine;
using Pro;

public class AvatarGraphicComponent : GraphicComponent
{
	public GameObject m_SelfGo = null;
	public GameObject m_Equip = null;
	public GameObject m_TransGo = null;
	public float m_TransTime = 0;


	private Texture m_normalTex = null;
	private Texture m_scaredTex = null;
	private SkinnedMeshRenderer m_render;
	/// <summary>
	/// Holds the last SCARED value that was applied, so the effect and the texture swap run only
	/// when the flag changes, not on every frame.
	/// </summary>
	private bool m_startScared = false;

	public static string s_sEquip = "equip";
	public static string s_sTransGo = "trans";
	/// <summary>
	/// Shared by all instances and incremented twice per TransGo call, so each transform load gets
	/// a new name that still contains s_sTransGo.
	/// </summary>
	public static int transID = 0;


	/// <summary>
	/// Cleared by TransGo. Once the transform has ended, Update re-applies the character info for
	/// the stored TID a single time and then sets this back to true.
	/// </summary>
	protected bool bSelfInfo = true;

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	void Update()
	{
		// The timer counts down by frame time, and the model switch and EATER weight are
		// re-applied on every frame while it stays positive.
		if (m_TransTime > 0f)
		{
			if (null != m_TransGo)
			{
				if (null != m_SelfGo)
				{
					m_SelfGo.SetActive(false);
				}

			
				Animation anim = m_TransGo.GetComponent<Animation>();
				SetCurAnimation(anim);
			}

			m_TransTime -= Time.deltaTime;

			PacObjInfo info = GetComponent<PacObjInfo>();
			info.SetInfo<int>(PacObjInfo.CWEIGHT, MapManager.EATER);
		}
		else
		{
			PacObjInfo info = GetComponent<PacObjInfo>();
			if (null != m_TransGo)
			{
				// Ends the transform by unloading the model and zeroing both rage bonuses, so the
				// next GetTransTime starts from the base values. Only the main role notifies the
				// UI.
				Unload(m_TransGo.name);
                m_TransGo = null;

				info.SetInfo<float>(PacObjInfo.DEADNQPLUS, 0f);
				info.SetInfo<float>(PacObjInfo.EATNQPLUS, 0f);

                if (gameObject == CharManager.GetInstance().m_mainRole)
                {
                    UIMessage.SendMsg(MessageDef.ChangeTransTime, string.Empty);
                }
            }

			if (null != m_SelfGo)
			{
				m_SelfGo.SetActive(true);

				Animation anim = m_SelfGo.GetComponent<Animation>();
				SetCurAnimation(anim);

				if (m_render == null)
				{
                    m_render = m_SelfGo.GetComponentInChildren<SkinnedMeshRenderer>();
				}

				if (null != m_render)
				{
					bool scared = info.GetInfo<bool>(PacObjInfo.SCARED, false); 
					// Acts on edges only: on entering scared it plays effect 10012 and shows
					// m_scaredTex, and on leaving it restores m_normalTex. Each swap needs a
					// non-null texture and at least one material.
					if (scared && !m_startScared)
					{
                        Singleton<EffectManager>.GetInstance().PlayEffect(10012, gameObject, false);

						m_startScared = true;

						if (null != m_scaredTex && m_render.materials.Length > 0)
						{
							m_render.materials[0].mainTexture = m_scaredTex;
						}
					}
					else if (!scared && m_startScared)
					{
						m_startScared = false;
						
						if (null != m_normalTex && m_render.materials.Length > 0)
						{
							m_render.materials[0].mainTexture = m_normalTex;
						}
					}
				}
			}
			// Runs only after any transform model has been released, and re-applies CharManager's
			// info for the TID currently held in this object's PacObjInfo.
			if (!bSelfInfo)
			{
				int TID = info.GetInfo<int>(PacObjInfo.TID, 0);
				CharManager.SetCharInfo(TID, info);
				bSelfInfo = true;
			}
			info.SetInfo<int>(PacObjInfo.CWEIGHT, MapManager.PLAY);
		}
	}

	public override void OnLoadedGameObject(GameObject obj, string file, string name)
	{
        base.OnLoadedGameObject(obj, file, name);

		// The default load is the base model; its first material's texture is kept as m_normalTex
		// so the unscared look can be restored.
		if (name == LoadComponent.DefaultLoadName)
		{
			m_SelfGo = obj;

			SkinnedMeshRenderer render = obj.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != render && render.materials.Length > 0)
            {
                m_normalTex = render.materials[0].mainTexture;
            }
		}
		else if (name == s_sEquip)
		{
		}
		else if (name.Contains(s_sTransGo))
		{
			if (null != m_TransGo)
			{
					Unload(m_TransGo.name);
			}
				
			m_TransGo = obj;
		}
	}

    public override void OnLoadedTexture(Texture texture, string file, string name)
	{
        base.OnLoadedTexture(texture, file, name);
		// Every texture load is kept as the scared texture, whatever its name.
		m_scaredTex = texture;
	}

	public void SetCurAnimation(Animation anim)
	{
		PacObjInfo info = GetComponent<PacObjInfo>();
		info.SetInfo<Animation>(PacObjInfo.U3DANIM, anim);
	}

	/// <summary>
	/// Plays effect 10003, loads the npc model configured for TID under a fresh name, and applies
	/// that TID's character info at once. SetTransTime comes last so that it reads the updated
	/// info.
	/// </summary>
	public void TransGo(int TID, float time = 0f)
	{
        Singleton<EffectManager>.GetInstance().PlayEffectInEffectRoot(10003,transform, true);

		npcConfig cfg = ConfigManager.GetConfig().npc(TID);
		transID++;

		bSelfInfo = false;
		Load(cfg.model, typeof(GameObject), s_sTransGo + transID);

		CharManager.SetCharInfo(TID, GetComponent<PacObjInfo>());
		transID++;

		SetTransTime();
	}

	public void SetTransTime()
	{
		PacObjInfo info = GetComponent<PacObjInfo>();
		m_TransTime = GetTransTime(info);
	}

	/// <summary>
	/// Returns 3.5 plus CSNQ times initangerrage plus both rage bonuses, capped at 20, and returns
	/// 0 for null info. For example, CSNQ 5, initangerrage 2, DEADNQPLUS 1 and EATNQPLUS 0 give nq
	/// 11 and a time of 14.5, while an nq of 20 gives 20.
	/// </summary>
	public static float GetTransTime(PacObjInfo info)
	{
		if (null == info)
		{
			return 0f;
		}

		float nq = info.GetInfo<int>(PacObjInfo.CSNQ, 0) *
			info.GetInfo<float>("initangerrage", 1f) +
			info.GetInfo<float>(PacObjInfo.DEADNQPLUS, 0f) +
			info.GetInfo<float>(PacObjInfo.EATNQPLUS,0f);

		float time = 3.5f + nq;

		if (time > 20f)
		{
			time = 20f;
		}

		return time;
	}
}
