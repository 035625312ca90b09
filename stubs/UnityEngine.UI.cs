// Stand-in for Unity's UI and AI modules (UnityEngine.UI, UnityEngine.AI), which no registry
// serves: only the members that src/ calls. Nothing is drawn and there is no navmesh.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its object straight toward the destination at its speed, each frame.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination.HasValue) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}
