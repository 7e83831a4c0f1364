// Stand-in for the Spine animation runtime: AtlasPage, one texture page of an atlas, which a TextureLoader fills.
namespace Spine
{
    public class AtlasPage
    {
        public string name;
        public object rendererObject;
        public int width;
        public int height;
    }
}
