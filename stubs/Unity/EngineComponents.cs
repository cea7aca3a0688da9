// Stand-in for Unity's built-in components Camera, Canvas, Light, ParticleSystem and Animator (engine
// not available here): they hold the values the scripts set; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }

    public class Canvas : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class ParticleSystem : Component
    {
        public bool loop { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        // No animation controller exists here, so a trigger reaches nothing.
        public void SetTrigger(string name) { }
    }
}
