// Stand-in for UnityEngine.Transform: local position, rotation and scale, parent and ordered children,
// Find by "a/b" path and local Translate.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Transform parent { get { return _parent; } }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            Attach(newParent);
            if (!was && gameObject.activeInHierarchy)
            {
                Player.Awaken(gameObject);
            }
        }

        internal void Attach(Transform newParent)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
                _parent.children.Insert(index, this);
            }
        }

        public void SetAsLastSibling()
        {
            if (_parent != null)
            {
                SetSiblingIndex(_parent.children.Count - 1);
            }
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }
    }
}
