// Stand-in for the Unity engine, written for these scripts (not the engine's code): the camera, and
// the parts that the player sees and hears, each of which prints a line.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        // 60 degrees of vertical field of view over 800 x 600 pixels.
        static readonly float tanHalfFov = (float)Math.Tan(Math.PI / 6);

        Vector3 Local(Vector3 pos)
        {
            return new Vector3((pos.x - 400) / 300 * tanHalfFov, (pos.y - 300) / 300 * tanHalfFov, 1);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(transform.position, transform.rotation * Local(pos));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * Local(position) * position.z;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            Player.Print("sound " + clip.name + " on " + gameObject.name);
        }

        public void PlayDelayed(float delay)
        {
            Player.Print("sound " + clip.name + " on " + gameObject.name + " after " + delay + " s");
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Player.Print(gameObject.name + " animator trigger " + name);
        }
    }

    public class MeshRenderer : Component
    {
        bool shown = true;

        public bool enabled
        {
            get { return shown; }
            set
            {
                shown = value;
                Player.Print(gameObject.name + " mesh " + (value ? "shown" : "hidden"));
            }
        }
    }

    public class SkinnedMeshRenderer : Component
    {
        Material skin;

        public Material material
        {
            // Returns the assigned object itself; Unity's Renderer.material instead hands back a
            // copy made for this renderer.
            get { return skin; }
            set
            {
                skin = value;
                Player.Print(gameObject.name + " material " + value.name);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here; in Unity it labels the field in the Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                Player.Print(gameObject.name + " text: " + value);
            }
        }
    }
}
