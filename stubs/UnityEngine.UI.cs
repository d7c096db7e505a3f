// Stand-in for Unity's UI package (UnityEngine.UI): the members that the game's scripts call.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class RawImage : Component
    {
        public Rect uvRect = new Rect(new Vector2(0, 0), new Vector2(1, 1));
    }

    public class Button : Component
    {
        // What a click does, wired by the scene
        public Action onClick;

        public void Select()
        {
            EventSystem.current.currentSelectedGameObject = gameObject;
        }
    }
}
