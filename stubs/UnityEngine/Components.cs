// Stand-in for the engine's built-in components, assets and attributes that the scripts name.
// Nothing is drawn, played or simulated: each keeps only the values that the scripts read or set.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component { }

    public class AudioSource : Behaviour { }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public float duration = 5;
        public float startLifetime = 5;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect { }

    /// <summary>A blank placeholder: no image data.</summary>
    public class Texture2D : Object { }

    public class Material : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float _fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
    }

    public class Text : Component
    {
        public string text;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

// Named by ReadXML and RateMeManager's using directives; nothing of them is called.
namespace UnityEngine.Networking { }

namespace UnityEngine.SocialPlatforms { }
