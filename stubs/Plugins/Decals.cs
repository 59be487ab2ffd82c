// Stand-in for the decal system (a renderer, not rebuilt): on Start each decals object adds its
// mesh renderer to a new child; nothing is drawn. The projectors and groups are plain components.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class Decals : MonoBehaviour
	{
		void Start() { AddDecalsMeshRendererComponentToGameObject(Child(transform)); }

		protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<DecalsMeshRenderer>();
		}

		internal static GameObject Child(Transform parent)
		{
			GameObject child = new GameObject("Decals Mesh Renderer");
			child.transform.parent = parent;
			return child;
		}
	}

	public class SkinnedDecals : MonoBehaviour
	{
		void Start() { AddSkinnedDecalsMeshRendererComponentToGameObject(Decals.Child(transform)); }

		protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
		}
	}

	public class DecalsMeshRenderer : MonoBehaviour { }
	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }
	public class DecalProjectorComponent : MonoBehaviour { }
	public class DecalProjectorGroup : MonoBehaviour { }
	public class SkinnedDecalProjectorComponent : MonoBehaviour { }
	public class SkinnedDecalProjectorGroup : MonoBehaviour { }
}
