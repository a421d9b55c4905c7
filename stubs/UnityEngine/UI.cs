// Stand-ins for UnityEngine.UI's Image and Text, and an empty UnityEngine.EventSystems namespace
// so that the game's using lines compile.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        private float mFillAmount = 1f;

        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
