using BelmeZa.Console.Annotations;
using UnityEngine;

namespace BelmeZa
{
    /// <summary>
    /// Base of a component of which one instance lives at a time: Awake makes the component the
    /// instance and runs Init; OnDestroy clears it, so a later activation creates a new one.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_Instance;

        /// <summary>
        /// Whether an instance lives.
        /// </summary>
        public static bool IsInstantiate { get { return m_Instance != null; } }

        /// <summary>
        /// The live instance, or null.
        /// </summary>
        public static T Instance { get { return m_Instance; } }

        [UsedImplicitly]
        private void Awake()
        {
            m_Instance = (T)this;
            Init();
        }

        /// <summary>
        /// Sets the instance up, once it is registered.
        /// </summary>
        protected abstract void Init();

        protected virtual void OnDestroy()
        {
            if (m_Instance == this)
                m_Instance = null;
        }
    }
}
