// Stand-in for Unity's UI package (UnityEngine.UI): plain holders of what the scripts set.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}
