// Engine stand-in: the built-in components the game's scripts use (camera, sprites, particles,
// audio) and their assets. Nothing is drawn or heard; each keeps the state the scripts read.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] private float _orthographicSize = 5f;

        public float orthographicSize { get { return _orthographicSize; } set { _orthographicSize = value; } }
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The first enabled camera of the scene.</summary>
        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.enabled);

        /// <summary>For an orthographic camera: the screen's centre is the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var local = new Vector3((position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                (position.y / Screen.height * 2f - 1f) * orthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public sealed class Sprite : Object { }

    public sealed class SpriteRenderer : Behaviour
    {
        [SerializeField] private Sprite _sprite;
        [SerializeField] private Color _color = Color.white;
        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
        public Color color { get { return _color; } set { _color = value; } }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public sealed class AudioClip : Object
    {
        private int _samples, _frequency;
        public float length => (float)_samples / _frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, _samples = lengthSamples, _frequency = frequency };
    }

    /// <summary>Plays silently: a clip that does not loop stops once its length has passed.</summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip _clip;
        [SerializeField] private float _volume = 1f;
        [SerializeField] private bool _loop;
        private float _position;
        private bool _paused;

        public AudioClip clip { get { return _clip; } set { _clip = value; } }
        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
        public bool loop { get { return _loop; } set { _loop = value; } }
        public float pitch { get; set; } = 1f;
        public float panStereo { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => Play(0);

        /// <summary>The delay is in samples at 44.1 kHz.</summary>
        public void Play(ulong delay)
        {
            if (_clip == null) return;
            _position = -(float)delay / 44100f;
            _paused = false;
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = _paused = false;
            _position = 0;
        }

        public void Pause()
        {
            _paused = isPlaying;
            isPlaying = false;
        }

        private void Update()
        {
            if (!isPlaying || _clip == null) return;
            _position += Time.deltaTime;
            if (_position < _clip.length) return;
            if (_loop) _position %= _clip.length;
            else Stop();
        }
    }
}
