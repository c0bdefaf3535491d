// Stand-in for the Unity engine's objects and components (Unity 4 API), not the engine: only the
// members that the project's scripts call. No rendering, gravity, collisions or rotation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        // Every object that the scripts instantiate or destroy is a GameObject.
        public static Object Instantiate(Object original) { return ((GameObject) original).clone(null); }
        public static void Destroy(Object obj) { ((GameObject) obj).unlist(true); }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        /// <summary>A new object stands in the scene until it is destroyed.</summary>
        public GameObject(string name) {
            this.name = name;
            add(new Transform());
            Engine.Objects.Add(this);
        }

        public Transform transform { get { return (Transform) components[0]; } }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new() { return (T) add(new T()); }

        Component add(Component c) {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Same name, tag and place, a copy of each component, and the children likewise.</summary>
        internal GameObject clone(Transform parent) {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components.Skip(1)) copy.add(c.copy());
            foreach (var child in transform.children.ToList()) child.gameObject.clone(copy.transform);
            return copy;
        }

        /// <summary>Takes the object and its children out of the scene; a prefab is kept alive.</summary>
        internal void unlist(bool destroy) {
            destroyed = destroy;
            Engine.Objects.Remove(this);
            foreach (var child in transform.children) child.gameObject.unlist(destroy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }

        /// <summary>The object's own components of type T, then its children's.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }

        internal Component copy() { return (Component) MemberwiseClone(); }
    }

    /// <summary>Places add up along the parents; no rotation or scale is applied to them.</summary>
    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value + parentTransform.position * -1; }
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                var at = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = at;
            }
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
        public bool useGUILayout = true;
    }

    public class Camera : Component {
        public static Camera main {
            get { return Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity, angularVelocity;

        /// <summary>Mass 1: the force times the frame's time is added to the velocity.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
    }

    public class Collider : Component { }
    public class MeshCollider : Collider { public Mesh sharedMesh; }
    public class MeshFilter : Component { public Mesh mesh; }
    public class Renderer : Component { public bool enabled = true; }
    public class AudioSource : Component { public float pitch = 1; }
    public class Texture : Object { }

    public struct CombineInstance { public Mesh mesh; }

    public class Mesh : Object {
        public Vector3[] vertices = new Vector3[0];

        /// <summary>The parts' vertices put together; matrices are not applied.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) {
            vertices = combine.SelectMany(c => c.mesh.vertices).ToArray();
        }
    }
}
