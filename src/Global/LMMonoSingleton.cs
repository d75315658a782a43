using UnityEngine;

namespace Global
{
    /// <summary>
    /// The one T of the game, made on a new GameObject named after T when there is none.
    /// </summary>
    public class LMMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T s_Instance;

        public static T GetInstance()
        {
            if (s_Instance == null)
            {
                s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return s_Instance;
        }

        public static T GetInstanceWithoutCreate()
        {
            return s_Instance;
        }

        protected virtual void OnDestroy()
        {
            s_Instance = null;
        }
    }
}
