/*
 * After the base handling of a loaded sprite, shows that sprite in this object's Image, if it has
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSpriteComponent : LoadComponent
{

    public override void OnLoadedSprite(Sprite sp, string file, string name)
    {
        base.OnLoadedSprite(sp, file, name);
        Image img = gameObject.GetComponent<Image>();
        if(null != img)
        {
            img.sprite = sp;
        }
    }
}
