/*
 * When the loaded GameObject arrives, activates it and passes it to the delegate stored by
 * UIManager.LoadUI, if there is one.
 */
using UnityEngine;

public class UILoadComponent : LoadComponent
{
    public UIManager.LoadedUIDelegate m_loadedUIDelegate;
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        base.OnLoadedGameObject(obj, file, name);
        //由于实例化在ui层，所以可以通过setactive 来影响资源队列
        obj.SetActive(true);
        if (m_loadedUIDelegate != null)
        {
            m_loadedUIDelegate(obj);
        }
    }
}
