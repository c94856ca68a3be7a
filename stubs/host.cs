// Engine stand-in: the host's calls, as the engine would make them (load a scene, run frames, feed the pointer, hold prefabs and art).
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // Starts a new empty scene: drops every object, prefabs too, the tweens, the input state and the last opened address.
        public static void NewScene(string name)
        {
            foreach (GameObject gameObject in Engine.live.ToList()) gameObject.destroyNow();
            Engine.toDestroy.Clear();
            LeanTween.dropAll();
            Input.pointer = Vector3.zero;
            Input.down = Input.wasDown = pointerDown = false;
            Application.lastURL = null;
            SceneManager.activeName = name;
            SceneManager.pendingName = null;
        }

        // One frame: Start for scripts not yet started, then Update, over a snapshot of the active,
        // enabled scripts; then the tweens; then deferred destroys and a pending scene load.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Input.wasDown = Input.down;
            Input.down = pointerDown;
            var scripts = Engine.live.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started || !runs(script)) continue;
                script.started = true;
                Engine.call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
                if (runs(script)) Engine.call(script, "Update");
            LeanTween.update(deltaTime);
            foreach (GameObject gameObject in Engine.toDestroy.ToList()) gameObject.destroyNow();
            Engine.toDestroy.Clear();
            if (SceneManager.pendingName != null)
            {
                foreach (GameObject gameObject in Engine.live.Where(o => !o.isPrefab && o.transform.parent is null).ToList())
                    gameObject.destroyNow();
                LeanTween.dropAll();
                SceneManager.activeName = SceneManager.pendingName;
                SceneManager.pendingName = null;
            }
        }

        static bool pointerDown;

        static bool runs(MonoBehaviour script) { return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy; }

        // The pointer for the next frames: a screen position and whether it is down.
        public static void SetPointer(Vector2 screenPosition, bool down)
        {
            Input.pointer = screenPosition;
            pointerDown = down;
        }

        // A GameObject kept out of the scene, that Instantiate copies into it; it survives scene loads.
        public static GameObject MakePrefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        // A blank sprite of the given size in world units, centred.
        public static Sprite BlankSprite(float width, float height)
        {
            return new Sprite { name = "blank", bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f)) };
        }

        public static string LastOpenedURL { get { return Application.lastURL; } }
    }
}
