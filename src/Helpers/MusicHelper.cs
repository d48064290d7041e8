/*
 * Plays looping background songs through MediaPlayer, loading each song from the ContentManager on
 * first request and keeping it in backgroundMusic, keyed by asset name, for later plays. Play,
 * pause and resume do nothing while AngryChefGame.Settings.IsMusicOpen is false; StopMusic checks
 * that setting only when asked to.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace AngryChef.Helpers {
    public class MusicHelper {
        /// <summary>
        /// Cache of loaded songs; a name is loaded once and reused by every later PlayMusic call.
        /// </summary>
        private Dictionary<String, Song> backgroundMusic = new Dictionary<String, Song>();
        ContentManager content = null;
        public MusicHelper(ContentManager contentManager) {
            content = contentManager;
        }
        /// <summary>
        /// 播放音乐
        /// </summary>
        /// <param name="song"></param>
        public void PlayMusic(String song) {
            if(!AngryChefGame.Settings.IsMusicOpen) {
                return;
            }
            // Stops whatever is playing before switching, then starts the requested song from the
            // beginning on repeat.
            MediaPlayer.Stop();
            if(!backgroundMusic.ContainsKey(song)) {
                backgroundMusic.Add(song, content.Load<Song>(song));
            }
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(backgroundMusic[song]);
        }
        /// <summary>
        /// 暂停音乐
        /// </summary>
        public void PauseMusic() {
            if(!AngryChefGame.Settings.IsMusicOpen) {
                return;
            }
            MediaPlayer.Pause();
        }
        /// <summary>
        /// 恢复音乐
        /// </summary>
        /// <param name="song"></param>
        public void ResumeMusic(String song) {
            if(!AngryChefGame.Settings.IsMusicOpen) {
                return;
            }
            // A stopped player is restarted with the given song, a paused one resumes where it
            // was, and a playing one is left alone.
            if(MediaPlayer.State == MediaState.Stopped) {
                PlayMusic(song);
            } else if(MediaPlayer.State == MediaState.Paused) {
                MediaPlayer.Resume();
            }
        }
        /// <summary>
        /// 停止音乐
        /// </summary>
        public void StopMusic(Boolean isCheckSetting) {
            // Passing false stops playback even when music is turned off in settings.
            if(isCheckSetting) {
                if(AngryChefGame.Settings.IsMusicOpen) {
                    MediaPlayer.Stop();
                }
            } else {
                MediaPlayer.Stop();
            }
        }
    }
}
