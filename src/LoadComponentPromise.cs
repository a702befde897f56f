using System.Collections.Generic;
using UnityEngine;
using RSG;

/// <summary>
/// A LoadComponent whose loads give promises: LoadP starts the load into a slot and the promise
/// is resolved with the asset when it arrives.
/// </summary>
public class LoadComponentPromise : LoadComponent
{
    Dictionary<string, object> m_dicPromise = new Dictionary<string, object>();

    public IPromise<T> LoadP<T>(string file, string name)
    {
        Promise<T> promise = new Promise<T>();
        m_dicPromise[name] = promise;
        Load(file, typeof(T), name);
        return promise;
    }

    void Resolve<T>(string name, T obj)
    {
        object promise;
        if (m_dicPromise.TryGetValue(name, out promise))
        {
            m_dicPromise.Remove(name);
            ((Promise<T>)promise).Resolve(obj);
        }
    }

    public override void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        base.OnLoadedGameObject(obj, file, name);
        Resolve(name, obj);
    }

    public override void OnLoadedSprite(Sprite sp, string file, string name)
    {
        base.OnLoadedSprite(sp, file, name);
        Resolve(name, sp);
    }

    public override void OnLoadedAudioClip(AudioClip sp, string file, string name)
    {
        base.OnLoadedAudioClip(sp, file, name);
        Resolve(name, sp);
    }

    public override void OnLoadedTexture(Texture sp, string file, string name)
    {
        base.OnLoadedTexture(sp, file, name);
        Resolve(name, sp);
    }

    public override void OnLoadedMaterial(Material sp, string file, string name)
    {
        base.OnLoadedMaterial(sp, file, name);
        Resolve(name, sp);
    }

    public override void OnLoadedShader(Shader s, string file, string name)
    {
        base.OnLoadedShader(s, file, name);
        Resolve(name, s);
    }
}
