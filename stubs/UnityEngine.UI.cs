// A stand-in for Unity's UI, beside UnityEngine.cs.
namespace UnityEngine.UI
{
    /// <summary>
    /// Setting text only stores the string here; Unity also redraws the label.
    /// </summary>
    public class Text : Behaviour { public string text; }

    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement { }
