/*
 * Shows a texture loaded asynchronously from Resources by path. SetData with a string starts the
 * load and raises OnValueChanged at once. Update assigns the loaded asset to the RawImage when the
 * request completes. ResetValue drops any pending load and restores the starting texture.
 */
using UI;
using UnityEngine;

public class UI_Texture : UI_ComponentBase
{
    public UnityEngine.UI.RawImage Image;
    ResourceRequest m_ResourceRequest;

    Texture m_StartTexture;

    protected override void FecthComponents()
    {
        base.FecthComponents();

        if (Image != null)
        {
            m_StartTexture = Image.texture;
        }
    }

    public override void SetData(object data)
    {
        base.SetData(data);
        var stringValue = data as string;
        if (stringValue == null)
        {
            return;
        }

        // A newer call replaces any pending request, so only the latest path is applied.
        m_ResourceRequest = Resources.LoadAsync<Texture>(stringValue);
        InvokeEvent(EUIEvent.OnValueChanged, data);
    }

    void Update()
    {
        if (m_ResourceRequest == null)
        {
            return;
        }

        if (m_ResourceRequest.isDone)
        {
            if (Image != null)
            {
                // A path that finds no Texture loads as null, which clears the image.
                Image.texture = m_ResourceRequest.asset as Texture;
            }

            m_ResourceRequest = null;
        }
    }

    public override void ResetValue()
    {
        m_ResourceRequest = null;
        if (Image != null)
        {
            Image.texture = m_StartTexture;
        }
    }
}
