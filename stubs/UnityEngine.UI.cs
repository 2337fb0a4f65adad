// Stand-in for Unity's UI module (namespace UnityEngine.UI), which cannot be had here: the Image
// that the scripts fill and give sprites. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite overrideSprite;
    }
}
