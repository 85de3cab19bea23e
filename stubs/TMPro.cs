// Stand-in for TextMesh Pro (TMPro): the one text component this project uses, printed like the
// engine stand-in's UI texts. Not TextMesh Pro's code.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get => ShownText; set => ShownText = value; }
    }
}
