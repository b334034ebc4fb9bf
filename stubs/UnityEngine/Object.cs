// Stand-in for UnityEngine.Object (Unity is not on these machines): a destroyed object compares equal to null.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Destroys at once here; Unity only marks the object and finishes destroying it after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                obj.DestroyNow();
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)original.CloneObject();
        }

        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        internal virtual Object CloneObject()
        {
            throw new NotSupportedException("only a GameObject can be instantiated");
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.m_destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
