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
		[SerializeField] float m_Depth;
		[SerializeField] int m_CullingMask = -1;
		[SerializeField] Color m_BackgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public float aspect { get { return (float)Screen.width / Math.Max(1, Screen.height); } }

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (Component c in EngineLoop.s_Components)
				{
					if (c is Camera cam && cam.isActiveAndEnabled && cam.CompareTag("MainCamera"))
					{
						return cam;
					}
				}
				return null;
			}
		}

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
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] float m_Intensity = 1f;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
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

	public class SkinnedMeshRenderer : Renderer
	{
	}

	// A material: colour and main texture, kept for reading back.
	public class Material : Object
	{
		Color m_Color = Color.white;
		Texture m_MainTexture;

		internal Material()
		{
		}

		internal Material(Material source)
		{
			m_Color = source.m_Color;
			m_MainTexture = source.m_MainTexture;
			name = source.name;
		}

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
	}

	// Blank graphics assets named after their path.
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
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
