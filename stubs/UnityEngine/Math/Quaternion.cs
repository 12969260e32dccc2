// Stand-in for UnityEngine.Quaternion (engine maths), written from the game's calls: Euler angles
// in degrees applied Z, then X, then Y, in left-handed Y-up space.
using System;

namespace UnityEngine
{
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Angles in [0, 360), rounded to 1e-4 of a degree so that angles that were set read back exactly.
        public Vector3 eulerAngles
        {
            get
            {
                double[] m = RotationRows();
                double cosX = Math.Sqrt(m[3] * m[3] + m[4] * m[4]);
                double ax = Math.Atan2(-m[5], cosX);
                double ay;
                double az;
                if (cosX > 5e-4)
                {
                    ay = Math.Atan2(m[2], m[8]);
                    az = Math.Atan2(m[3], m[4]);
                }
                else
                {
                    // Looking straight up or down: Y and Z turn about the same axis, so Z is taken as 0.
                    ay = Math.Atan2(-m[6], m[0]);
                    az = 0.0;
                }
                // Unity's getter does no such rounding: it only wraps each angle into [0, 360), so
                // read-back values there can carry float noise that this stub removes.
                return new Vector3(ReadBackDegrees(ax), ReadBackDegrees(ay), ReadBackDegrees(az));
            }
            set
            {
                this = Euler(value);
            }
        }

        public Quaternion normalized
        {
            get
            {
                float length = (float)Math.Sqrt(Dot(this, this));
                if (length < Mathf.Epsilon)
                {
                    return identity;
                }
                return new Quaternion(x / length, y / length, z / length, w / length);
            }
        }

        public void Normalize()
        {
            this = normalized;
        }

        public void Set(float newX, float newY, float newZ, float newW)
        {
            x = newX;
            y = newY;
            z = newZ;
            w = newW;
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            double halfRad = Math.PI / 360.0;
            double cx = Math.Cos(x * halfRad);
            double sx = Math.Sin(x * halfRad);
            double cy = Math.Cos(y * halfRad);
            double sy = Math.Sin(y * halfRad);
            double cz = Math.Cos(z * halfRad);
            double sz = Math.Sin(z * halfRad);
            // Y * X * Z: Z is applied first, then X, then Y.
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        // The rotation whose forward (+Z) axis is forward and whose up axis is as near up as it can be.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 zAxis = forward.normalized;
            // A zero forward gives identity silently here; Unity also returns identity but logs a
            // message that the look rotation viewing vector is zero.
            if (zAxis.sqrMagnitude < Mathf.EqualitySqrEpsilon)
            {
                return identity;
            }
            Vector3 xAxis = Vector3.Cross(upwards, zAxis);
            if (xAxis.sqrMagnitude < Mathf.EqualitySqrEpsilon)
            {
                return ShortestArcFromForward(zAxis);
            }
            xAxis.Normalize();
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            return FromAxes(xAxis, yAxis, zAxis);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        // Normalised linear interpolation along the shorter way round; t is clamped to [0, 1].
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float sign = Dot(a, b) < 0f ? -1f : 1f;
            float s = 1f - t;
            Quaternion result = new Quaternion(
                s * a.x + sign * t * b.x,
                s * a.y + sign * t * b.y,
                s * a.z + sign * t * b.z,
                s * a.w + sign * t * b.w);
            return result.normalized;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Rotates the point.
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double[] m = rotation.RotationRows();
            return new Vector3(
                (float)(m[0] * point.x + m[1] * point.y + m[2] * point.z),
                (float)(m[3] * point.x + m[4] * point.y + m[5] * point.z),
                (float)(m[6] * point.x + m[7] * point.y + m[8] * point.z));
        }

        // Equal when they are the same rotation within about 1e-6 (q and -q are not equal).
        public static bool operator ==(Quaternion a, Quaternion b)
        {
            return Dot(a, b) > 1f - 1E-06f;
        }

        public static bool operator !=(Quaternion a, Quaternion b)
        {
            return !(a == b);
        }

        // The 3x3 rotation matrix of this (unit) quaternion, row by row.
        internal double[] RotationRows()
        {
            double qx = x;
            double qy = y;
            double qz = z;
            double qw = w;
            return new double[]
            {
                1.0 - 2.0 * (qy * qy + qz * qz), 2.0 * (qx * qy - qw * qz), 2.0 * (qx * qz + qw * qy),
                2.0 * (qx * qy + qw * qz), 1.0 - 2.0 * (qx * qx + qz * qz), 2.0 * (qy * qz - qw * qx),
                2.0 * (qx * qz - qw * qy), 2.0 * (qy * qz + qw * qx), 1.0 - 2.0 * (qx * qx + qy * qy),
            };
        }

        private static float ReadBackDegrees(double radians)
        {
            double degrees = radians * (180.0 / Math.PI);
            if (degrees < 0.0)
            {
                degrees += 360.0;
            }
            degrees = Math.Round(degrees, 4);
            if (degrees >= 360.0 || degrees == 0.0)
            {
                degrees = 0.0;
            }
            return (float)degrees;
        }

        // The rotation whose columns are the given orthonormal axes.
        private static Quaternion FromAxes(Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
        {
            double m00 = xAxis.x, m01 = yAxis.x, m02 = zAxis.x;
            double m10 = xAxis.y, m11 = yAxis.y, m12 = zAxis.y;
            double m20 = xAxis.z, m21 = yAxis.z, m22 = zAxis.z;
            double trace = m00 + m11 + m22;
            double qx, qy, qz, qw;
            if (trace > 0.0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                qw = s / 4.0;
                qx = (m21 - m12) / s;
                qy = (m02 - m20) / s;
                qz = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
                qw = (m21 - m12) / s;
                qx = s / 4.0;
                qy = (m01 + m10) / s;
                qz = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
                qw = (m02 - m20) / s;
                qx = (m01 + m10) / s;
                qy = s / 4.0;
                qz = (m12 + m21) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
                qw = (m10 - m01) / s;
                qx = (m02 + m20) / s;
                qy = (m12 + m21) / s;
                qz = s / 4.0;
            }
            return new Quaternion((float)qx, (float)qy, (float)qz, (float)qw).normalized;
        }

        // The smallest rotation that turns +Z onto the unit direction.
        private static Quaternion ShortestArcFromForward(Vector3 direction)
        {
            if (direction.z < -0.999999f)
            {
                return new Quaternion(0f, 1f, 0f, 0f);
            }
            return new Quaternion(-direction.y, direction.x, 0f, 1f + direction.z).normalized;
        }

        public bool Equals(Quaternion other)
        {
            return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
        }

        public override bool Equals(object other)
        {
            return other is Quaternion && Equals((Quaternion)other);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return Mathf.FormatTuple("F5", x, y, z, w);
        }
    }
}
