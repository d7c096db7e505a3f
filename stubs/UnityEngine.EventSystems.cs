// Stand-in for Unity's event system (UnityEngine.EventSystems): the selected object, one a scene.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
