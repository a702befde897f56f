/*
 * Fills the share picture's texts and image, makes the QR code of the shortened link, and writes
 * that QR texture and a scaled copy as PNG files. ShareShot does all of it in one call. It first
 * copies its own link fields onto the shared GenerateQrCode instance, then waits on the short
 * link, so the frame stops until the request ends. The callback runs only after both files are
 * written.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.CommonCode.SharePicture
{
    /// <summary>
    /// The share picture (on the root of UI/prefab/SharePicture.prefab): shows the round's values
    /// (MList) and the QR code of the share link, saves the picture and a small copy as PNG files
    /// and hands their paths to the callback.
    /// </summary>
    public class UiShareTexture : MonoBehaviour
    {
        public string Url;
        public List<string> MList;
        public string AppId;
        public string Longurl;
        public string Uid;
        public Sprite sprite;

        public Text[] m_texts;
        public RawImage m_qrCode;
        public Image m_picture;
        public int m_size = 512;
        public int m_smallSize = 128;

        public void ShareShot(UnityAction<string, string> cb)
        {
            // Texts and values are paired by index. Extra values or extra texts are left alone,
            // and a null MList sets no text.
            for (int i = 0; MList != null && i < MList.Count && i < m_texts.Length; i++)
                m_texts[i].text = MList[i];
            if (m_picture != null && sprite != null)
                m_picture.sprite = sprite;

            // The instance is shared, so its fields are set again on every call, just before
            // GetShortUrl reads them.
            GenerateQrCode qrCode = Singleton<GenerateQrCode>.GetInstance();
            qrCode.Url = Url;
            qrCode.AppId = AppId;
            qrCode.Longurl = Longurl;
            qrCode.Uid = Uid;
            Texture2D picture = GenerateQrCode.Encode(qrCode.GetShortUrl(), m_size);
            if (m_qrCode != null)
                m_qrCode.texture = picture;

            string path = Application.persistentDataPath + "/SharePicture.png";
            string smallPath = Application.persistentDataPath + "/SharePictureSmall.png";
            File.WriteAllBytes(path, picture.EncodeToPNG());
            File.WriteAllBytes(smallPath, Scale(picture, m_smallSize).EncodeToPNG());
            if (cb != null)
                cb(path, smallPath);
        }

        static Texture2D Scale(Texture2D src, int size)
        {
            Texture2D dst = new Texture2D(size, size);
            for (int x = 0; x < size; x++)
                for (int y = 0; y < size; y++)
                    dst.SetPixel(x, y, src.GetPixel(x * src.width / size, y * src.height / size));
            dst.Apply();
            return dst;
        }
    }
}
