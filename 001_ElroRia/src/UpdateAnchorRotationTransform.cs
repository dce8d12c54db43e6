/*
 * Keeps this object's first child matched each LateUpdate to a reference transform's rotation, its
 * position, or both, once Initialize has run. Migrate copies this anchor's name and reference bone
 * into an EffectAnchorData.
 */
using UnityEngine;

public class UpdateAnchorRotationTransform : MonoBehaviour
{
    [SerializeField]
    Transform referenceTransform;
    public Transform ReferenceTransform { get { return referenceTransform; } }
    Transform targetTransform;
    bool isUpdatePosition;
    bool isUpdateRotation = true;
    Vector3 delta;

    public void Migrate(ElroRia.Hellraiser.Helpers.Config.EffectAnchorData data)
    {
        data.AnchorName = this.gameObject.name;
        // Both flags are written as true regardless of this component's own settings.
        data.IsUpdatePosition = true;
        data.IsUpdateRotation = true;
        if (referenceTransform != null)
            data.ReferenceBoneName = referenceTransform.name;
    }

    private bool isInitialized = false;

    public void Initialize(Transform pReferenceTrans, bool pIsRotate, bool pIsMove, Transform pActorTransform)
    {
        // The object must have at least one child; GetChild(0) throws otherwise.
        targetTransform = this.transform.GetChild(0);
        if (targetTransform == null)
        {
        }
        isUpdatePosition = pIsMove;
        isUpdateRotation = pIsRotate;

        referenceTransform = pReferenceTrans;
        if (isUpdateRotation)
        {
            // Applied at once so the child is aligned before the first LateUpdate.
            targetTransform.rotation = referenceTransform.rotation;
        }
        isInitialized = true;
    }

    private void LateUpdate()
    {
        // Nothing is copied until Initialize has assigned the target and reference.
        if (!isInitialized) return;
        if (isUpdateRotation)
        {
            // LateUpdate runs after Update, so the copy picks up any movement of the reference
            // during this frame.
            Quaternion l_Q = referenceTransform.rotation;
            targetTransform.rotation = l_Q;
        }

        if (isUpdatePosition)
        {
           targetTransform.position = referenceTransform.position;
        }
    }
}
