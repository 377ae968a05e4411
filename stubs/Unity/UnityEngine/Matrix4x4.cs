// Stand-in for Unity's Matrix4x4: a 4x4 float matrix (row, column), enough for scaling a camera projection.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		float[] m_Values;

		float[] Values { get { return m_Values ?? (m_Values = new float[16]); } }

		public float this[int row, int column]
		{
			get { return Values[row * 4 + column]; }
			set { var v = (float[])Values.Clone(); v[row * 4 + column] = value; m_Values = v; }
		}

		public static Matrix4x4 identity { get { return Scale(Vector3.one); } }

		public static Matrix4x4 Scale(Vector3 s)
		{
			var m = new Matrix4x4();
			m[0, 0] = s.x;
			m[1, 1] = s.y;
			m[2, 2] = s.z;
			m[3, 3] = 1f;
			return m;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			var r = new Matrix4x4();
			var v = r.Values;
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						v[i * 4 + j] += a[i, k] * b[k, j];
			return r;
		}
	}
}
