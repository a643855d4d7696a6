/*
 * Lazily created singleton, not a MonoBehaviour, that plays sound effects and music from Resources
 * paths. Clips are loaded once and cached in sounds by path. Each effect gets a new GameObject
 * with its own AudioSource, tracked in fxChannel, while music reuses one AudioSource on the
 * persistent "Audioengine" object. The AudioUpdate component added at initialization calls
 * update() every frame, which destroys effect sources that have stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioEngine{

	private static AudioEngine instance { get; set; }

	/// <summary>
	/// Clip cache keyed by resource path and shared by effects and music; a path that fails to load
	/// is cached as null.
	/// </summary>
	public Dictionary<string,AudioClip> sounds;
	public List<AudioClip> musicChannel;
	public List<AudioClip> soundsChannel;

	private GameObject go;
	public AudioSource music;
	public AudioSource fx;
	/// <summary>
	/// Live effect sources; update() removes those no longer playing.
	/// </summary>
	public List<AudioSource> fxChannel;

	private bool muteSound;

	public AudioClip currentMusic;
	
	public static AudioEngine Instance
	{ 
		get 
		{ 
			// initialize must run before any Play call, since it allocates the collections and the
			// music source.
			if (instance == null)
			{
				instance = new AudioEngine ();
				instance.initialize ();

			}
			return instance; 
		}
	} 

	/// <summary>
	/// Any channel other than "fx" goes to music; effects then get the default volume and no
	/// position.
	/// </summary>
	public void Play(string path, bool loop=false,string channel ="fx") 
	{
		if(channel == "fx") PlaySound (path, loop);
		else PlayMusic (path, loop);
	}

	public void PlaySound(string path, bool loop=false, float volume=1, Transform transform = null)
	   {
		GameObject soundAudio = new GameObject();
		soundAudio.name = path;
		// Requires a scene GameObject named "engine" to parent each effect object.
		soundAudio.transform.parent = GameObject.Find ("engine").transform;

		GameObject.DontDestroyOnLoad(soundAudio);

		if(transform){
			soundAudio.transform.position = transform.position;
		}
		AudioSource source = soundAudio.AddComponent<AudioSource>();

		fxChannel.Add(source);

		if (!sounds.ContainsKey(path))
		{
			sounds.Add(path, Resources.Load(path) as AudioClip);
		}
		AudioClip sound = sounds [path];


		// Positioned sounds ignore volume and fade linearly between 1 and 20 units; unpositioned
		// ones take volume, e.g. 0.3 for steps.
		if(transform) { 
			source.rolloffMode = AudioRolloffMode.Linear;
			source.maxDistance = 20;
			source.minDistance = 1;
		} else {
			source.volume = volume;

		}

		source.clip = sound;
		source.loop = loop;
		// New sources copy the mute flag, so MuteSound also covers effects started later.
		source.mute = muteSound;
		source.Play();
	}

	public void PlayMusic(string path, bool loop=true) 
	{
		if (!sounds.ContainsKey (path)) 
		{
			sounds.Add(path, Resources.Load(path) as AudioClip);
			musicChannel.Add (sounds [path]);
		}
		AudioClip sound = sounds [path];

		// Requesting the music already playing keeps it going without a restart.
		if (music.clip == sound && music.isPlaying) {
			return;
		}
		
		music.clip = sound;
		music.loop = loop;
		music.Play();
	}
	
	public bool MuteSound
	{
		get { return muteSound; }
		set 
		{ 
			muteSound = value;
			// Only effect sources are muted; music is untouched.
			for(int i=fxChannel.Count-1;i >=0;i--)
			{
				fxChannel[i].mute = muteSound;
			}
		}
	}

	public bool GetSound(string path)
	{
		
		if (!sounds.ContainsKey(path))
		{
			return false;
		}

		AudioClip sound = sounds[path];

		// Also true for a stopped source that update() has not yet removed.
		for(int i=fxChannel.Count-1;i >=0;i--)
		{
			if(fxChannel[i].clip == sound) return true;
		}

		return false;
	}

	private void initialize() 
	{
		sounds = new Dictionary<string, AudioClip>();
		soundsChannel = new List<AudioClip> ();
		musicChannel = new List<AudioClip> ();

		go = new GameObject("Audioengine");
		if (fx != null) GameObject.DontDestroyOnLoad (fx);
		GameObject.DontDestroyOnLoad(go);
		music = go.AddComponent<AudioSource>();
		GameObject.DontDestroyOnLoad(music);
		music.playOnAwake = false;
		fxChannel = new List<AudioSource>();
		// AudioUpdate calls update() every frame through Instance, which returns this same object.
		go.AddComponent<AudioUpdate>();
	}

	public void stopAllSounds() {

		for(int i=fxChannel.Count-1;i >=0;i--) {

			fxChannel[i].Stop();
			GameObject.Destroy(fxChannel[i].gameObject);
		}
		fxChannel.Clear ();
	}

	public void StopSound(string path)
	{
		if (!sounds.ContainsKey (path)) {
			return;
		}

		AudioClip sound = sounds [path];

		for (int i=fxChannel.Count-1;i >=0;i--) {

			if (fxChannel [i].clip == sound) {
				fxChannel [i].Stop ();
			}
		}

	}
	public void update() 
	{
		// Walks backward so removals keep the unvisited indices valid.
		for (int i=fxChannel.Count-1;i >=0;i--) {

			if (fxChannel [i].isPlaying == false) {
				
				AudioSource src=fxChannel[i];
				fxChannel.Remove(src);			
				GameObject.Destroy(src.gameObject);
				GameObject.Destroy(src);
			}
		}
	}
}
