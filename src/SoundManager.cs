/*
 * Singleton holding music and sound volumes, applying them to NGUI button sounds and to
 * AudioSources under given objects, with clips fetched by name from ResouceManager. Music sources
 * that playMusic creates are tracked so SetMusicValue and StopAllMusic can reach them; sound
 * sources are not tracked. Buttons are reached by setSoundValue only after SetAllButtonSoundCom
 * has cached them.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class SoundManager : MonoSingleton<SoundManager>
    {
    	UIButtonSound[] allButtonSound;
    	float musicValue = 0.5f;
    	float soundValue = 0.5f;
    	
    	public float MusicValue
    	{
    		get{return musicValue;}
    		// Values outside 0 to 1 reset to the default 0.5, so 1.2 becomes 0.5 rather than 1;
    		// SetMusicValue writes the field directly and skips this check.
    		set{
    			if(value < 0 || value > 1)
    				musicValue= 0.5f;
    			else 
    				musicValue = value;
    		}
    	}
    	public float SoundValue
    	{
    		get { return soundValue; }
    		set {
    			if ( value < 0.0f || value > 1.0f )
    				soundValue = 0.5f;
    			else
    				soundValue = value;
    		}
    	}
    	public void setSoundValue(float values ) 
    	{
    		// Stores the value without the range check; if no buttons were cached it only logs an
    		// error.
    		soundValue = values;
    		if (allButtonSound != null) {
    			foreach ( UIButtonSound vUIButtonSound in allButtonSound ) {
    				vUIButtonSound.volume = soundValue;
    			}
    		}else{
    			Debug.LogError("还没有获取过ButtonSound");
    		}
    	}

    	/// <summary>
    	/// Music sources created by playMusic; destroyed entries compare equal to null and are
    	/// pruned before each use.
    	/// </summary>
    	List<AudioSource> m_musics = new List<AudioSource>();
        public void SetMusicValue(float volume)
        {
            musicValue = volume;
            m_musics.RemoveAll(m => m == null);
            foreach (AudioSource music in m_musics)
            {
                music.volume = musicValue;
            }
        }
		public void SetAllButtonSoundCom(GameObject gameObject)
		{
			// Includes inactive children, so buttons hidden now still receive later volume
			// changes.
			allButtonSound = gameObject.transform.GetComponentsInChildren<UIButtonSound> (true);
		}

		public void SetButtonSound(GameObject gameObject)
		{
			UIButtonSound[] buttons = gameObject.transform.GetComponentsInChildren<UIButtonSound>( true);

			foreach ( UIButtonSound ub in buttons ) {
				
				// Button types outside these four keep their clip but still get the current
				// volume.
				switch (ub.buttonSoundType) {
				case UIButtonSound.EBtnSoundType.normal:
					ub.audioClip = MonoSingleton<ResouceManager>.Instance.GetSound (GameSoundNames.normalButton);
					break;
				case UIButtonSound.EBtnSoundType.buy:
					ub.audioClip = MonoSingleton<ResouceManager>.Instance.GetSound (GameSoundNames.buy);
					break;
				case UIButtonSound.EBtnSoundType.equipUP:
					ub.audioClip = MonoSingleton<ResouceManager>.Instance.GetSound (GameSoundNames.equipUp);
					break;
				case UIButtonSound.EBtnSoundType.equipDown:
					ub.audioClip = MonoSingleton<ResouceManager>.Instance.GetSound (GameSoundNames.equipDown);
					break;
				}
				ub.volume = soundValue;
			}
		}

		public void playMusic(GameObject gameObject, string musicName , bool isLoop=true )
		{
			// Only active sources are found, and only the first one is used: if it already plays
			// this clip nothing happens, otherwise it is reloaded even if it was playing another
			// clip. A reused source is not added to the tracked list.
			AudioSource[] allAudios = gameObject.transform.GetComponentsInChildren<AudioSource>();


			foreach (AudioSource audio in allAudios) {

				if (audio.clip!= null && audio.clip.name == musicName && audio.isPlaying )
					return ;
				audio.clip = MonoSingleton<ResouceManager>.Instance.GetSound (musicName);
				audio.volume = musicValue;
		
				audio.loop = isLoop;
				audio.Play ();
				return;
			}

            // Reached only when the object has no active AudioSource; the new child is tracked for
            // volume and stop calls.
            AudioSource newAudioSource = CreateAudioSource(gameObject);
            newAudioSource.clip = MonoSingleton<ResouceManager>.Instance.GetSound(musicName);
			newAudioSource.volume = musicValue;
			newAudioSource.loop = isLoop;
			newAudioSource.Play ();
            m_musics.RemoveAll(m => m == null);
            m_musics.Add(newAudioSource);
		}
		
		public void stopMusic(GameObject gameObject, string soundName )
		{
			AudioSource[] allAudios = gameObject.transform.GetComponentsInChildren<AudioSource>();
			foreach (AudioSource audio in allAudios) {
				// Stops each active source playing a clip of that name; other sources keep
				// playing.
				if ( audio.clip != null && audio.isPlaying && audio.clip.name == soundName)
					audio.Stop();
			}
		}

	    public void StopAllMusic()
	    {
	        m_musics.RemoveAll(m => m == null);
	        foreach (AudioSource music in m_musics)
	        {
	            music.Stop();
	        }
	    }
		
		protected AudioSource CreateAudioSource(GameObject target)
		{
			// New child at the target's local origin, so the sound plays from the target's
			// position.
			GameObject go = new GameObject("AudioSourrce");
            AudioSource source = go.AddComponent<AudioSource>();
			go.transform.parent = target.transform;
			go.transform.localPosition = Vector3.zero;
			return source;
		}


		public void StopSound(GameObject gameObject, string soundName )
		{
			AudioSource[] allAudios = gameObject.transform.GetComponentsInChildren<AudioSource>();
			foreach (AudioSource audio in allAudios) {
				if ( audio.clip != null && audio.isPlaying && audio.clip.name == soundName)
					audio.Stop();
			}
		}
		/// <summary>
		/// Plays the sound.
		/// </summary>
		/// <param name="gameObject">Game object.</param>
		/// <param name="soundName">Sound name.</param>
		/// <param name="playLoop">If set to <c>true</c> play loop.</param>
		/// <param name="priority">Priority.</param>
		public AudioSource playSound(GameObject gameObject, string soundName, bool playLoop , int priority = 100)
		{
			// Inactive sources count too. A source already playing the clip is returned without
			// restarting; otherwise the first idle one is loaded, so with one source playing "hit"
			// and one idle, a call for "jump" reuses the idle one. Sources playing other clips are
			// skipped.
			AudioSource[] allAudios = gameObject.transform.GetComponentsInChildren<AudioSource>(true);
			foreach (AudioSource audio in allAudios) {
				if ( audio.clip != null && audio.clip.name == soundName && audio.isPlaying )
					return audio;
				
				if ( !audio.isPlaying ) {
				
					audio.clip = MonoSingleton<ResouceManager>.Instance.GetSound (soundName);
					audio.volume = soundValue;
				
					audio.playOnAwake = false;
					audio.loop = playLoop;
			
					audio.priority = priority;
					audio.Play ();
					return audio;
				}
			}

			// Every source is busy, so a new child is created; it is not tracked, and StopAllMusic
			// and SetMusicValue leave it alone.
			AudioSource newSource = CreateAudioSource(gameObject);
            newSource.clip = MonoSingleton<ResouceManager>.Instance.GetSound(soundName);
            newSource.volume = soundValue;
            newSource.playOnAwake = false;
            newSource.loop = playLoop;
            newSource.priority = priority;
            newSource.Play();
		    return newSource;
		}
    }
