/*
 * Hands out replacement materials for originals and takes them back, reporting alive and masking
 * state.
 */
using UnityEngine;

namespace SoftMasking
{
    public interface ISoftMask
    {
        bool isAlive { get; }
        bool isMaskingEnabled { get; }

        Material GetReplacement(Material original);
        void ReleaseReplacement(Material replacement);
        void UpdateTransformChildren(Transform transform);
    }
}
