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
			// Unity's overloaded null check is bypassed by ??, so a destroyed but still referenced
			// source is not replaced here.
			get { return _backgroundMusic ?? (_backgroundMusic = GetComponent<AudioSource>()); }
		}

		void Start ()
		{
			// Set before Play so the clip loops from its first play.
			Music.loop = true;
			Music.Play();
		}


	}
}
