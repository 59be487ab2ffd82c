using UnityEngine;

/// <summary>
/// Attachment point for use with InvEquipment.
/// All it does is simply instantiate the specified prefab and parent it to this object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this item.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the existing child and makes no new instance.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				// The old instance goes first, so at most one child hangs here. A null prefab just
				// removes it.
				Destroy(mChild);
			}

			if (mPrefab != null)
			{
				Transform myTrans = transform;
				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
				Transform t = mChild.transform;
				// The local transform is reset after parenting, so the child sits exactly at this
				// point with unit scale.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
