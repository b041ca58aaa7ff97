// Stand-in for the Unity engine, not Unity itself: the vector, rotation and color values that
// the game's scripts call.
using System;

namespace UnityEngine {

	/// <summary>
	/// Unlike Unity's Vector3, this stub has no arithmetic operators, no magnitude or normalization
	/// and no direction constants besides zero, so vector math has to be done on x, y and z
	/// directly.
	/// </summary>
	public struct Vector3 {

		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees, turned about z first, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z) {
			double cx = Math.Cos (x * Math.PI / 360), sx = Math.Sin (x * Math.PI / 360);
			double cy = Math.Cos (y * Math.PI / 360), sy = Math.Sin (y * Math.PI / 360);
			double cz = Math.Cos (z * Math.PI / 360), sz = Math.Sin (z * Math.PI / 360);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		// Along the shorter arc from a to b, t clamped to 0..1.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			double sign = dot < 0 ? -1 : 1, weightA = 1 - t, weightB = t;
			double angle = Math.Acos (Math.Min (1, Math.Abs (dot)));
			if (angle > 0.001) {
				weightA = Math.Sin ((1 - t) * angle) / Math.Sin (angle);
				weightB = Math.Sin (t * angle) / Math.Sin (angle);
			}
			weightB *= sign;
			double qx = weightA * a.x + weightB * b.x, qy = weightA * a.y + weightB * b.y;
			double qz = weightA * a.z + weightB * b.z, qw = weightA * a.w + weightB * b.w;
			double length = Math.Sqrt (qx * qx + qy * qy + qz * qz + qw * qw);
			return new Quaternion ((float)(qx / length), (float)(qy / length), (float)(qz / length), (float)(qw / length));
		}

		public override string ToString () {
			return string.Format ("({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
