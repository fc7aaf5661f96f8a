// Stand-in for TextMeshPro's UI text (TMPro): a holder of the text the scripts set.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
        public void SetText(string sourceText) { text = sourceText; }
    }
}
