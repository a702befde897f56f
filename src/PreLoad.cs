/*
 * Warms up game assets before play. StartLoad reads three refresh configs and creates the
 * configured number of beans, effects and NPC characters, plus the battle UI prefab, each
 * reporting through a callback once its model has loaded. Each callback raises m_loadedCount and
 * then removes, pools, destroys or hides its object, and LoadPercent compares that count with the
 * expected total.
 */
using UnityEngine;

public class PreLoad : Singleton<PreLoad>
{
	public static bool s_bLoaded = false;
	
	public static bool s_bStarted = false;
	
	private int m_loadedCount = 0;
	
	private int m_allCount = 1;
	
	public void StartLoad()
	{
		s_bStarted = true;
		StartPreLoad();
	}
	
	private void StartPreLoad()
	{
		Pro.refreshinitialConfig beanItem = ConfigManager.GetConfig().refreshinitial( 1 );
		Pro.refreshinitialConfig effectItem = ConfigManager.GetConfig().refreshinitial( 3 );
		Pro.refreshinitialConfig buildItem = ConfigManager.GetConfig().refreshinitial( 2 );

		// All Count
		m_loadedCount = 0;
		// The total starts at 1 to count the UI prefab load requested at the end, whose callback
		// also adds to m_loadedCount.
		m_allCount = 1;
		for (int i = 0; i < beanItem.quantity.Count; i++)
		{
			m_allCount += beanItem.quantity[i];
		}
		
		for (int i = 0; i < effectItem.quantity.Count; i++)
		{
			m_allCount += effectItem.quantity[i];
		}
		
		for (int i = 0; i < buildItem.quantity.Count; i++)
		{
			m_allCount += buildItem.quantity[i];
		}
		
		// load beans
		for (int i = 0; i < beanItem.beanid.Count; i++)
		{
			int beanID = beanItem.beanid[i];
			// quantity is indexed with the same i as beanid, so each config's quantity list must
			// be at least as long as its beanid list.
			for (int j = 0; j < beanItem.quantity[i]; j++)
			{
				string beanModel = ConfigManager.GetConfig().widget(beanID).model;
				
				ulong uiDBID = Singleton<ObjType>.GetInstance().GetTypeCanUseID(EObjType.eBean);		//豆子ID
				GameObject bean = BeanManager.GetInstance().CreateBean(uiDBID, beanID, false);
				BeanGraphicComponet beanClass = bean.AddComponent<BeanGraphicComponet>();
				beanClass.PreLoadImm(BeanLoadedDelegate, beanModel, typeof(GameObject), "default" );
			}
		}
		
		// load effect
		for (int i = 0; i < effectItem.beanid.Count; i++)
		{
			int beanID = effectItem.beanid[i];
			string beanModel = ConfigManager.GetConfig().effect(beanID).model;
			
			for (int j = 0; j < effectItem.quantity[i]; j++)
			{
				string effectModel = ConfigManager.GetConfig().effect(beanID).model;
				
				ulong uiDBID = Singleton<ObjType>.GetInstance().GetTypeCanUseID(EObjType.eEffect);		//特效ID
				GameObject item = EffectManager.GetInstance().CreateEffect(beanID, Quaternion.Euler(-90, 0, 180), true);
				EffectLoadComponent eff = item.AddComponent<EffectLoadComponent>();
				eff.PreLoadEffect(EffectLoadedDelegate, effectModel, typeof(GameObject), "default");
			}
		}
		
		// load bulid
		for (int i = 0; i < buildItem.beanid.Count; i++)
		{
			int beanID = buildItem.beanid[i];
			for (int j = 0; j < buildItem.quantity[i]; j++)
			{
				string npcModel = ConfigManager.GetConfig().npc(beanID).model;
				
				ulong uiDBID = Singleton<ObjType>.GetInstance().GetTypeCanUseID(EObjType.ePlayer);		//怪ID
				
				GameObject item = CharManager.GetInstance().PreLoadChar(beanID, "1");
				GraphicComponent graphic = item.AddComponent<GraphicComponent>();
				graphic.PreLoadChar(CharLoadedDelegate, npcModel, typeof(GameObject), "default");
			}
		}

        Singleton<UIManager>.GetInstance().LoadUIDelegate("UI/prefab/Zhandou.prefab", UILoadedDelegate, 0);
	}
	
	private void BeanLoadedDelegate(GameObject go)
	{
		m_loadedCount += 1;
		
		// The loaded model arrives as a child of the object created in StartPreLoad, so its parent
		// must carry PacObjInfo; that parent is then handed to BeanManager.RemoveBean.
		PacObjInfo objComponent = go.transform.parent.GetComponent<PacObjInfo>();
		int tid = objComponent.GetInfo<int>(PacObjInfo.TID, 0);
		
		BeanManager.GetInstance().RemoveBean(go.transform.parent.gameObject);
	}
	
	private void EffectLoadedDelegate(GameObject go)
	{
		m_loadedCount += 1;
		
		EffectComponent component = go.transform.parent.GetComponent<EffectComponent>();
		int tid = component.m_tid;
		
		// Marks the parent effect object as unused in GameObjPool, keyed by its tid.
		GameObjPool.GetInstance().SetUnUse(EObjType.eEffect, tid, go.transform.parent.gameObject);
	}
	
	private void CharLoadedDelegate(GameObject go)
	{
		m_loadedCount += 1;
		
		// NPC characters are destroyed outright once their model has loaded.
		GameObject.Destroy(go.transform.parent.gameObject);
	}

    private void UILoadedDelegate(GameObject go)
    {
        m_loadedCount += 1;

        go.transform.parent.gameObject.SetActive(false);
    }
	
	//
	// process for loading
	//
	public float LoadPercent()
	{
		// Returns the share still outstanding, not the share done: with a total of 11 and 3 loaded
		// it gives 8/11, about 0.73. It returns 0 once the loaded count reaches the total.
		if (m_allCount > m_loadedCount)
		{
			return (float)(m_allCount - m_loadedCount) / m_allCount;
		}
		
		return 0.0f;
	}
}
