// Stand-in for the Unity engine's UI (UnityEngine.UI): the fields the scripts set. Not Unity's code.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
