// Stand-in for Unity's scene loading, UI, navigation, events and the post-processing stack (not
// Unity itself). Scenes are not written: a loaded scene starts empty and the host builds its
// objects. The agent walks straight to its destination, as no navmesh is baked here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Ends every object of the current scene and makes the scene at index active.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject o in Engine.objects.ToList()) Object.Destroy(o);
            active = sceneBuildIndex;
        }

        /// <summary>Progress climbs to 0.9 over a few frames, then the scene loads and isDone turns true.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var load = new AsyncOperation { sceneIndex = sceneBuildIndex };
            Engine.loads.Add(load);
            return load;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public bool autoBraking = true;
        public bool isStopped;
        Vector3? target;

        public Vector3 destination
        {
            get => target ?? transform.position;
            set => target = value;
        }

        public float remainingDistance => target.HasValue ? Vector3.Distance(transform.position, target.Value) : 0;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public Vector3 velocity { get; private set; }

        void Update()
        {
            Vector3 from = transform.position;
            if (target.HasValue && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
            velocity = Time.deltaTime > 0 ? (transform.position - from) / Time.deltaTime : new Vector3();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour { }

    public class PostProcessingModel
    {
        public bool enabled;
    }

    public class PostProcessingProfile
    {
        public PostProcessingModel bloom = new PostProcessingModel();
        public PostProcessingModel antialiasing = new PostProcessingModel();
        public PostProcessingModel ambientOcclusion = new PostProcessingModel();
        public PostProcessingModel screenSpaceReflection = new PostProcessingModel();
        public PostProcessingModel motionBlur = new PostProcessingModel();
        public PostProcessingModel vignette = new PostProcessingModel();
    }
}
