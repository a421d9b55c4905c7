// Stand-ins for the engine components that the game uses: Animator (triggers, clips of host-set
// length and their animation events), AudioSource (logs what it plays), Canvas and Collider2D
// (every collider is a trigger box of the host-set size).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        // Host data: each clip's length, the clip that plays when no other does, and the methods
        // that each clip's animation events call when it ends.
        public float mClipLength = 1f;
        public string mDefaultClip;
        public Dictionary<string, string[]> mClipEvents = new Dictionary<string, string[]>();

        public string mLastTrigger;
        private string mClip;
        private float mClipTime;

        public void SetTrigger(string name)
        {
            mLastTrigger = name;
            mClip = name;
            mClipTime = 0f;
        }

        internal void Advance(float deltaTime)
        {
            string tPlaying = mClip ?? mDefaultClip;
            if (tPlaying == null)
            {
                return;
            }
            mClipTime += deltaTime;
            if (mClipTime >= mClipLength)
            {
                mClip = null;
                mClipTime = 0f;
                if (mClipEvents.TryGetValue(tPlaying, out string[] tMethods))
                {
                    foreach (string tMethod in tMethods)
                    {
                        foreach (MonoBehaviour tBehaviour in gameObject.GetComponents<MonoBehaviour>())
                        {
                            Engine.Call(tBehaviour, tMethod);
                        }
                    }
                }
            }
        }
    }

    public class AudioSource : Component
    {
        public bool loop;
        public float volume = 1f;
        public bool mute;
        private bool mPlaying;

        public bool isPlaying
        {
            get { return mPlaying; }
        }

        public void Play()
        {
            mPlaying = true;
            Engine.Log.WriteLine("sound " + gameObject.name + (mute ? " (muted)" : ""));
        }

        public void Stop()
        {
            mPlaying = false;
        }
    }

    public class Canvas : Component
    {
        public int sortingOrder;
    }

    public class Collider2D : Component
    {
        public Vector2 size;
    }
}
