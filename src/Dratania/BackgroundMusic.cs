using UnityEngine;

namespace Dratania
{
	/// <summary>
	/// BackgroundMusic is placed on an AudioSource and plays it in a loop on start.
	/// </summary>
	[RequireComponent(typeof(AudioSource))]
	public class BackgroundMusic : MonoBehaviour {

        [SerializeField]
        private AudioSource _backgroundMusic;

		private AudioSource Music
		{
			// The engine's null check, so an unassigned or destroyed source is replaced by this
			// object's own.
			get { return _backgroundMusic != null ? _backgroundMusic : (_backgroundMusic = GetComponent<AudioSource>()); }
		}

		void Start ()
		{
			// Set before Play so the clip loops from its first play.
			Music.loop = true;
			Music.Play();
		}


	}
}
