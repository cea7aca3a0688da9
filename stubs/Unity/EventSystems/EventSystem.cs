// Stand-in for Unity UI's UnityEngine.EventSystems (UIBehaviour, EventSystem) (engine not available here).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }

    // The scene's input module: the text screen is the pointer, so it only keeps the selection.
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        GameObject m_Selected;

        public static EventSystem current
        {
            get
            {
                // Every Unity UI scene carries one; made here when the host scene did not.
                if (s_Current == null) s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_Current;
            }
        }
        public void SetSelectedGameObject(GameObject selected) { m_Selected = selected; }
        void Awake() { if (s_Current == null) s_Current = this; }
    }
}
