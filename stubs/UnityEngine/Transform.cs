// Stand-in for the Unity engine: a transform keeps a local position, Euler angles and scale
// under its parent; world position is the parent's position plus the local one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent => parentTransform;

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public void SetParent(Transform newParent)
        {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// World position is only the parent's position plus the local one; Unity also applies the
        /// parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
            set { eulerAngles = value.euler; }
        }

        public Vector3 forward
        {
            get
            {
                float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Angles are simply added to the local Euler angles, while Unity composes the rotation
        /// about the object's own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude < 1e-6f) return;
            float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = (float)-Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg;
            eulerAngles = new Vector3(pitch, yaw, 0f);
        }

        internal override void Cloned()
        {
            children = new List<Transform>();
            parentTransform = null;
        }
    }
}
