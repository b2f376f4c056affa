// Stand-in for the JellySprites asset's JellySprite: a soft body of reference points, each a child with a Rigidbody.
using System.Collections.Generic;
using UnityEngine;

public abstract class JellySprite : MonoBehaviour
{
    public class ReferencePoint
    {
        public ReferencePoint(GameObject gameObject) { GameObject = gameObject; Body3D = gameObject.AddComponent<Rigidbody>(); }
        public GameObject GameObject { get; }
        public Rigidbody Body3D { get; }
        public Transform transform => GameObject.transform;
    }

    public float m_Drag;
    public List<ReferencePoint> m_ReferencePoints;
    public List<ReferencePoint> ReferencePoints => m_ReferencePoints;
    public ReferencePoint CentralPoint => m_ReferencePoints?[0];

    // The body is built on Start: a central point and a ring of outer points around it.
    protected virtual void Start() => m_ReferencePoints = JellySpritesExtension.ReferencePointRing.Build(transform, 8);

    public void SetKinematic(bool isKinematic) => m_ReferencePoints?.ForEach(p => p.Body3D.isKinematic = isKinematic);
    public void SetUseGravity(bool useGravity) => m_ReferencePoints?.ForEach(p => p.Body3D.useGravity = useGravity);
}
