// Stand-in for Unity animation and particles (Animation, Animator, ParticleSystem): plain holders that remember what was asked, nothing moves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Clips by name; Play marks one as playing (it never ends by itself).</summary>
    public class Animation : Behaviour
    {
        [System.NonSerialized] string m_playing;
        public AnimationClip clip;
        public AnimationClip[] clips;

        public AnimationClip GetClip(string name)
        {
            if (clip != null && clip.name == name) return clip;
            if (clips != null) foreach (AnimationClip c in clips) if (c != null && c.name == name) return c;
            return null;
        }

        public bool Play(string animation)
        {
            if (GetClip(animation) == null) return false;
            m_playing = animation;
            return true;
        }

        public bool Play() => clip != null && Play(clip.name);
        public bool IsPlaying(string name) => m_playing == name;
        public void Stop() { m_playing = null; }
        public void Stop(string name) { if (m_playing == name) m_playing = null; }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }
}
