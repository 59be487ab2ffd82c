using Edelweiss.DecalSystem;
using UnityEngine;


//These classes only exist to allow the game objects to be properly tagged and assigned layers on prefab instantiation thanks to Unity's (ridiculous) limitations

public class DS_DecalProjector : DecalProjectorComponent {}
public class DS_DecalProjectorGroup : DecalProjectorGroup {}
public class DS_Decals : Decals 
{
	/// <summary>
	/// The package calls this to create its renderer; returning the DS_ subclass makes created
	/// renderers use the wrapper type.
	/// </summary>
	protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		DecalsMeshRenderer l_MeshRenderer = a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
		return l_MeshRenderer; 
	}
}
public class DS_DecalsMeshRenderer : DecalsMeshRenderer {}

public class DS_SkinnedDecalProjector : SkinnedDecalProjectorComponent {}
public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup {}
public class DS_SkinnedDecals : SkinnedDecals 
{
	/// <summary>
	/// The same substitution for skinned decals; the component added must derive from
	/// SkinnedDecalsMeshRenderer.
	/// </summary>
	protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		SkinnedDecalsMeshRenderer l_MeshRenderer = a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
		return l_MeshRenderer; 
	}
}
public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer {}
