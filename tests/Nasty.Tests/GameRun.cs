using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nasty.Tests
{
    /// <summary>
    /// The real Game1, joined as Program joins it (with the virtual pads of the launcher),
    /// driven one fixed frame at a time. Saves go to a fresh folder of its own.
    /// </summary>
    sealed class GameRun : IDisposable
    {
        public readonly Game1 Game;
        public readonly string SaveFolder;

        public GameRun(bool trial = true)
        {
            // A fresh folder for each run, so no test reads the saves of another; Dispose deletes
            // it.
            SaveFolder = Path.Combine(Path.GetTempPath(), "nasty-tests-" + Guid.NewGuid().ToString("N"));
            // The game's storage lands under this folder, which is why SavedGames below is built
            // from SaveFolder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            // The trial flag is static and shared by the whole process, so Dispose sets it back to
            // true for the next run.
            Guide.IsTrialMode = trial;
            Game = new Game1();
            //one update of 1/60 s a frame, however long the frame takes to draw
            Game.MaxElapsedTime = Game.TargetElapsedTime;
            VirtualGamePads.Attach();
        }

        public GameObject GameObject { get { return Get<GameObject>("thisGameObject"); } }
        public GameStates State { get { return GameObject.GameState; } }
        public Level CurrentLevel { get { return Get<Level>("currentLevel"); } }
        public List<Player> Players { get { return Get<List<Player>>("currentPlayers"); } }

        /// <summary>
        /// The storage device's folder (see stubs/Storage.cs); the game's saves are in its NastyHighScores.
        /// </summary>
        public string SavedGames { get { return Path.Combine(SaveFolder, "Nasty", "SavedGames"); } }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            // Any instance field, public or not; a misspelt or renamed field fails here rather
            // than with a null reference.
            FieldInfo field = typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(field);
            return field;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Runs frames until the game is in the state, failing after the given number of frames.
        /// </summary>
        public void RunUntil(GameStates state, int maxFrames = 600)
        {
            // The state is checked before each frame, so no frame runs if the game is already
            // there.
            for (int i = 0; i < maxFrames && State != state; i++)
                Game.RunOneFrame();
            Assert.Equal(state, State);
        }

        /// <summary>
        /// Runs frames until the condition holds, failing after the given number of frames.
        /// </summary>
        public void RunUntil(Func<bool> done, int maxFrames = 600)
        {
            // The condition is read before every frame and once more after, so it should not
            // change anything itself.
            for (int i = 0; i < maxFrames && !done(); i++)
                Game.RunOneFrame();
            Assert.True(done());
        }

        /// <summary>
        /// Presses the buttons on a player's pad for one frame and lets go.
        /// </summary>
        public void Tap(Buttons buttons, PlayerIndex player = PlayerIndex.One)
        {
            // The frame with the button up is needed so that two taps in a row read as two
            // presses, not one hold.
            VirtualGamePads.Press(player, buttons);
            Game.RunOneFrame();
            VirtualGamePads.Release(player, buttons);
            Game.RunOneFrame();
        }

        /// <summary>
        /// Holds the buttons on a player's pad for some frames and lets go.
        /// </summary>
        public void Hold(Buttons buttons, int frames, PlayerIndex player = PlayerIndex.One)
        {
            VirtualGamePads.Press(player, buttons);
            Frames(frames);
            VirtualGamePads.Release(player, buttons);
            Game.RunOneFrame();
        }

        /// <summary>
        /// From the start: skips the intro, and presses Start on the title, which chooses the storage device.
        /// </summary>
        public void ToMainMenu()
        {
            RunUntil(GameStates.Intro, 5);
            Tap(Buttons.Start);
            Assert.Equal(GameStates.Title, State);
            Tap(Buttons.Start);
            Assert.Equal(GameStates.MainMenu, State);
        }

        /// <summary>
        /// From the main menu: Normal Game at the default difficulty, player one joins with pad one and starts.
        /// </summary>
        public void StartNormalGame()
        {
            Tap(Buttons.A);
            Assert.Equal(GameStates.DifficultyLevel, State);
            Tap(Buttons.A);
            // Only some runs show the starting-level screen; when it is shown, A takes the level
            // it offers.
            if (State == GameStates.StartingLevel)
                Tap(Buttons.A);
            Assert.Equal(GameStates.Join, State);
            // The first A joins player one, the second starts the game.
            Tap(Buttons.A);
            Tap(Buttons.A);
            Assert.Equal(GameStates.Normal, State);
        }

        public void Dispose()
        {
            Game.Dispose();
            Guide.IsTrialMode = true;
            if (Directory.Exists(SaveFolder))
                Directory.Delete(SaveFolder, true);
        }
    }
}
