// Stand-in for UnityEngine.Object: names, Instantiate, Destroy, the Find calls, and Unity's rule that a
// destroyed object compares equal to null.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Makes == and != treat a destroyed object as null, as Unity does, while Equals keeps plain
    /// reference equality; copying, removal and searches go to Engine.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Copy(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Copy(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Engine.Remove(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(o => o.components).OfType<T>().ToArray();
        }

        static bool IsNull(Object obj)
        {
            return obj is null || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || IsNull(a) && IsNull(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
