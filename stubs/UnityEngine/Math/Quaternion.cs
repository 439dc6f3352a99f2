// Part of the stand-in for the Unity engine: Quaternion.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public const float kEpsilon = 0.000001f;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Euler angles in degrees, Unity's ZXY order: z first, then x, then y (about the world axes).
        public static Quaternion Euler(float x, float y, float z)
        {
            float hx = x * Mathf.Deg2Rad * 0.5f, hy = y * Mathf.Deg2Rad * 0.5f, hz = z * Mathf.Deg2Rad * 0.5f;
            Quaternion qx = new Quaternion((float)Math.Sin(hx), 0f, 0f, (float)Math.Cos(hx));
            Quaternion qy = new Quaternion(0f, (float)Math.Sin(hy), 0f, (float)Math.Cos(hy));
            Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(hz), (float)Math.Cos(hz));
            return qy * qx * qz;
        }
        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        // Degrees, each in [0, 360) (Unity lets values within 0.0001 rad below 0 stay slightly negative).
        public Vector3 eulerAngles
        {
            get
            {
                float[,] m = ToMatrix(this);
                float cx = (float)Math.Sqrt(m[0, 2] * m[0, 2] + m[2, 2] * m[2, 2]);
                float ex, ey, ez;
                ex = (float)Math.Atan2(-m[1, 2], cx);
                if (cx > 1e-6f)
                {
                    ey = (float)Math.Atan2(m[0, 2], m[2, 2]);
                    ez = (float)Math.Atan2(m[1, 0], m[1, 1]);
                }
                else
                {
                    ez = 0f;
                    ey = m[1, 2] < 0f ? (float)Math.Atan2(m[0, 1], m[0, 0]) : (float)Math.Atan2(-m[0, 1], m[0, 0]);
                }
                return new Vector3(MakePositive(ex), MakePositive(ey), MakePositive(ez)) * Mathf.Rad2Deg;
            }
        }

        static float MakePositive(float rad)
        {
            const float twoPi = (float)(Math.PI * 2.0);
            if (rad < -0.0001f) rad += twoPi;
            else if (rad > twoPi - 0.0001f) rad -= twoPi;
            return rad + 0f;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float mag = axis.magnitude;
            if (mag < Vector3.kEpsilon) return identity;
            float half = angle * Mathf.Deg2Rad * 0.5f;
            Vector3 v = axis / mag * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            float fromMag = fromDirection.magnitude, toMag = toDirection.magnitude;
            if (fromMag < Vector3.kEpsilon || toMag < Vector3.kEpsilon) return identity;
            return FromMatrix(FromToMatrix(fromDirection / fromMag, toDirection / toMag));
        }

        // Möller and Hughes, "Efficiently building a matrix to rotate one vector to another"; from and to are unit length.
        static float[,] FromToMatrix(Vector3 from, Vector3 to)
        {
            float[,] m = new float[3, 3];
            float e = Vector3.Dot(from, to);
            if (e > 1f - 0.000001f)
            {
                m[0, 0] = 1f; m[1, 1] = 1f; m[2, 2] = 1f;
            }
            else if (e < -1f + 0.000001f)
            {
                float ax = Math.Abs(from.x), ay = Math.Abs(from.y), az = Math.Abs(from.z);
                Vector3 p;
                if (ax < ay) p = ax < az ? new Vector3(1f, 0f, 0f) : new Vector3(0f, 0f, 1f);
                else p = ay < az ? new Vector3(0f, 1f, 0f) : new Vector3(0f, 0f, 1f);
                Vector3 u = p - from, v = p - to;
                float c1 = 2f / Vector3.Dot(u, u), c2 = 2f / Vector3.Dot(v, v), c3 = c1 * c2 * Vector3.Dot(u, v);
                float[] ua = { u.x, u.y, u.z }, va = { v.x, v.y, v.z };
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                        m[i, j] = -c1 * ua[i] * ua[j] - c2 * va[i] * va[j] + c3 * va[i] * ua[j];
                    m[i, i] += 1f;
                }
            }
            else
            {
                Vector3 v = Vector3.Cross(from, to);
                float h = 1f / (1f + e);
                float hvx = h * v.x, hvz = h * v.z, hvxy = hvx * v.y, hvxz = hvx * v.z, hvyz = hvz * v.y;
                m[0, 0] = e + hvx * v.x; m[0, 1] = hvxy - v.z; m[0, 2] = hvxz + v.y;
                m[1, 0] = hvxy + v.z; m[1, 1] = e + h * v.y * v.y; m[1, 2] = hvyz - v.x;
                m[2, 0] = hvxz - v.y; m[2, 1] = hvyz + v.x; m[2, 2] = e + hvz * v.z;
            }
            return m;
        }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            float fwdMag = forward.magnitude;
            if (fwdMag < Vector3.kEpsilon)
            {
                Debug.Log("Look rotation viewing vector is zero");
                return identity;
            }
            Vector3 z = forward / fwdMag;
            Vector3 xAxis = Vector3.Cross(upwards, z);
            float xMag = xAxis.magnitude;
            if (xMag >= Vector3.kEpsilon)
            {
                xAxis /= xMag;
                Vector3 y = Vector3.Cross(z, xAxis);
                if (Math.Abs(y.sqrMagnitude - 1f) < 0.00001f)
                {
                    float[,] m = new float[3, 3];
                    m[0, 0] = xAxis.x; m[1, 0] = xAxis.y; m[2, 0] = xAxis.z;
                    m[0, 1] = y.x; m[1, 1] = y.y; m[2, 1] = y.z;
                    m[0, 2] = z.x; m[1, 2] = z.y; m[2, 2] = z.z;
                    return FromMatrix(m);
                }
            }
            return FromMatrix(FromToMatrix(Vector3.forward, z));
        }

        // Spherical interpolation along the shorter arc; t is clamped to [0, 1].
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float dot = Dot(a, b);
            if (dot < 0f)
            {
                dot = -dot;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            float wa, wb;
            if (dot < 0.95f)
            {
                float angle = (float)Math.Acos(dot);
                float inv = 1f / (float)Math.Sin(angle);
                wa = (float)Math.Sin(angle * (1f - t)) * inv;
                wb = (float)Math.Sin(angle * t) * inv;
            }
            else
            {
                wa = 1f - t;
                wb = t;
            }
            return Normalize(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
        }

        static Quaternion Normalize(Quaternion q)
        {
            float mag = (float)Math.Sqrt(Dot(q, q));
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        static float[,] ToMatrix(Quaternion q)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            float[,] m = new float[3, 3];
            m[0, 0] = 1f - (yy + zz); m[0, 1] = xy - wz; m[0, 2] = xz + wy;
            m[1, 0] = xy + wz; m[1, 1] = 1f - (xx + zz); m[1, 2] = yz - wx;
            m[2, 0] = xz - wy; m[2, 1] = yz + wx; m[2, 2] = 1f - (xx + yy);
            return m;
        }

        static Quaternion FromMatrix(float[,] m)
        {
            float trace = m[0, 0] + m[1, 1] + m[2, 2];
            Quaternion q;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                q = new Quaternion((m[2, 1] - m[1, 2]) / s, (m[0, 2] - m[2, 0]) / s, (m[1, 0] - m[0, 1]) / s, 0.25f * s);
            }
            else if (m[0, 0] >= m[1, 1] && m[0, 0] >= m[2, 2])
            {
                float s = (float)Math.Sqrt(1f + m[0, 0] - m[1, 1] - m[2, 2]) * 2f;
                q = new Quaternion(0.25f * s, (m[0, 1] + m[1, 0]) / s, (m[0, 2] + m[2, 0]) / s, (m[2, 1] - m[1, 2]) / s);
            }
            else if (m[1, 1] >= m[2, 2])
            {
                float s = (float)Math.Sqrt(1f + m[1, 1] - m[0, 0] - m[2, 2]) * 2f;
                q = new Quaternion((m[0, 1] + m[1, 0]) / s, 0.25f * s, (m[1, 2] + m[2, 1]) / s, (m[0, 2] - m[2, 0]) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + m[2, 2] - m[0, 0] - m[1, 1]) * 2f;
                q = new Quaternion((m[0, 2] + m[2, 0]) / s, (m[1, 2] + m[2, 1]) / s, 0.25f * s, (m[1, 0] - m[0, 1]) / s);
            }
            return Normalize(q);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float[,] m = ToMatrix(rotation);
            return new Vector3(
                m[0, 0] * point.x + m[0, 1] * point.y + m[0, 2] * point.z,
                m[1, 0] * point.x + m[1, 1] * point.y + m[1, 2] * point.z,
                m[2, 0] * point.x + m[2, 1] * point.y + m[2, 2] * point.z);
        }

        // Unity compares rotations by their dot product, so q and -q are not equal.
        public static bool operator ==(Quaternion lhs, Quaternion rhs) { return Dot(lhs, rhs) > 1f - kEpsilon; }
        public static bool operator !=(Quaternion lhs, Quaternion rhs) { return !(lhs == rhs); }

        public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
        public override bool Equals(object other) { return other is Quaternion q && Equals(q); }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
