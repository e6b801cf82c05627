// Stand-in for SmoothFollow of Unity's Standard Assets (UnityStandardAssets.Utility), which no
// registry serves: it keeps its camera distance behind and height above its target, facing it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10, height = 5;

        void LateUpdate()
        {
            if (!target) return;
            transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }
}
