/*
 * After the base loader handles the loaded object, this attaches AudioDestroy. Unless the first
 * child AudioSource loops, it starts a coroutine that destroys this GameObject once the clip's
 * length has passed.
 */
using UnityEngine;

public class AudioLoadComponent:LoadComponent
{
    public override void OnLoadedGameObject(GameObject obj, string file, string name)
    {
        base.OnLoadedGameObject(obj, file, name);

        AudioDestroy destroyComp = gameObject.AddComponent<AudioDestroy>();
        AudioSource source = gameObject.GetComponentInChildren<AudioSource>();

        if (!source.loop)
        {
            StartCoroutine(destroyComp.DestroyAudio(source.clip.length));
        }
    }
}
