// Stand-in for Unity, written for this game: the UI parts the menus use, their click events,
// and scene loading by build index or name at the end of the frame.
namespace UnityEngine.Events {

    public delegate void UnityAction();

    public class UnityEvent {

        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI {

    public class Button : Behaviour {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Text : Behaviour {
        public string text = "";
    }

    public class Slider : Behaviour {
        public float value;
    }

    public class InputField : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Engine.pending = Engine.IndexOf(sceneName);
    }
}
