/*
 * Checks the saving of scores and high levels, the pause menu, trial mode and buying the game by
 * driving a whole game run through gamepad taps and single frames. Each test builds its own
 * GameRun and usually starts at the main menu. Helpers then wait for play to start, end a level or
 * lose every life, and then check the state. Each wait loop has a frame limit and ends with an
 * assertion, so a stuck game fails instead of hanging. Save files are written before ToMainMenu
 * when the title must load them. They are read back straight from disk, and internal values are
 * read by name through run.Get.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Nasty.Tests
{
    /// <summary>
    /// High scores, high levels, the pause menu and trial mode (issue 9, jobs 6, 7, 8 and 11).
    /// </summary>
    public class SaveAndTrialJobTests
    {
        // --- jobs -------------------------------------------------------------------------

        [Fact]
        public void AFinishedGamesScoreIsSavedAndShownOnTheHighScoresScreen()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.StartNormalGame();
                // Game over is the point where the score is written, so the file is only read
                // after LoseAllLives has reached GameOver.
                LoseAllLives(run, 12345);

                Assert.True(run.Get<bool>("newHighScore"));
                // With no file beforehand, the new score takes the first line and default 0,Guest
                // entries fill the other nine, so the file always has ten lines.
                string[] lines = File.ReadAllLines(SaveFile(run, "save0001.sav"));
                Assert.Equal(10, lines.Length);
                Assert.Equal("12345,Guest", lines[0]);
                Assert.Equal("0,Guest", lines[9]);

                QuitGameOver(run);
                ShowHighScores(run);
                // The table holds one row per entry, with the score as text in column 0 and the
                // name in column 1.
                string[,] table = run.Get<string[,]>("highScores");
                Assert.Equal("12345", table[0, 0]);
                Assert.Equal("Guest", table[0, 1]);
                Assert.Equal("0", table[1, 0]);
            }
        }

        [Fact]
        public void AClearedLevelIsSavedForItsDifficultyAndLoadedAtTheTitle()
        {
            string saved;
            // A run with trial set to false saves high levels, unlike the trial checked further
            // down.
            using (GameRun run = new GameRun(trial: false))
            {
                run.ToMainMenu();
                run.Tap(Buttons.A);
                // One step down from the first difficulty choice gives DifficultyLevel 3, which
                // later lands on the third line of save0002.sav and in HighLevelHard.
                run.Tap(Buttons.DPadDown);
                Assert.Equal(3, run.GameObject.DifficultyLevel);
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Normal, run.State);

                // Starting at 20 means clearing once reaches 21, and the level reached is what
                // gets saved.
                run.CurrentLevel.LevelNumber = 20;
                ClearLevel(run);
                Assert.Equal(21, run.CurrentLevel.LevelNumber);
                saved = File.ReadAllText(SaveFile(run, "save0002.sav"));
                // The lines are easy, medium and hard, each ending in a newline, and the two
                // difficulties that were not played keep 1.
                Assert.Equal("1\n1\n21\n", saved);
            }

            // A second run checks loading, with the text written before ToMainMenu because the
            // title is where the high levels are read.
            using (GameRun run = new GameRun(trial: false))
            {
                WriteSave(run, "save0002.sav", saved);
                run.ToMainMenu();
                Assert.Equal(1, run.GameObject.HighLevelEasy);
                Assert.Equal(1, run.GameObject.HighLevelMedium);
                Assert.Equal(21, run.GameObject.HighLevelHard);
            }
        }

        [Fact]
        public void StartPausesAndThePauseMenuOpensOptionsAndHelpAndQuitsAfterConfirmation()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.StartNormalGame();
                // Start is tapped only once the count-down is over and the level is in its Normal
                // status.
                UntilPlaying(run);
                run.Tap(Buttons.Start);
                Assert.Equal(GameStates.Paused, run.State);
                // The pause menu opens on its first entry, and A there resumes play.
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Normal, run.State);
                run.Tap(Buttons.Start);

                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.OptionsInGame, run.State);
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.Paused, run.State);

                // After B returns from Options, one more step down reaches Help, so the pause menu
                // keeps its selection.
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.HelpInGame, run.State);
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.Paused, run.State);

                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.True(run.Get<bool>("showPauseConfirm"));
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.Paused, run.State);
                Assert.False(run.Get<bool>("showPauseConfirm"));

                // The selection is still on Quit, so the first A opens the confirmation again and
                // the second confirms it.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }

        [Fact]
        public void TheTrialPlaysTheTrialLevelsAndThanksThePlayerAfterLevelTen()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.StartNormalGame();
                // Clearing level 9 leads to level 10, whose first enemy is the CannonBoss.
                // Clearing that one ends the trial.
                run.CurrentLevel.LevelNumber = 9;
                ClearLevel(run);
                Assert.Equal(GameStates.Normal, run.State);
                Assert.Equal(Enemy.enemyType.CannonBoss, run.CurrentLevel.Enemies[0].EnemyType);

                ClearLevel(run);
                Assert.Equal(GameStates.ThanksForPlaying, run.State);
                // A is tapped only after thanksTimer has passed 1, with at most 600 frames of
                // waiting.
                for (int i = 0; i < 600 && run.Get<float>("thanksTimer") <= 1; i++)
                    run.Frames(1);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Intro, run.State);
                Assert.False(run.Get<bool>("storageDeviceSelected"));
            }
        }

        // --- rules, branches and error paths ------------------------------------------

        [Fact]
        public void AScoreBelowTheTenthIsLeftOutAndABetterOneIsSortedInDroppingTheLowest()
        {
            using (GameRun run = new GameRun())
            {
                // Ten entries from 10000 down to 1000. A score equal to the tenth one, 1000, does
                // not get in.
                string table = "10000,A\n9000,B\n8000,C\n7000,D\n6000,E\n5000,F\n4000,G\n3000,H\n2000,I\n1000,J\n";
                WriteSave(run, "save0001.sav", table);
                run.ToMainMenu();
                run.StartNormalGame();
                LoseAllLives(run, 1000);
                Assert.False(run.Get<bool>("newHighScore"));
                // When the score is left out, the file is not rewritten, and it stays byte for
                // byte as written.
                Assert.Equal(table, File.ReadAllText(SaveFile(run, "save0001.sav")));

                // The first entry of the game-over menu starts a new game right away.
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Normal, run.State);
                // 5500 goes between 6000,E and 5000,F, and 1000,J falls off the end, so the file
                // keeps ten lines.
                LoseAllLives(run, 5500);
                Assert.True(run.Get<bool>("newHighScore"));
                Assert.Equal(new[] { "10000,A", "9000,B", "8000,C", "7000,D", "6000,E", "5500,Guest", "5000,F", "4000,G", "3000,H", "2000,I" },
                    File.ReadAllLines(SaveFile(run, "save0001.sav")));
            }
        }

        [Fact]
        public void ACorruptScoreFileGivesErrorsOnSavingAndOnTheHighScoresScreen()
        {
            using (GameRun run = new GameRun())
            {
                // A line with no comma cannot be read as a score and a name. Saving then sets
                // errorSaving instead of newHighScore, and the High Scores screen sets
                // errorLoading.
                WriteSave(run, "save0001.sav", "5000 Guest\n");
                run.ToMainMenu();
                run.StartNormalGame();
                LoseAllLives(run, 100);
                Assert.True(run.Get<bool>("errorSaving"));
                Assert.False(run.Get<bool>("newHighScore"));

                QuitGameOver(run);
                ShowHighScores(run);
                Assert.True(run.Get<bool>("errorLoading"));
            }
        }

        [Fact]
        public void WithoutAStorageDeviceNoScoreIsSavedAndTheTableShowsTheDefaults()
        {
            using (GameRun run = new GameRun())
            {
                WriteSave(run, "save0001.sav", "5000,Ann\n");
                run.ToMainMenu();
                run.StartNormalGame();
                UntilPlaying(run);
                // Moving the SavedGames folder away takes the storage device away. The next frame
                // then pauses the game.
                string device = Path.Combine(run.SaveFolder, "Nasty", "SavedGames");
                Directory.Move(device, device + ".out");
                run.Frames(1);
                Assert.Equal(GameStates.Paused, run.State);
                // B on that prompt leaves storageDevice null. The folder is moved back only
                // afterwards, so the run stays without a device.
                run.Tap(Buttons.B);
                Assert.Null(run.Get<object>("storageDevice"));
                Directory.Move(device + ".out", device);
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.Normal, run.State);

                LoseAllLives(run, 12345);
                // With no device, nothing is written and no save error is raised, so the file
                // keeps its earlier 5000,Ann.
                Assert.False(run.Get<bool>("newHighScore"));
                Assert.False(run.Get<bool>("errorSaving"));
                Assert.Equal("5000,Ann", File.ReadAllText(SaveFile(run, "save0001.sav")).Trim());

                QuitGameOver(run);
                ShowHighScores(run);
                Assert.False(run.Get<bool>("errorLoading"));
                // The table falls back to its default 0,Guest entries instead of loading the file,
                // and it raises no error.
                Assert.Equal("0", run.Get<string[,]>("highScores")[0, 0]);
                Assert.Equal("Guest", run.Get<string[,]>("highScores")[0, 1]);
            }
        }

        [Fact]
        public void TheTrialNeitherSavesHighLevelsNorOffersAStartingLevel()
        {
            using (GameRun run = new GameRun())
            {
                WriteSave(run, "save0002.sav", "10\n10\n10\n");
                run.ToMainMenu();
                // High levels are loaded in the trial too. Still, the second A goes straight to
                // Join, with no StartingLevel step in between.
                Assert.Equal(10, run.GameObject.HighLevelMedium);
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Join, run.State);
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);

                run.CurrentLevel.LevelNumber = 10;
                ClearLevel(run);
                Assert.Equal(GameStates.ThanksForPlaying, run.State);
                // Clearing level 10 in the trial goes to ThanksForPlaying and leaves the saved
                // high levels as they were.
                Assert.Equal("10\n10\n10\n", File.ReadAllText(SaveFile(run, "save0002.sav")));
            }
        }

        [Fact]
        public void TheUnlockScreenLeavesTheGameUnpaidWhenNobodyIsSignedIn()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                // One step up from the starting selection of the main menu reaches the unlock
                // entry.
                run.Tap(Buttons.DPadUp);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.UnlockGame, run.State);

                // With nobody signed in, A keeps the game on UnlockGame, and LiveRequired stays at
                // or below zero.
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.UnlockGame, run.State);
                Assert.True(run.Get<float>("LiveRequired") <= 0);

                run.Tap(Buttons.B);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }

        [Fact]
        public void TheBoughtGameOffersTheSavedStartingLevelAndGoesOnPastLevelTen()
        {
            using (GameRun run = new GameRun(trial: false))
            {
                // The medium line holds 12, and the second A then opens StartingLevel instead of
                // Join.
                WriteSave(run, "save0002.sav", "1\n12\n1\n");
                run.ToMainMenu();
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.StartingLevel, run.State);
                run.Tap(Buttons.DPadUp);
                // One step up from the first offered choice gives level 10 here, and that level
                // has 7 enemies.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Normal, run.State);
                Assert.Equal(10, run.CurrentLevel.LevelNumber);
                Assert.Equal(7, run.CurrentLevel.Enemies.Count);

                ClearLevel(run);
                Assert.Equal(GameStates.Normal, run.State);
                Assert.Equal("Level 11", run.CurrentLevel.LevelName);
                // Reaching level 11 leaves the file as it was, because 11 is under the saved 12.
                Assert.Equal("1\n12\n1\n", File.ReadAllText(SaveFile(run, "save0002.sav")));
            }
        }

        [Fact]
        public void AfterLevelHundredTheEndingStoryAndCreditsLeadToThanksForPlaying()
        {
            using (GameRun run = new GameRun(trial: false))
            {
                run.ToMainMenu();
                run.StartNormalGame();
                // Clearing level 99 leads to level 100, whose first enemy is DrSlug.
                run.CurrentLevel.LevelNumber = 99;
                ClearLevel(run);
                Assert.Equal(Enemy.enemyType.DrSlug, run.CurrentLevel.Enemies[0].EnemyType);

                UntilPlaying(run);
                for (int i = 0; i < 600 && run.State != GameStates.EndStory; i++)
                {
                    // Every enemy is set to Destroyed on each frame until EndStory appears, for at
                    // most 600 frames.
                    foreach (Enemy enemy in run.CurrentLevel.Enemies)
                        enemy.CurrentState = Enemy.enemyState.Destroyed;
                    run.Frames(1);
                }
                Assert.Equal(GameStates.EndStory, run.State);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Credits, run.State);
                Assert.True(run.GameObject.EndingCredits);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.ThanksForPlaying, run.State);
            }
        }

        [Fact]
        public void BuyingTheGameDuringPlayShowsGotNastyAndRestartsAtTheIntro()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.StartNormalGame();
                // Turning trial mode off during play makes the next frame show GotNasty.
                Guide.IsTrialMode = false;
                run.Frames(1);
                Assert.Equal(GameStates.GotNasty, run.State);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Intro, run.State);
            }
        }

        // --- helpers ------------------------------------------------------------------

        static string SaveFile(GameRun run, string name)
        {
            // Score and high-level files are read and written in NastyHighScores under
            // run.SavedGames.
            return Path.Combine(run.SavedGames, "NastyHighScores", name);
        }

        static void WriteSave(GameRun run, string name, string text)
        {
            // The folder may not exist yet when a test writes a file before the title has run.
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile(run, name)));
            File.WriteAllText(SaveFile(run, name), text);
        }

        /// <summary>
        /// Plays until the level's count-down is over.
        /// </summary>
        static void UntilPlaying(GameRun run)
        {
            // At most 400 frames are run, and the assertion after the loop fails the test if the
            // count-down never ends.
            for (int i = 0; i < 400 && run.CurrentLevel.LevelStatus != Level.LevelStatusEnum.Normal; i++)
                run.Frames(1);
            Assert.Equal(Level.LevelStatusEnum.Normal, run.CurrentLevel.LevelStatus);
        }

        /// <summary>
        /// Ends the level as reaching the exit door does, and plays until the game has moved on from it.
        /// </summary>
        static void ClearLevel(GameRun run)
        {
            int number = run.CurrentLevel.LevelNumber;
            // Setting Ending here has the same effect as reaching the exit door.
            run.CurrentLevel.LevelStatus = Level.LevelStatusEnum.Ending;
            for (int i = 0; i < 600 && run.CurrentLevel.LevelNumber == number; i++)
                run.Frames(1);
            // The loop stops once the level number changes, for at most 600 frames. One more frame
            // then runs so that the new level has been updated once.
            Assert.NotEqual(number, run.CurrentLevel.LevelNumber);
            run.Frames(1);
        }

        /// <summary>
        /// Player one gets the score, then an enemy is put onto him until the game is over.
        /// </summary>
        static void LoseAllLives(GameRun run, int score)
        {
            // The score is set before the game ends, so game over saves this value.
            run.Players[0].Score = score;
            UntilPlaying(run);
            for (int i = 0; i < 1500 && run.State != GameStates.GameOver; i++)
            {
                // The level needs at least one enemy. Its first enemy is set Active and moved onto
                // player one on each frame, so every life is lost, for at most 1500 frames.
                Enemy enemy = run.CurrentLevel.Enemies[0];
                enemy.CurrentState = Enemy.enemyState.Active;
                enemy.CurrentPosition = run.Players[0].CurrentPosition;
                run.Frames(1);
            }
            Assert.Equal(GameStates.GameOver, run.State);
        }

        /// <summary>
        /// From the game-over menu: Quit, and confirm.
        /// </summary>
        static void QuitGameOver(GameRun run)
        {
            // One step up from the game-over menu's selection picks Quit. The first A asks for
            // confirmation and the second confirms.
            run.Tap(Buttons.DPadUp);
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            Assert.Equal(GameStates.MainMenu, run.State);
        }

        /// <summary>
        /// From the main menu: High Scores, drawn once.
        /// </summary>
        static void ShowHighScores(GameRun run)
        {
            // Two steps down from the main menu's starting selection reach High Scores.
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            Assert.Equal(GameStates.HighScores, run.State);
        }
    }
}
