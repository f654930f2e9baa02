// Stand-in for Unity's UI and scene loading: only the members called.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Slider : Component { public float maxValue, value; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame.
        public static void LoadScene(int index) => Motor.carregar = index;
    }
}
