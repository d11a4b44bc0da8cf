// Stand-in for Unity's physics, audio and canvas components and WaitForSeconds: plain values, no
// physics, sound or drawing. Not Unity.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float steerAngle { get; set; }

        public float motorTorque { get; set; }

        public float brakeTorque { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("PlayOneShot " + (clip == null ? "(no clip)" : clip.name));
        }

        /// <summary>
        /// volumeScale is ignored; Unity scales the sound's loudness by it, while this stub only
        /// logs the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            PlayOneShot(clip);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
