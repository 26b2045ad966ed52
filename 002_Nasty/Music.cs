using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Nasty
{
    /// <summary>
    /// Playlist of the level songs only. Boss music is held in its own field and is never added to
    /// the list.
    /// </summary>
    public class Music : System.Collections.ObjectModel.Collection<Song>
    {
        /// <summary>
        /// Current volume levels for the music and sound effects
        /// </summary>
        public enum VolumeLevel { Off,One,Two,Three,Four,Five};
        /// <summary>
        /// Is this a boss level?
        /// </summary>
        public bool BossLevel { get; set; }
        /// <summary>
        /// Current volume level for music
        /// </summary>
        public VolumeLevel CurrentMusicVolumeLevel { get; set; }
        /// <summary>
        /// Sound effect volume level
        /// </summary>
        public VolumeLevel CurrentSoundEffectVolumeLevel { get; set; }
        
        private int nextSong;

        private bool mediaPlaying;
        /// <summary>
        /// The songs used in the playlist
        /// </summary>
        private static Song levelMusic1;
        private static Song levelMusic2;
        private static Song levelMusic3;
        private static Song levelMusic4;
        private static Song levelMusic5;
        private static Song bossMusic;

        private MediaState previousMediaState;
        /// <summary>
        /// Constructor for the music object
        /// </summary>
        /// <param name="content">Loads the music</param>
        public Music(ContentManager content)
        {
            //We want to handle the songs in the playlist
            MediaPlayer.IsRepeating = false;
            MediaPlayer.IsShuffled = false;
            CurrentMusicVolumeLevel = VolumeLevel.Two;
            CurrentSoundEffectVolumeLevel = VolumeLevel.Three;
            SetMusicVolume();
            levelMusic1 = content.Load<Song>("sounds\\LevelMusic1");
            levelMusic2 = content.Load<Song>("sounds\\LevelMusic2");
            levelMusic3 = content.Load<Song>("sounds\\LevelMusic3");
            levelMusic4 = content.Load<Song>("sounds\\LevelMusic4");
            levelMusic5 = content.Load<Song>("sounds\\LevelMusic5");
            bossMusic = content.Load<Song>("sounds\\BossMusic");

            Add(levelMusic1);
            Add(levelMusic2);
            Add(levelMusic3);
            Add(levelMusic4);
            Add(levelMusic5);

            previousMediaState = MediaState.Stopped;
            mediaPlaying = false;
            BossLevel = false;
            nextSong = 0;
        }
        /// <summary>
        /// Sets the value of the music volume according to the CurrentMusicVolumeLevel
        /// </summary>
        public void SetMusicVolume()
        {
            switch (CurrentMusicVolumeLevel)
            {
                case VolumeLevel.Off:
                    MediaPlayer.Volume = 0f;
                    break;
                case VolumeLevel.One:
                    MediaPlayer.Volume = 0.1f;
                    break;
                case VolumeLevel.Two:
                    MediaPlayer.Volume = 0.25f;
                    break;
                case VolumeLevel.Three:
                    MediaPlayer.Volume = 0.5f;
                    break;
                case VolumeLevel.Four:
                    MediaPlayer.Volume = 0.75f;
                    break;
                case VolumeLevel.Five:
                    MediaPlayer.Volume = 1.0f;
                    break;
            }
        }
        /// <summary>
        /// Levels run up to 2.0, so Three is 1.0 and Four and Five raise the category above it. A
        /// new level takes effect only when this is called again.
        /// </summary>
        public void SetSoundEffectVolume(AudioCategory soundEffectCategory)
        {
            switch (CurrentSoundEffectVolumeLevel)
            {
                case VolumeLevel.Off:
                    soundEffectCategory.SetVolume(0f);
                    break;
                case VolumeLevel.One:
                    soundEffectCategory.SetVolume(0.1f);
                    break;
                case VolumeLevel.Two:
                    soundEffectCategory.SetVolume(0.5f);
                    break;
                case VolumeLevel.Three:
                    soundEffectCategory.SetVolume(1.0f);
                    break;
                case VolumeLevel.Four:
                    soundEffectCategory.SetVolume(1.5f);
                    break;
                case VolumeLevel.Five:
                    soundEffectCategory.SetVolume(2.0f);
                    break;
            }
        }
        /// <summary>
        /// Plays the next song
        /// </summary>
        public void Play()
        {
            // With no songs in the list nothing starts, not even boss music.
            if (Count > 0)
            {
                // A change from Playing to Stopped between two calls means the song ended or Stop
                // ran, so the flag is cleared and a new song may start. Without this, only the
                // first song would ever play.
                if (MediaPlayer.State == MediaState.Stopped && previousMediaState == MediaState.Playing)
                    mediaPlaying = false;          
                if (MediaPlayer.State == MediaState.Stopped&&!mediaPlaying)
                {
                    if (BossLevel)
                    {
                        MediaPlayer.Play(bossMusic);
                    }
                    else
                    {
                        // nextSong wraps after the last index, so with five songs it runs 0 to 4
                        // and then back to 0. Boss music leaves it alone, so the level songs pick
                        // up where they stopped.
                        MediaPlayer.Play(this.Items[nextSong]);
                        nextSong++;
                        if (nextSong > Count - 1)
                        {
                            nextSong = 0;
                        }
                    }
                    mediaPlaying = true;
                }
            }
            // Stored on every call, even with an empty list, so the next call can spot that
            // change. The playlist only advances while Play keeps being called.
            previousMediaState = MediaPlayer.State;
        }
        /// <summary>
        /// Allows you to add a new song to the playlist manually
        /// </summary>
        /// <param name="newSong"></param>
        public void AddSong(Song newSong)
        {
            base.Add(newSong);
        }
        /// <summary>
        /// Stops the media player, I really hate comments for functions, maybe I am not documenting properly
        /// </summary>
        public void Stop()
        {
            // With the flag cleared and the player stopped, the next Play call starts the next
            // song.
            mediaPlaying = false;
            MediaPlayer.Stop();
        }
        /// <summary>
        /// Pauses
        /// </summary>
        public void Pause()
        {
            // Paused is not Stopped, so Play starts nothing until Resume.
            mediaPlaying = false;
            MediaPlayer.Pause();
        }
        /// <summary>
        /// Resumes - obviously!
        /// </summary>
        public void Resume()
        {
            mediaPlaying = true;
            MediaPlayer.Resume();
        }
    }
}
