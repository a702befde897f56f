using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using ZXing;
using ZXing.QrCode;

namespace Assets.CommonCode.SharePicture
{
    /// <summary>
    /// The QR code of the share link: the short-link service (Url, with AppId as source) shortens
    /// Longurl + Uid, and the short link is drawn as a QR code.
    /// </summary>
    public class GenerateQrCode
    {
        public string Url;
        public string AppId;
        public string Longurl;
        public string Uid;

        [Serializable]
        class ShortUrl
        {
            public string url_short;
            public string url_long;
        }

        [Serializable]
        class ShortUrlList
        {
            public List<ShortUrl> urls;
        }

        public void GetQrCode(UnityAction<string, Texture2D> cb)
        {
            string link = GetShortUrl();
            cb(link, Encode(link, 256));
        }

        /// <summary>
        /// The short form of the long link, or the long link itself when the service gives none.
        /// </summary>
        public string GetShortUrl()
        {
            string longUrl = Longurl + Uid;
            WWW www = new WWW(Url + "?source=" + WWW.EscapeURL(AppId) + "&url_long=" + WWW.EscapeURL(longUrl));
            while (!www.isDone)
                System.Threading.Thread.Sleep(10);
            string link = longUrl;
            if (www.error == null)
            {
                ShortUrlList list = JsonUtility.FromJson<ShortUrlList>("{\"urls\":" + www.text + "}");
                if (list.urls != null && list.urls.Count > 0 && !string.IsNullOrEmpty(list.urls[0].url_short))
                    link = list.urls[0].url_short;
            }
            else
            {
                Debug.LogError("short url: " + www.error);
            }
            www.Dispose();
            return link;
        }

        /// <summary>
        /// Black modules on white, size pixels square.
        /// </summary>
        public static Texture2D Encode(string text, int size)
        {
            ZXing.Common.BitMatrix matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, size, size);
            Texture2D tex = new Texture2D(matrix.Width, matrix.Height);
            for (int x = 0; x < matrix.Width; x++)
                for (int y = 0; y < matrix.Height; y++)
                    tex.SetPixel(x, matrix.Height - 1 - y, matrix[x, y] ? Color.black : Color.white);
            tex.Apply();
            return tex;
        }
    }
}
