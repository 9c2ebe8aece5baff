// Stand-in for Unity's UI components and the social platform interface: state only, nothing is drawn.
// Not Unity's code.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }
    public class Outline : Behaviour { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; }
        bool completed { get; }
    }
}
