// Stand-in for the Spine animation runtime: SkeletonAnimation, the component that plays a skeleton's animations with the frames.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;
        public float timeScale = 1f;

        protected string _animationName;

        AnimationState state = new AnimationState();

        public AnimationState AnimationState => state;

        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
            set
            {
                _animationName = value;
                if (string.IsNullOrEmpty(value))
                    state.ClearTrack(0);
                else
                    state.SetAnimation(0, value, loop);
            }
        }

        // The animation named in the prefab starts with the component.
        void Start()
        {
            if (!string.IsNullOrEmpty(_animationName) && state.GetCurrent(0) == null)
                state.SetAnimation(0, _animationName, loop);
        }

        // Sets the skeleton up again; with overwrite the tracks start empty, then the named animation plays anew.
        public void Initialize(bool overwrite)
        {
            if (overwrite)
                state.ClearTrack(0);
            Start();
        }

        public virtual void Update()
        {
            Update(Time.deltaTime);
        }

        public void Update(float deltaTime)
        {
            state.Update(deltaTime * timeScale);
        }
    }
}
