// Stand-in for the Unity engine's player: it loads a scene and runs its frames, and time moves only
// when the host asks for frames, a fixed step at a time. Debug, Application, Mathf, Resources and the
// renderer's ScreenCapture stand in for the engine's own.
namespace UnityEngine
{
    public static class Engine
    {
        const float frameStep = 0.02f;
        static float time;

        static List<GameObject> scene = new List<GameObject>(), loading = new List<GameObject>();
        static readonly List<(MonoBehaviour script, string methodName, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        internal static void Register(GameObject gameObject) => loading.Add(gameObject);

        internal static void Schedule(MonoBehaviour script, string methodName, float delay) => invokes.Add((script, methodName, time + delay));

        // Ends the scene that was playing and starts the objects made since: their scripts wake up.
        public static void LoadScene()
        {
            foreach (GameObject gameObject in scene.Where(o => o.transform.parent == null))
                gameObject.SetActive(false);
            scene = loading;
            loading = new List<GameObject>();
            invokes.Clear();
            foreach (GameObject gameObject in scene)
                gameObject.Refresh();
        }

        // Runs frames until the given seconds have passed: Update on every active script, then the due Invokes.
        public static void Run(float seconds)
        {
            for (float end = time + seconds; time < end;)
            {
                time += frameStep;
                foreach (MonoBehaviour script in scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                    script.Frame();
                foreach (var invoke in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
                {
                    invokes.Remove(invoke);
                    invoke.script.Send(invoke.methodName);
                }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistent-data")).FullName;
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => a < b ? a : b;
    }

    public static class Resources
    {
        // Finds the file of that name, whatever its extension, under Resources/ beside the program.
        public static T Load<T>(string path) where T : Sprite, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public static class ScreenCapture
    {
        // A blank 1x1 image takes the place of the rendered screen.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String(BlankImage));
            Debug.Log("ScreenCapture: " + filename);
        }

        const string BlankImage = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";
    }
}
