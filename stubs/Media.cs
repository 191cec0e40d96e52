// Stands in for the Unity engine's media, with no device here: sound prints one line naming the clip,
// particles are never drawn and stay alive until stopped, the main camera projects as a 2D
// orthographic one, and the UI image and text only hold their values.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Console.WriteLine($"{gameObject.name}: Play {clip?.name}");
        public void Stop() => Console.WriteLine($"{gameObject.name}: Stop {clip?.name}");
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{gameObject.name}: PlayOneShot {clip?.name}");
    }

    public class ParticleSystem : Component
    {
        bool stopped;

        public bool IsAlive(bool withChildren) => !stopped;
        public void Stop(bool withChildren) => stopped = true;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;

        public static Camera main => GameObject.scene.Where(g => g.Exists && g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Screen pixels from the bottom left corner, the camera's position at the centre; z is the
        // distance from the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = pixelHeight / (2 * orthographicSize);
            Vector3 d = position - transform.position;
            return new Vector3(pixelWidth / 2 + d.x * pixelsPerUnit, pixelHeight / 2 + d.y * pixelsPerUnit, d.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill;
        public Color color = Color.white;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
