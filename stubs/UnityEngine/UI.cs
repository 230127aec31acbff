// Stand-in for the Unity engine's UnityEngine.UI (not Unity's code): a text label and an image.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}
