// Stand-in for TextMesh Pro (TMPro): a text label in the world that holds its text and colour; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
