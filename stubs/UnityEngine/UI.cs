//Stand-in for the Unity engine: the UI text, and the namespaces that MiniGame5.cs imports
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    //Imported by MiniGame5.cs, which calls none of it
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Assertions
{
    //Imported by MiniGame5.cs, which calls none of it
    public static class Assert
    {
    }
}
