// Part of the stand-in for the Unity engine: UnityEngine.Random (xorshift128, seeded from the clock at start-up).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static uint s0, s1, s2, s3;

        static Random() { InitState(Environment.TickCount ^ (int)DateTime.Now.Ticks); }

        static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // Inclusive: 0.0 and 1.0 can both be returned.
        public static float value { get { return (Next() & 0x7FFFFFu) / 8388607f; } }

        // Inclusive of both ends.
        public static float Range(float min, float max)
        {
            float t = value;
            return t == 1f ? max : min + (max - min) * t;
        }

        // max is exclusive; Range(5, 5) is 5, and with min > max the result is in (max, min].
        public static int Range(int min, int max)
        {
            if (min < max) return (int)((uint)min + Next() % (uint)(max - min));
            if (min > max) return (int)((uint)min - Next() % (uint)(min - max));
            return min;
        }
    }
}
