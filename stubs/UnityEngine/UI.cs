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
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }
    public class Outline : Behaviour
    {
        public Color effectColor = Color.black;
        public Vector2 effectDistance = new Vector2(1, -1);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
        bool hidden { get; }
        System.DateTime lastReportedDate { get; }
        void ReportProgress(System.Action<bool> callback);
    }
}
