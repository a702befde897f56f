// Stand-in for UnityEngine.Mathf and UnityEngine.Random: float maths and a seeded random source.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;

        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int i) => Math.Abs(i);
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Sign(float f) => f >= 0 ? 1f : -1f;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.1920929E-07f * 8);
    }

    public static class Random
    {
        /// <summary>
        /// A fresh unseeded System.Random: its sequence is unrelated to Unity's generator, and
        /// nothing here can reseed it the way Unity's InitState and state can.
        /// </summary>
        static System.Random s_rand = new System.Random();

        /// <summary>[0, 1] inclusive, as Unity.</summary>
        public static float value => (float)(s_rand.Next(0, 16777217) / 16777216.0);
        /// <summary>Float range: min and max inclusive.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;
        /// <summary>Int range: min inclusive, max exclusive (min when max &lt;= min).</summary>
        public static int Range(int min, int max) => max <= min ? min : s_rand.Next(min, max);
    }
}
