// Stand-in for TextMesh Pro (TMPro), written for this game: a UI text with text and color.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }
}
