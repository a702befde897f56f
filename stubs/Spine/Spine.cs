// Stand-in for the Spine runtime (spine-csharp): the skeleton, bone and timeline types that ScaleTimeline and ShearTimeline build on.
using System;

namespace Spine
{
    public enum TimelineType
    {
        Translate,
        Scale,
        Shear
    }

    /// <summary>
    /// An event fired by a timeline; the bone timelines here fire none.
    /// </summary>
    public class Event
    {
    }

    /// <summary>
    /// A list whose backing array is open to the timelines.
    /// </summary>
    public class ExposedList<T>
    {
        public T[] Items = new T[4];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length)
                Array.Resize(ref Items, Count * 2);
            Items[Count++] = item;
        }
    }

    /// <summary>
    /// A bone's setup pose.
    /// </summary>
    public class BoneData
    {
        public float x, y, scaleX = 1, scaleY = 1, shearX, shearY;
    }

    /// <summary>
    /// A bone's current pose; it starts at the setup pose.
    /// </summary>
    public class Bone
    {
        public BoneData data;
        public float x, y, scaleX, scaleY, shearX, shearY;

        public Bone(BoneData data)
        {
            this.data = data;
            x = data.x;
            y = data.y;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
            shearX = data.shearX;
            shearY = data.shearY;
        }
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones = new ExposedList<Bone>();
    }

    public class Animation
    {
        /// <summary>
        /// values holds keys of step entries each, led by the key's time, in rising time. It gives
        /// the index of the first key after target, searching keys 1 and on: the key that ends the
        /// segment target lies in.
        /// </summary>
        public static int BinarySearch(float[] values, float target, int step)
        {
            int low = 1;
            int high = values.Length / step - 1;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (values[mid * step] > target)
                    high = mid;
                else
                    low = mid + 1;
            }
            return low * step;
        }
    }

    /// <summary>
    /// A timeline whose segments between keys are each eased linearly (the default), stepped (the
    /// earlier key holds until the next) or along a cubic Bezier from (0,0) to (1,1).
    /// </summary>
    public abstract class CurveTimeline
    {
        private const float LINEAR = 0, STEPPED = 1, BEZIER = 2;
        private const int SAMPLES = 10;
        private const int SIZE = 1 + SAMPLES * 2;

        private readonly float[] curves;

        protected CurveTimeline(int frameCount)
        {
            curves = new float[Math.Max(0, frameCount - 1) * SIZE];
        }

        public abstract int PropertyId { get; }

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha, bool setupPose, bool mixingOut);

        public void SetStepped(int frameIndex)
        {
            curves[frameIndex * SIZE] = STEPPED;
        }

        /// <summary>
        /// Control points (cx1, cy1) and (cx2, cy2); the curve is kept as SAMPLES points.
        /// </summary>
        public void SetCurve(int frameIndex, float cx1, float cy1, float cx2, float cy2)
        {
            int i = frameIndex * SIZE;
            curves[i++] = BEZIER;
            for (int n = 1; n <= SAMPLES; ++n)
            {
                float t = (float)n / SAMPLES, u = 1 - t;
                curves[i++] = 3 * u * u * t * cx1 + 3 * u * t * t * cx2 + t * t * t;
                curves[i++] = 3 * u * u * t * cy1 + 3 * u * t * t * cy2 + t * t * t;
            }
        }

        /// <summary>
        /// Maps the linear progress through segment frameIndex (0..1) to the eased progress.
        /// </summary>
        public float GetCurvePercent(int frameIndex, float percent)
        {
            percent = Math.Clamp(percent, 0, 1);
            int i = frameIndex * SIZE;
            float type = curves[i];
            if (type == LINEAR)
                return percent;
            if (type == STEPPED)
                return 0;
            float prevX = 0, prevY = 0;
            for (int n = 0; n < SAMPLES; ++n)
            {
                float x = curves[i + 1 + n * 2], y = curves[i + 2 + n * 2];
                if (x >= percent)
                    return x == prevX ? y : prevY + (y - prevY) * (percent - prevX) / (x - prevX);
                prevX = x;
                prevY = y;
            }
            return 1;
        }
    }

    /// <summary>
    /// Keys of (time, x, y) moving a bone from its setup position.
    /// </summary>
    public class TranslateTimeline : CurveTimeline
    {
        public const int ENTRIES = 3;
        public const int PREV_TIME = -3, PREV_X = -2, PREV_Y = -1;
        public const int X = 1, Y = 2;

        public int boneIndex;
        public float[] frames;

        public TranslateTimeline(int frameCount)
            : base(frameCount)
        {
            frames = new float[frameCount * ENTRIES];
        }

        public override int PropertyId
        {
            get { return ((int)TimelineType.Translate << 24) + boneIndex; }
        }

        public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha, bool setupPose, bool mixingOut)
        {
            Bone bone = skeleton.bones.Items[boneIndex];
            if (time < frames[0])
            {
                if (setupPose)
                {
                    bone.x = bone.data.x;
                    bone.y = bone.data.y;
                }
                return;
            }
            float x, y;
            if (time >= frames[frames.Length - ENTRIES])
            {
                x = frames[frames.Length + PREV_X];
                y = frames[frames.Length + PREV_Y];
            }
            else
            {
                int frame = Animation.BinarySearch(frames, time, ENTRIES);
                float prevTime = frames[frame + PREV_TIME];
                float percent = GetCurvePercent(frame / ENTRIES - 1, (time - prevTime) / (frames[frame] - prevTime));
                x = frames[frame + PREV_X] + (frames[frame + X] - frames[frame + PREV_X]) * percent;
                y = frames[frame + PREV_Y] + (frames[frame + Y] - frames[frame + PREV_Y]) * percent;
            }
            if (setupPose)
            {
                bone.x = bone.data.x + x * alpha;
                bone.y = bone.data.y + y * alpha;
            }
            else
            {
                bone.x += (bone.data.x + x - bone.x) * alpha;
                bone.y += (bone.data.y + y - bone.y) * alpha;
            }
        }
    }
}
