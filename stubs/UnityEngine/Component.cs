// Stand-in for UnityEngine.Component.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        /// <summary>
        /// Unity's GetComponent&lt;T&gt; has no class constraint, so here a struct type argument
        /// does not build.
        /// </summary>
        public T GetComponent<T>() where T : class
        {
            return m_gameObject.GetComponent<T>();
        }

        internal override void DestroyNow()
        {
            if (this is MonoBehaviour behaviour)
            {
                behaviour.Destroyed();
            }
            m_gameObject.m_components.Remove(this);
            base.DestroyNow();
        }
    }
}
