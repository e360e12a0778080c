/*
 * Keeps a pool of AudioSource components added to this object at runtime, each tagged with a
 * channel type, and plays configured clips looked up by clip name. Play reuses the channel already
 * holding the clip; failing that, it takes an idle channel of the model's type or adds a new one.
 * A channel that is already playing is returned unchanged. Scene-load events switch the themes:
 * Match3 plays both with Dratania ducked, and Park fades Match3 out over one second. Mute is kept
 * in the settings model and pushed to every channel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;
using DG.Tweening;

namespace Dratania {

	public class AudioChannel
	{
		public AudioSource Source { get; set; }
		public AudioChannelType ChannelType { get; set; }
	}

	[Serializable]
	public class AudioController : AbstractInitializableController {

		[SerializeField]
		private List<AudioModel> _audioModels;
		/// <summary>
		/// The pool only grows, and each entry owns an AudioSource on this object.
		/// </summary>
		private List<AudioChannel> _audioChannels = new List<AudioChannel>();

		protected override void OnAwake()
		{
			GameEvents.OnWillLoadSceneAfterDelayEvent.AddListener(OnWillLoadNewSceneEvent);
			// Runs the handler once for the scene already active, so its music starts without
			// waiting for a load event.
			OnWillLoadNewSceneEvent((SceneNames)SceneManager.GetActiveScene().buildIndex, 0f);
		}

		private void OnDestroy()
		{
			GameEvents.OnWillLoadSceneAfterDelayEvent.RemoveListener(OnWillLoadNewSceneEvent);
		}
		
		private void OnWillLoadNewSceneEvent(SceneNames scene, float delay)
		{
			//when entering the match3 game, we switch the music. Back in the park we switch the music to the Dratania theme
			if (scene == SceneNames.Match3)
			{
				// The volumes are set after Play and override the model volume, leaving Dratania
				// at 0.03 beneath Match3 at 0.1. If a theme is already playing, only its volume
				// changes.
				Play("DrataniaTheme").Source.volume = 0.03f;
				Play("Match3Theme").Source.volume = 0.1f;
			}
			else if (scene == SceneNames.Park)
			{
				var match3ThemeMusic = GetChannelForAudio("Match3Theme");

				if (match3ThemeMusic != null && match3ThemeMusic.Source.isPlaying)
				{
					// Tweens the volume to 0 over 1 s, then stops the source. Stop keeps the clip
					// assigned, so this channel is found again the next time Match3Theme plays.
					DOTween.To(() => match3ThemeMusic.Source.volume,
						x => match3ThemeMusic.Source.volume = x,
						0f,
						1f
					).OnComplete(() => Stop("Match3Theme"));
				}

				Play("DrataniaTheme").Source.volume = 0.1f;
			}

		}

		public float MusicVolume
		{
			get { return GameSystem.SettingsController.GetModel().MusicVolume; }
			set { GameSystem.SettingsController.GetModel().MusicVolume = value; }
		}

		public float SfxVolume
		{
			get { return GameSystem.SettingsController.GetModel().SfxVolume; }
			set { GameSystem.SettingsController.GetModel().SfxVolume = value; }
		}

		public bool Mute
		{
			get { return GameSystem.SettingsController.GetModel().Mute; }
			set
			{
				GameSystem.SettingsController.GetModel().Mute = value;
				// Updates the setting and every existing channel, and AddChannel reads the setting
				// again for channels created later.
				SetMute(value);
			}
		}

		private void SetMute(bool isMute)
		{
			foreach (var channel in _audioChannels)
			{
				channel.Source.mute = isMute;
			}
		}

		public override IEnumerator Initialize()
		{
			foreach (var audioModel in _audioModels)
			{
				// Makes sure one channel exists for each channel type used by the models, so a
				// type that appears several times adds only one.
				if(_audioChannels.Find(x => x.ChannelType == audioModel.ChannelType) == null) AddChannel(audioModel.ChannelType);
			}

			SetMute(Mute);

		    yield return base.Initialize();
		}

		private AudioModel GetAudioModel(string audioName)
		{
			// FindLast means that when two models share a clip name, the later one in the list
			// wins.
			return _audioModels.FindLast(audio => audio.Clip.name == audioName);
		}
		
		public AudioChannel Play(string audioName)
		{
			AudioModel audioModel = GetAudioModel(audioName);
			AudioChannel channel = GetChannelForAudioModel(audioModel);
			if (channel == null)
			{
				channel = GetIddleAudioChannel(audioModel.ChannelType);
			}
			// A sound that is already playing is not restarted, and its volume, pitch and pan are
			// left as they are.
			if (channel.Source.isPlaying) return channel;
			// Pitch and pan are reset so that values set by the overloads below do not carry over
			// to the next sound.
			channel.Source.volume = audioModel.Volume;
			channel.Source.pitch = 1f;
			channel.Source.panStereo = 0;
			channel.Source.clip = audioModel.Clip;
			channel.Source.Play();
			return channel;
		}

        public AudioChannel PlayWithDelay(string audioName, ulong delay)
        {
            AudioModel audioModel = GetAudioModel(audioName);
            AudioChannel channel = GetChannelForAudioModel(audioModel);
            if (channel == null)
            {
                channel = GetIddleAudioChannel(audioModel.ChannelType);
            }
            if (channel.Source.isPlaying) return channel;
            channel.Source.volume = audioModel.Volume;
            channel.Source.pitch = 1f;
            channel.Source.panStereo = 0;
            channel.Source.clip = audioModel.Clip;
            // AudioSource.Play(ulong) takes its delay in samples at 44.1 kHz, so 44100 delays the
            // start by one second.
            channel.Source.Play(delay);
            return channel;
        }

		public AudioChannel Play(string audioName, float pitch)
		{
			AudioChannel channel = Play(audioName);
			// The pitch is applied even when the channel was already playing, so it changes a
			// sound that is running.
			channel.Source.pitch = pitch;
			return channel;
		}

		public AudioChannel Play(string audioName, float pitch, float balance)
		{
			AudioChannel channel = Play(audioName);
			channel.Source.pitch = pitch;
			channel.Source.panStereo = balance;
			return channel;
		}

		public AudioChannel Stop(string audioName)
		{
			AudioChannel channel = GetChannelForAudio(audioName);
			if (channel != null)
			{
				channel.Source.Stop();
				return channel;
			}
			// Returns null when the clip has never been assigned to any channel.
			return null;
		}

		public AudioChannel Pause(string audioName)
		{
			AudioChannel channel = GetChannelForAudio(audioName);
			if (channel != null)
			{
				channel.Source.Pause();
				return channel;
			}
			return null;
		}

		public AudioChannel GetIddleAudioChannel(AudioChannelType channelType)
		{
			// Takes the most recently added idle channel of the type, and when all of them are
			// busy a new one is added. Three overlapping effects therefore leave at least three
			// effect channels.
			AudioChannel channel = _audioChannels.LastOrDefault(c => c.ChannelType == channelType && c.Source.isPlaying == false);
			if( channel == null ) channel = AddChannel(channelType);
			return channel;
		}

		private AudioChannel GetChannelForAudioModel(AudioModel model)
		{
			// Matches on the clip reference across all channel types, and a stopped channel keeps
			// matching because its clip stays assigned.
			return _audioChannels.LastOrDefault(c => c.Source.clip == model.Clip);
		}

		private AudioChannel GetChannelForAudio(string audioName)
		{
			return GetChannelForAudioModel(GetAudioModel(audioName));			
		}

		private AudioChannel AddChannel(AudioChannelType channelType)
		{
			AudioChannel channel = new AudioChannel
			{
				ChannelType = channelType,
				Source = gameObject.AddComponent<AudioSource>()
			};
			if(channel.ChannelType == AudioChannelType.Music)
			{
				// Only music channels loop, so other sounds play once.
				channel.Source.loop = true;
			}
			channel.Source.mute = Mute;
			_audioChannels.Add(channel);
			return channel;
		}
	}

	[Serializable]
	public struct AudioModel {
		[SerializeField]
		private AudioChannelType _channelType;
		[SerializeField]
		private AudioClip _clip;
		[SerializeField]
		private float _volume;

		public AudioClip Clip
		{
			get { return _clip; }
			set { _clip = value; }
		}

		public AudioChannelType ChannelType
		{
			get { return _channelType; }
			set { _channelType = value; }
		}

		public float Volume
		{
			get { return _volume; }
			set { _volume = value; }
		}
	}
}
