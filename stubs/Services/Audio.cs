// Stands in for the framework's AudioManager: a registry of SoundEffects by key, played through
// one live SoundEffectInstance per key. IsPlayMusic and IsPlaySounds are the master switches;
// turning one off stops what it covers. An unregistered key is ignored.
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

namespace AEMobile.Android.GameFramework
{
    public class AudioManager
    {
        public static AudioManager Current { get; } = new AudioManager();

        readonly Dictionary<string, SoundEffect> music = new Dictionary<string, SoundEffect>();
        readonly Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();
        readonly Dictionary<string, SoundEffectInstance> musicInstances = new Dictionary<string, SoundEffectInstance>();
        readonly Dictionary<string, SoundEffectInstance> soundInstances = new Dictionary<string, SoundEffectInstance>();
        bool isPlayMusic = true;
        bool isPlaySounds = true;

        public bool IsPlayMusic
        {
            get { return isPlayMusic; }
            set
            {
                isPlayMusic = value;
                if (!value)
                {
                    StopMusic();
                }
            }
        }

        public bool IsPlaySounds
        {
            get { return isPlaySounds; }
            set
            {
                isPlaySounds = value;
                if (!value)
                {
                    StopSoundEffect();
                }
            }
        }

        public void AddMusic(string key, SoundEffect sound)
        {
            music[key] = sound;
            musicInstances.Remove(key);
        }

        public void AddSoundEffect(string key, SoundEffect sound)
        {
            sounds[key] = sound;
            soundInstances.Remove(key);
        }

        public void PlayMusic(string key, bool loop = false)
        {
            if (IsPlayMusic)
            {
                Play(music, musicInstances, key, loop);
            }
        }

        public void PlaySoundEffect(string key, bool loop = false)
        {
            if (IsPlaySounds)
            {
                Play(sounds, soundInstances, key, loop);
            }
        }

        public void StopMusic()
        {
            foreach (var instance in musicInstances.Values)
            {
                instance.Stop();
            }
        }

        public void StopMusic(string key)
        {
            if (musicInstances.TryGetValue(key, out var instance))
            {
                instance.Stop();
            }
        }

        public void PauseMusic()
        {
            foreach (var instance in musicInstances.Values)
            {
                Pause(instance);
            }
        }

        public void StopSoundEffect()
        {
            foreach (var instance in soundInstances.Values)
            {
                instance.Stop();
            }
        }

        public void StopSoundEffect(string key)
        {
            if (soundInstances.TryGetValue(key, out var instance))
            {
                instance.Stop();
            }
        }

        public void PauseSoundEffect()
        {
            foreach (var instance in soundInstances.Values)
            {
                Pause(instance);
            }
        }

        public void PauseSoundEffect(string key)
        {
            if (soundInstances.TryGetValue(key, out var instance))
            {
                Pause(instance);
            }
        }

        public void ResumeSoundEffect(string key)
        {
            if (IsPlaySounds && soundInstances.TryGetValue(key, out var instance) && instance.State == SoundState.Paused)
            {
                instance.Resume();
            }
        }

        static void Play(Dictionary<string, SoundEffect> registry, Dictionary<string, SoundEffectInstance> instances, string key, bool loop)
        {
            if (!registry.TryGetValue(key, out var sound))
            {
                return;
            }
            if (!instances.TryGetValue(key, out var instance))
            {
                instance = sound.CreateInstance();
                instances[key] = instance;
            }
            instance.Stop();
            instance.IsLooped = loop;
            instance.Play();
        }

        static void Pause(SoundEffectInstance instance)
        {
            if (instance.State == SoundState.Playing)
            {
                instance.Pause();
            }
        }
    }
}
