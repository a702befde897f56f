/*
 * LoadP stores a promise under its slot name before it calls Load. Each OnLoaded override lets the
 * base class handle the asset first, then resolves the promise of that name and removes it. A
 * second LoadP on a name that is still waiting replaces the first promise, so only the later one
 * is resolved.
 */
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

    /// <summary>
    /// T is the asset type of the calling override (GameObject, Sprite and so on). The cast holds
    /// when LoadP was given that same type.
    /// </summary>
    void Resolve<T>(string name, T obj)
    {
        object promise;
        if (m_dicPromise.TryGetValue(name, out promise))
        {
            // The promise is removed before it is resolved, so a handler that loads again under
            // the same name keeps its new promise.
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

    public override void OnLoadedAudioClip(AudioClip clip, string file, string name)
    {
        base.OnLoadedAudioClip(clip, file, name);
        Resolve(name, clip);
    }

    public override void OnLoadedTexture(Texture texture, string file, string name)
    {
        base.OnLoadedTexture(texture, file, name);
        Resolve(name, texture);
    }

    public override void OnLoadedMaterial(Material material, string file, string name)
    {
        base.OnLoadedMaterial(material, file, name);
        Resolve(name, material);
    }

    public override void OnLoadedShader(Shader s, string file, string name)
    {
        base.OnLoadedShader(s, file, name);
        Resolve(name, s);
    }
}
