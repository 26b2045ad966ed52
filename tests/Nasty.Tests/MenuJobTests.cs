/*
 * Drives the game through its menus with pad taps via GameRun and asserts the resulting GameStates
 * and menu fields, reading and setting private game fields by name through run.Get and run.Set.
 * Each test builds its own GameRun in a using block, and most start from run.ToMainMenu. The
 * Choose and OpenOptions helpers move the cursor before A opens an entry. A removed storage device
 * is brought about by deleting the run's saved-games folder, and a lost controller by detaching an
 * SDL virtual joystick and pumping MonoGame's SDL event loop through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace Nasty.Tests
{
    /// <summary>
    /// Start, title and storage device, main menu and its entries, options, help, credits, exit,
    /// and the pauses for a removed storage device or a disconnected controller (issue 9).
    /// </summary>
    public class MenuJobTests
    {
        #region Jobs

        [Fact]
        public void TheMainMenuOpensEachEntryAndBLeavesForTheTitleWithoutTheDevice()
        {
            // These are in menu order from the top: eight entries with Unlock Game among them, so
            // the default GameRun has the trial's menu, and eight Down taps bring the cursor round
            // to Normal Game again.
            GameStates[] screens =
            {
                GameStates.DifficultyLevel, GameStates.JoinBattle, GameStates.HighScores, GameStates.Options,
                GameStates.Help, GameStates.Credits, GameStates.Exit, GameStates.UnlockGame
            };
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                foreach (GameStates screen in screens)
                {
                    run.Tap(Buttons.A);
                    Assert.Equal(screen, run.State);
                    run.Tap(Buttons.B);
                    Assert.Equal(GameStates.MainMenu, run.State);
                    run.Tap(Buttons.DPadDown);
                }
                Assert.Equal(Menu.MenuOption.NormalGame, run.GameObject.GameMenu.CurrentMenuOption);

                // B on the main menu leaves for the title and clears the storage device choice;
                // five frames are run before the title is checked.
                run.Tap(Buttons.B);
                run.Frames(5);
                Assert.Equal(GameStates.Title, run.State);
                Assert.False(run.Get<bool>("storageDeviceSelected"));
            }
        }

        [Fact]
        public void OptionsSetTheSoundEffectAndMusicVolumesAndTheRumble()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                OpenOptions(run);

                // Each Right raises the highlighted row by one step: first the sound effect
                // category's volume, then the MediaPlayer volume, then rumble, which ends up off.
                run.Tap(Buttons.DPadRight);
                Assert.Equal(1.5f, SoundEffectVolume(run));
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.DPadRight);
                Assert.Equal(0.5f, MediaPlayer.Volume);
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.DPadRight);
                Assert.False(run.GameObject.enableRumble);

                run.Tap(Buttons.B);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }

        [Fact]
        public void HelpPagesTurnWithAWrapAroundAndBLeavesThem()
        {
            // Each A turns to the next page, and after How To Play the cycle wraps round to
            // Controls, so seven taps visit every page and the eighth is back at the first.
            Menu.HelpSubMenuOption[] pages =
            {
                Menu.HelpSubMenuOption.Controls, Menu.HelpSubMenuOption.Items, Menu.HelpSubMenuOption.ItemEffects1,
                Menu.HelpSubMenuOption.ItemEffects2, Menu.HelpSubMenuOption.Awards, Menu.HelpSubMenuOption.Battle,
                Menu.HelpSubMenuOption.HowToPlay, Menu.HelpSubMenuOption.Controls
            };
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                Choose(run, Menu.MenuOption.Help);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Help, run.State);
                foreach (Menu.HelpSubMenuOption page in pages)
                {
                    run.Tap(Buttons.A);
                    Assert.Equal(page, run.GameObject.GameMenu.CurrentHelpSubMenu);
                }

                run.Tap(Buttons.B);
                Assert.Equal(GameStates.MainMenu, run.State);
                // Leaving resets the page to How To Play, the page the cycle shows before
                // Controls, so the next visit starts as this one did, with its first A showing
                // Controls.
                Assert.Equal(Menu.HelpSubMenuOption.HowToPlay, run.GameObject.GameMenu.CurrentHelpSubMenu);
            }
        }

        [Fact]
        public void CreditsScrollAndReturnToTheMenuByThemselvesOrOnAPress()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                Choose(run, Menu.MenuOption.Credits);
                run.Tap(Buttons.A);
                // Ten frames let the scroll move off zero.
                run.Frames(10);
                Assert.Equal(GameStates.Credits, run.State);
                Assert.True(run.Get<float>("creditScroll") > 0);

                // the end of the scroll (53 s of it)
                run.Set("creditScroll", 1600.5f);
                run.Frames(1);
                Assert.Equal(GameStates.MainMenu, run.State);

                // A on the credits returns to the menu at once and resets the scroll, so a later
                // visit starts from the top.
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Credits, run.State);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.MainMenu, run.State);
                Assert.Equal(0f, run.Get<float>("creditScroll"));
            }
        }

        [Fact]
        public void ExitGameAsksFirstBCancelsAndAExits()
        {
            using (GameRun run = new GameRun())
            {
                bool exiting = false;
                // The Exiting event is the only sign that the game is leaving, so it is recorded
                // in a flag.
                run.Game.Exiting += (sender, e) => exiting = true;
                run.ToMainMenu();
                Choose(run, Menu.MenuOption.Exit);

                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Exit, run.State);
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.MainMenu, run.State);
                Assert.False(exiting);

                // The first A opens the exit prompt again and the second confirms it.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.True(exiting);
            }
        }

        [Fact]
        public void RemovingTheStorageDevicePausesPlayAndBContinuesWithoutSaving()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.StartNormalGame();

                // With the saved-games folder deleted, the next frame finds the storage device
                // gone, pauses play and sets storageUnplugged.
                Directory.Delete(run.SavedGames, true);
                run.Frames(1);
                Assert.Equal(GameStates.Paused, run.State);
                Assert.True(run.Get<bool>("storageUnplugged"));

                // B declines a new device: the device is dropped and the flag cleared, while play
                // stays paused.
                run.Tap(Buttons.B);
                Assert.Null(run.Get<StorageDevice>("storageDevice"));
                Assert.False(run.Get<bool>("storageUnplugged"));
                Assert.Equal(GameStates.Paused, run.State);
            }
        }

        [Fact]
        public void ADisconnectedControllerOfAPlayerPausesPlay()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                // Two A taps from Normal Game pass the default difficulty to the join screen; pad
                // four's first A joins it and its second starts play.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Join, run.State);
                run.Tap(Buttons.A, PlayerIndex.Four);
                run.Tap(Buttons.A, PlayerIndex.Four);
                Assert.Equal(GameStates.Normal, run.State);

                // Pad four's is the last virtual joystick attached, so detaching the highest index
                // unplugs it; one frame later the game sees the lost controller and pauses.
                UnplugLastPad(run);
                Assert.False(GamePad.GetState(PlayerIndex.Four).IsConnected);
                run.Frames(1);
                Assert.Equal(GameStates.Paused, run.State);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void IntroEndsByItselfAndAnIdleTitleReturnsToIt()
        {
            using (GameRun run = new GameRun())
            {
                run.RunUntil(GameStates.Intro, 5);
                // 58 s of intro, then 120 s on the title
                run.Set("introTimer", 58f);
                // Each timer is set straight to its limit so that one frame crosses it, instead of
                // running the whole time out in frames; on the way back, the intro's timer is
                // restarted.
                run.Frames(1);
                Assert.Equal(GameStates.Title, run.State);

                run.Set("titleScreenTimer", 120f);
                run.Frames(1);
                Assert.Equal(GameStates.Intro, run.State);
                Assert.True(run.Get<float>("introTimer") < 1);
            }
        }

        [Fact]
        public void TheMenuCursorWrapsOverTheEntriesOfTheVersion()
        {
            //the trial has an eighth entry, Unlock Full Game
            foreach (bool trial in new[] { true, false })
            {
                // Up from Normal Game wraps to the last entry, which is Unlock Game in the trial
                // and Exit in the full game, and Down from there wraps back.
                using (GameRun run = new GameRun(trial))
                {
                    run.ToMainMenu();
                    run.Tap(Buttons.DPadUp);
                    Assert.Equal(trial ? Menu.MenuOption.UnlockGame : Menu.MenuOption.Exit, run.GameObject.GameMenu.CurrentMenuOption);
                    run.Tap(Buttons.DPadDown);
                    Assert.Equal(Menu.MenuOption.NormalGame, run.GameObject.GameMenu.CurrentMenuOption);
                }
            }
        }

        [Fact]
        public void TheDifficultyWrapsAround()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                // A on Normal Game opens the difficulty at 2, Medium, and both ways wrap: Down
                // from 2 goes to 3 and then to 1, and Up from 1 goes to 3.
                run.Tap(Buttons.A);
                Assert.Equal(2, run.GameObject.DifficultyLevel);
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.DPadDown);
                Assert.Equal(1, run.GameObject.DifficultyLevel);
                run.Tap(Buttons.DPadUp);
                Assert.Equal(3, run.GameObject.DifficultyLevel);
            }
        }

        [Fact]
        public void VolumesStopAtOffAndFiveAndTheOptionRowsWrap()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                OpenOptions(run);

                // Extra presses stop at the ends: four Lefts are enough to reach Off at 0 and six
                // Rights to reach Five at 2, and the Music levels are kept in step with the
                // volumes.
                Press(run, Buttons.DPadLeft, 4);
                Assert.Equal(0f, SoundEffectVolume(run));
                Assert.Equal(Music.VolumeLevel.Off, run.Get<Music>("gameMusic").CurrentSoundEffectVolumeLevel);
                Press(run, Buttons.DPadRight, 6);
                Assert.Equal(2f, SoundEffectVolume(run));
                Assert.Equal(Music.VolumeLevel.Five, run.Get<Music>("gameMusic").CurrentSoundEffectVolumeLevel);

                run.Tap(Buttons.DPadDown);
                Press(run, Buttons.DPadLeft, 3);
                Assert.Equal(0f, MediaPlayer.Volume);
                Assert.Equal(Music.VolumeLevel.Off, run.Get<Music>("gameMusic").CurrentMusicVolumeLevel);
                Press(run, Buttons.DPadRight, 6);
                Assert.Equal(1f, MediaPlayer.Volume);
                Assert.Equal(Music.VolumeLevel.Five, run.Get<Music>("gameMusic").CurrentMusicVolumeLevel);

                // up from the first row is Back, and A there leaves
                run.Tap(Buttons.DPadUp);
                run.Tap(Buttons.DPadUp);
                Assert.Equal(Menu.OptionsMenuOption.Back, run.GameObject.GameMenu.CurrentOptionMenuOption);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }

        [Fact]
        public void AfterTheStorageDeviceIsRemovedASelectsANewOneAndReloadsTheHighLevels()
        {
            using (GameRun run = new GameRun())
            {
                // High levels of 20, 30 and 40 are saved on the device before the game starts, so
                // the values of 1 checked later show that the new device was read afresh.
                WriteHighLevels(run, "20", "30", "40");
                run.ToMainMenu();
                run.StartNormalGame();

                Directory.Delete(run.SavedGames, true);
                run.Frames(1);
                // From the unplugged pause, A picks a new device; a frame later the device is set,
                // the flag is cleared and the saved-games folder exists again.
                run.Tap(Buttons.A);
                run.Frames(1);

                Assert.NotNull(run.Get<StorageDevice>("storageDevice"));
                Assert.False(run.Get<bool>("storageUnplugged"));
                Assert.True(Directory.Exists(run.SavedGames));
                // the new device has no high levels
                Assert.Equal(1, run.GameObject.HighLevelEasy);
                Assert.Equal(1, run.GameObject.HighLevelHard);
                Assert.Equal(GameStates.Paused, run.State);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Writes the high-level save as three lines, easy, medium and hard, into NastyHighScores
        /// under the run's saved-games folder.
        /// </summary>
        static void WriteHighLevels(GameRun run, string easy, string medium, string hard)
        {
            string folder = Path.Combine(run.SavedGames, "NastyHighScores");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "save0002.sav"), new[] { easy, medium, hard });
        }

        /// <summary>
        /// Moves the main-menu cursor down to the entry.
        /// </summary>
        static void Choose(GameRun run, Menu.MenuOption option)
        {
            // At most eight Down taps, one per entry of the longer menu, so an entry that can't be
            // reached ends in the assert rather than in looping on.
            for (int i = 0; i < 8 && run.GameObject.GameMenu.CurrentMenuOption != option; i++)
                run.Tap(Buttons.DPadDown);
            Assert.Equal(option, run.GameObject.GameMenu.CurrentMenuOption);
        }

        static void OpenOptions(GameRun run)
        {
            Choose(run, Menu.MenuOption.Options);
            run.Tap(Buttons.A);
            Assert.Equal(GameStates.Options, run.State);
        }

        static void Press(GameRun run, Buttons button, int times)
        {
            for (int i = 0; i < times; i++)
                run.Tap(button);
        }

        /// <summary>
        /// The volume of the XACT category the game sets the sound effects by.
        /// </summary>
        static float SoundEffectVolume(GameRun run)
        {
            // Reads the first element of the private _volume array of the "Default" category by
            // reflection, so this depends on that field's name and type in MonoGame's
            // AudioCategory.
            AudioCategory category = run.Get<AudioEngine>("audioEngine").GetCategory("Default");
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(category))[0];
        }

        /// <summary>
        /// SDL2 gives the number of joysticks and detaches a virtual one by device index, returning
        /// 0 on success.
        /// </summary>
        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_NumJoysticks();

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_JoystickDetachVirtual(int deviceIndex);

        /// <summary>
        /// Unplugs the last virtual pad attached (player four's) and lets MonoGame take in SDL's
        /// device-removed event, as its run loop does each frame (RunOneFrame does not).
        /// </summary>
        static void UnplugLastPad(GameRun run)
        {
            // The highest joystick index is the last one attached; SDL must return 0 before the
            // platform's event loop is run by reflection.
            Assert.Equal(0, SDL_JoystickDetachVirtual(SDL_NumJoysticks() - 1));
            object platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(run.Game);
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(platform, null);
        }

        #endregion
    }
}
