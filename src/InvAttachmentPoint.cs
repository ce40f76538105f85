/*
 * Keeps at most one instantiated item model under this transform. Attach rebuilds the model only
 * when a different prefab is passed: it destroys the old child and creates a new one aligned with
 * this point. A null prefab just clears the old child.
 */
using UnityEngine;

/// <summary>
/// This component is meant to be attached to equipment attachment points such as the hand bones.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified item to this attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab passed again returns the existing child, so repeated calls do not
		// recreate it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;

				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform tc = mChild.transform;
				// The child is reparented and then given zero local offset, identity rotation and
				// unit scale, so it sits exactly on the attachment point whatever that point's
				// parents are scaled to.
				tc.parent = t;
				tc.localPosition = Vector3.zero;
				tc.localRotation = Quaternion.identity;
				tc.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
