using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Updates the title screen
        /// </summary>
        /// <param name="elapsed"> the elapsed time</param>
        private void UpdateTitle(float elapsed)
        {
            // update our pulsing (size) of our title button
            UpdateTextPulsing(elapsed);

            // if two minutes have passed and nobody plays,
            // return to intro
            if (titleScreenTimer >= 120)
            {
                // Two minutes idle on the title returns to the intro. Only the timeout resets the
                // timer.
                thisGameObject.GameState = GameStates.Intro;

                // reset timers, states and such          
                introTimer = 0;
                // Restores the intro timers so the intro and its music start from the beginning.
                introMusicTimer = INITIAL_INTRO_MUSIC_TIMER;
                introMusicPlaying = false;

                // prepare the intro objects                
                thisGameObject.SetIntroObjects(Content);
                titleScreenTimer = 0;
            }
            else
            {
                titleScreenTimer += elapsed;
            }

            // if one of them pressed A or START to start game
            if (AllAButtonPressed() || AllStartButtonPressed())
            {
                // play sound that we pressed A
                soundBank.PlayCue("GunShot");

                // make sure guide is not visible before asking for a storage device
                if (!Guide.IsVisible) // just to make sure
                {
                    // The selector runs asynchronously. FindStorageDevice runs later, and
                    // storageDeviceSelected is checked on each following frame.
                    Guide.BeginShowStorageDeviceSelector(FindStorageDevice, null);
                }
                // stop the background music
                MediaPlayer.Stop();                    
            }

            // if a storage device is selected, game can continue to level selection
            if (storageDeviceSelected)
            {
                // Runs every frame while the flag is set. High levels are loaded only after a
                // storage device is chosen.
                thisGameObject.GameState = GameStates.MainMenu;
                thisGameObject.GameMenu.CurrentMenuOption = Menu.MenuOption.NormalGame;

                // load all high levels
                LoadHighLevels();
            }            
        }

        /// <summary>
        /// Updates the title pulsing a little bit by the time elapsed
        /// </summary>
        /// <param name="elapsed"> the elapsed timer</param>
        private void UpdateTextPulsing(float elapsed)
        {
            // if the button has reached its enlargement peak, enable shrinking
            if (startButtonScale > 1.25f)
            {
                // The scale may pass 1.25 by one step before it is clamped here, on the next
                // frame.
                startButtonScaleUp = false;

                startButtonScale = 1.25f;
            }
            else
            {
                // if the button is shrank too much, enable enlargement
                if (startButtonScale < 1f)
                {
                    startButtonScaleUp = true;

                    startButtonScale = 1f;
                }
            }

            // if it is big, shrink it
            // if it is small, enlarge it
            if (startButtonScaleUp)
            {
                // At 0.5 per second, the scale takes half a second each way between 1 and 1.25.
                startButtonScale += elapsed * 0.5f;
            }
            else
            {
                startButtonScale -= elapsed * 0.5f;
            }
        }
    }
}
