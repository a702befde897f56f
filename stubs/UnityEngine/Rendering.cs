// Stand-in for Unity rendering (textures, sprites, materials, shaders, meshes, renderers, cameras): plain data holders, nothing is drawn.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        internal Texture2D m_texture;
        public Texture2D texture => m_texture;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { m_name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }
}
