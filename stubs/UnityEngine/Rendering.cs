// Part of a plain stand-in for the Unity engine: cameras, lights, renderers and blank graphics assets; nothing is drawn.
using System;

namespace UnityEngine
{
	// A camera: its projection maps world points to the view, plainly.
	public class Camera : Behaviour
	{
		[SerializeField] float m_FieldOfView = 60f;
		[SerializeField] bool m_Orthographic;
		[SerializeField] float m_OrthographicSize = 5f;
		[SerializeField] Color m_BackgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

		public bool orthographic { set { m_Orthographic = value; } }
		public float orthographicSize { set { m_OrthographicSize = value; } }
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public float aspect { get { return (float)Screen.width / Math.Max(1, Screen.height); } }

		// Half the view's height at a distance in front of the camera.
		float HalfHeightAt(float z)
		{
			return m_Orthographic ? m_OrthographicSize : z * (float)Math.Tan(m_FieldOfView * Mathf.Deg2Rad / 2f);
		}

		// x and y in 0..1 across the view, z the distance in front of the camera
		// (camera space: the transform's position and rotation, without scale).
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeightAt(p.z);
			if (hh == 0f)
			{
				return new Vector3(0.5f, 0.5f, p.z);
			}
			return new Vector3(0.5f + p.x / (2f * hh * aspect), 0.5f + p.y / (2f * hh), p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeightAt(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * hh * aspect, (position.y - 0.5f) * 2f * hh, position.z);
			return transform.position + transform.rotation * local;
		}

		// Pixels over Screen's size.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Light : Behaviour
	{
	}

	// Scene-wide light and fog values, kept for reading back.
	public static class RenderSettings
	{
		public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogStartDistance { get; set; } = 0f;
		public static float fogEndDistance { get; set; } = 300f;
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_Material;
		bool m_Instanced;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// The renderer's own copy of its material, made on first use as Unity does.
		public Material material
		{
			get
			{
				if (!m_Instanced)
				{
					m_Instanced = true;
					Material m = m_Material != null ? new Material(m_Material) : new Material();
					m.name = (m_Material != null ? m_Material.name : "Default-Material") + " (Instance)";
					m_Material = m;
				}
				return m_Material;
			}
			set
			{
				m_Material = value;
				m_Instanced = true;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	// A material: its colour, kept for reading back.
	public class Material : Object
	{
		Color m_Color = Color.white;

		internal Material()
		{
		}

		internal Material(Material source)
		{
			m_Color = source.m_Color;
			name = source.name;
		}

		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	// Blank graphics assets named after their path.
	public class Texture : Object
	{
	}

	public sealed class Sprite : Object
	{
	}

	// Mesh data: vertices only.
	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); }
		}

		internal override Object CloneAsset()
		{
			Mesh m = (Mesh)base.CloneAsset();
			m.m_Vertices = (Vector3[])m_Vertices.Clone();
			return m;
		}
	}
}
