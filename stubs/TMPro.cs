// Stand-in for TextMeshPro (TMPro): the members that the game's scripts call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}
