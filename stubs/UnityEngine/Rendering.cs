// Stand-in for Unity rendering (textures, sprites, materials, shaders, meshes, renderers, cameras): plain data holders, nothing is drawn; a Texture2D keeps its pixels and writes them as PNG.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Holds its pixels (white until set) so that code can draw into it and save it as PNG.</summary>
    public class Texture2D : Texture
    {
        [NonSerialized] Color[] m_pixels = new Color[0];

        public Texture2D() { }
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color[width * height];
            for (int i = 0; i < m_pixels.Length; i++) m_pixels[i] = Color.white;
        }

        public void SetPixel(int x, int y, Color color) { m_pixels[y * width + x] = color; }
        /// <summary>
        /// Coordinates are not checked here: an x past the width reads from another row, and one
        /// outside the array throws; Unity clamps or repeats them by the wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => m_pixels[y * width + x];
        /// <summary>
        /// Empty here; Unity uploads the changed pixels to the GPU, which nothing here needs.
        /// </summary>
        public void Apply() { }

        /// <summary>An RGBA PNG, rows from the top (y = height - 1) down, as Unity writes it.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new System.IO.MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = m_pixels[y * width + x];
                    raw.WriteByte(Byte(c.r)); raw.WriteByte(Byte(c.g)); raw.WriteByte(Byte(c.b)); raw.WriteByte(Byte(c.a));
                }
            }
            var z = new System.IO.MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true))
                raw.WriteTo(zs);
            var png = new System.IO.MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            BigEndian(header, 0, width); BigEndian(header, 4, height);
            header[8] = 8; header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte Byte(float v) => (byte)Math.Round(Mathf.Clamp01(v) * 255);

        static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(System.IO.Stream png, string type, byte[] data)
        {
            byte[] b = new byte[12 + data.Length];
            BigEndian(b, 0, data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            Array.Copy(data, 0, b, 8, data.Length);
            uint crc = 0xffffffff;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            BigEndian(b, 8 + data.Length, (int)~crc);
            png.Write(b, 0, b.Length);
        }
    }

    public class Sprite : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Always true here; Unity reports whether the shader can run on the current graphics
        /// hardware.
        /// </summary>
        public bool isSupported => true;
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        internal Material() { }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }

    /// <summary>An orthographic camera for WorldToScreenPoint; main: the active one tagged or named MainCamera, else the first.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        /// <summary>
        /// Unity returns only an enabled camera tagged MainCamera, or null; here a camera named
        /// MainCamera also counts, and otherwise the first active camera is used.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in Scene.AllInScene())
                    if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)
                    {
                        if (g.tag == "MainCamera" || g.name == "MainCamera") return c;
                        first ??= c;
                    }
                return first;
            }
        }

        /// <summary>Pixels from the bottom left; z is the distance along the camera's forward axis.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            Vector3 s = transform.lossyScale;
            p = new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
            return new Vector3((p.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (p.y / orthographicSize + 1) / 2 * Screen.height, p.z);
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { vertices = normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
        public void MarkDynamic() { }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Vector3 min = vertices[0], max = vertices[0];
            foreach (Vector3 v in vertices)
            {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material[] materials { get; set; } = new Material[0];
        public Material material
        {
            // Gives the shared first material itself; Unity's getter returns a copy made for this
            // renderer on first access.
            get => materials.Length > 0 ? materials[0] : null;
            set => materials = new[] { value };
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
}
