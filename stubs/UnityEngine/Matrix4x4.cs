// Stands in for UnityEngine.Matrix4x4: a 4x4 transform matrix (Transform.localToWorldMatrix and worldToLocalMatrix, their product, CombineInstance.transform).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		// Rows of lhs times columns of rhs.
		public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			float[] a = lhs.Cells(), b = rhs.Cells(), c = new float[16];
			for (int i = 0; i < 16; i++)
				for (int k = 0; k < 4; k++)
					c[i] += a[i / 4 * 4 + k] * b[k * 4 + i % 4];
			return new Matrix4x4 { m00 = c[0], m01 = c[1], m02 = c[2], m03 = c[3], m10 = c[4], m11 = c[5], m12 = c[6], m13 = c[7],
				m20 = c[8], m21 = c[9], m22 = c[10], m23 = c[11], m30 = c[12], m31 = c[13], m32 = c[14], m33 = c[15] };
		}

		float[] Cells()
		{
			return new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
		}
	}
}