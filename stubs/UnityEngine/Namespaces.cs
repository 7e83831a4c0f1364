// Stand-in for the Unity engine: the UI and Timeline namespaces, which src/ names in using lines but takes nothing from.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour { }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Object { }
}
