/*
 * Plays the normal game through GameRun by pad taps and held buttons. It checks difficulty, the
 * starting level, joining, movement and shooting, item effects, the doom timer, level ends, deaths
 * and the game-over menu. Most tests start with Play.StartLevel, which reaches a running level
 * with a chosen number, skips the intro and freezes the enemies with a long freezeTimer so that
 * they stay where they began. Private fields of Level and of the game are read and set by name,
 * through run.Get and run.Set or Play.Field and Play.SetField, to jump timers to the moment being
 * tested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Nasty.Tests
{
    /// <summary>
    /// The normal game: setting it up, playing a level, lives and game over.
    /// </summary>
    public class PlayJobTests
    {
        [Fact]
        public void DifficultySetsTheContinuesAndTheStartingLives()
        {
            //Medium is the default: Up from it is Easy, Down is Hard
            foreach ((Buttons move, int continues, int lives) in new[] { (Buttons.DPadUp, 15, 5), (Buttons.DPadDown, 3, 3), ((Buttons)0, 5, 3) })
            {
                using (GameRun run = new GameRun())
                {
                    run.ToMainMenu();
                    run.Tap(Buttons.A);
                    run.Tap(move);
                    run.Tap(Buttons.A);
                    Assert.Equal(GameStates.Join, run.State);
                    // The first A joins pad one on the join screen and the second starts play.
                    run.Tap(Buttons.A);
                    run.Tap(Buttons.A);

                    Assert.Equal(GameStates.Normal, run.State);
                    Assert.Equal(continues, run.GameObject.Continues);
                    Assert.Equal(lives, run.Players[0].Lives);
                }
            }
        }

        [Fact]
        public void TheFullGameOffersStartingLevelsByTensUpToTheSavedHighLevel()
        {
            foreach (bool trial in new[] { true, false })
            {
                using (GameRun run = new GameRun(trial))
                {
                    //Saved high levels: easy 1, medium 25, hard 1
                    string saves = Path.Combine(run.SaveFolder, "Nasty", "SavedGames", "NastyHighScores");
                    Directory.CreateDirectory(saves);
                    // The save holds one high level per line, in the order easy, medium, hard.
                    File.WriteAllText(Path.Combine(saves, "save0002.sav"), "1\n25\n1\n");
                    run.ToMainMenu();
                    run.Tap(Buttons.A);
                    // The trial goes from the difficulty straight to the join screen, whatever
                    // high level is saved.
                    if (trial)
                    {
                        run.Tap(Buttons.A);
                        Assert.Equal(GameStates.Join, run.State);
                        continue;
                    }

                    //Easy, below level 10: nothing to choose, and B with nobody joined goes back to the difficulty
                    run.Tap(Buttons.DPadUp);
                    run.Tap(Buttons.A);
                    Assert.Equal(GameStates.Join, run.State);
                    run.Tap(Buttons.B);
                    Assert.Equal(GameStates.DifficultyLevel, run.State);

                    // Down from Easy selects Medium, whose saved 25 opens the starting level
                    // screen.
                    run.Tap(Buttons.DPadDown);
                    run.Tap(Buttons.A);
                    Assert.Equal(GameStates.StartingLevel, run.State);
                    // The screen changes the number of the current Level object itself, so the
                    // reference taken here sees each step.
                    Level level = run.CurrentLevel;
                    // The choices are 1, 10 and 20, tens up to the saved 25: a further Up from 20
                    // stays at 20 because 30 is past 25, and two Downs go 20, 10, 1.
                    run.Tap(Buttons.DPadUp);
                    Assert.Equal(10, level.LevelNumber);
                    run.Tap(Buttons.DPadUp);
                    run.Tap(Buttons.DPadUp);
                    Assert.Equal(20, level.LevelNumber);
                    run.Tap(Buttons.DPadDown);
                    run.Tap(Buttons.DPadDown);
                    Assert.Equal(1, level.LevelNumber);

                    //From the join screen B goes back to the starting level
                    run.Tap(Buttons.DPadUp);
                    run.Tap(Buttons.DPadUp);
                    run.Tap(Buttons.A);
                    Assert.Equal(GameStates.Join, run.State);
                    run.Tap(Buttons.B);
                    Assert.Equal(GameStates.StartingLevel, run.State);
                    // A leaves the starting level for the join screen, the next A joins pad one
                    // and the third starts level 20.
                    run.Tap(Buttons.A);
                    run.Tap(Buttons.A);
                    run.Tap(Buttons.A);
                    Assert.Equal(GameStates.Normal, run.State);
                    Assert.Equal("Level 20", level.LevelName);
                }
            }
        }

        [Fact]
        public void PadsJoinTheirPlayersAndBLeavesOrGoesBack()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Join, run.State);

                // Each pad's A puts its number into a player slot, pad one's in player one's and
                // pad two's in player two's; B from that pad takes it out again, and B with nobody
                // joined goes back to the difficulty.
                run.Tap(Buttons.A, PlayerIndex.One);
                run.Tap(Buttons.A, PlayerIndex.Two);
                Assert.Equal(1, run.Get<int?>("player1Controller"));
                Assert.Equal(2, run.Get<int?>("player2Controller"));
                run.Tap(Buttons.B, PlayerIndex.Two);
                run.Tap(Buttons.B, PlayerIndex.One);
                Assert.Null(run.Get<int?>("player1Controller"));
                Assert.Null(run.Get<int?>("player2Controller"));
                Assert.Equal(GameStates.Join, run.State);
                run.Tap(Buttons.B, PlayerIndex.One);
                Assert.Equal(GameStates.DifficultyLevel, run.State);

                // A on the difficulty returns to the join screen; pad two's second A, once it has
                // joined, starts play, so pad one is not the only pad that can start.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A, PlayerIndex.One);
                run.Tap(Buttons.A, PlayerIndex.Two);
                run.Tap(Buttons.A, PlayerIndex.Two);
                Assert.Equal(GameStates.Normal, run.State);
                Player[] players = run.Players.ToArray();
                Assert.Equal(PlayerIndex.One, players[0].playerIndex);
                Assert.Equal(PlayerIndex.Two, players[1].playerIndex);
                Assert.Equal(Player.Status.Normal, players[1].CurrentStatus);
                // The second player starts normal, with Medium's three lives.
                Assert.Equal(3, players[1].Lives);
            }
        }

        [Fact]
        public void ThePadMovesJumpsDucksAimsAndShootsEnemiesForPoints()
        {
            using (GameRun run = new GameRun())
            {
                Player player = Play.StartLevel(run);
                Vector2 start = player.CurrentPosition;

                // Ten frames of Right move the player more than 20 pixels; A lifts him (Y falls,
                // as screen Y grows downward), and sixty frames bring him back to the starting Y.
                run.Hold(Buttons.DPadRight, 10);
                Assert.True(player.CurrentPosition.X > start.X + 20);
                run.Tap(Buttons.A);
                Assert.True(player.CurrentPosition.Y < start.Y);
                run.Frames(60);
                Assert.Equal(start.Y, player.CurrentPosition.Y);
                // Holding Down while facing right ducks to the right.
                Assert.Equal(Player.MovementStateEnum.DuckingRight, Play.WhileHeld(run, Buttons.DPadDown, () => player.MovementState));

                //Aiming up fires up
                PlayerShot shot = Play.WhileHeld(run, Buttons.DPadUp, () =>
                {
                    run.Tap(Buttons.X);
                    // The shot read is the first active one in the list, taken while Up is still
                    // held.
                    return player.PlayerShots.Find(s => s.CurrentState == PlayerShot.shotState.Active);
                });
                Assert.Equal(new Vector2(0, -1), shot.ShotDirection);

                //The bug on the floor ahead: the first shot hurts it, the second kills it for its points
                Enemy bug = run.CurrentLevel.Enemies.Find(e => e.EnemyType == Enemy.enemyType.Bug);
                // With hit points set to one shot's power plus 10, the first shot leaves exactly
                // 10 and scores nothing; the second destroys the bug and adds its Points to the
                // score, and forty frames give each shot time to reach it.
                bug.HitPoints = player.CurrentShotPower + 10;
                run.Tap(Buttons.X);
                run.Frames(40);
                Assert.Equal(10, bug.HitPoints);
                Assert.Equal(0, player.Score);
                run.Tap(Buttons.X);
                run.Frames(40);
                Assert.Equal(Enemy.enemyState.Destroyed, bug.CurrentState);
                Assert.Equal(bug.Points, player.Score);

                //A power shot that has hit waits out its cooldown at one frame's time a frame, with two enemies still about
                PlayerShot powerShot = player.PlayerShots[0];
                // The cooldown drops by one frame's time: 0.5 - 1/60 ≈ 0.4833, compared to three
                // decimals.
                powerShot.PowerShot = true;
                powerShot.Cooldown = 0.5f;
                run.Frames(1);
                Assert.Equal(0.5f - 1f / 60, powerShot.Cooldown, 3);
            }
        }

        [Fact]
        public void EachItemTakesItsEffectWhenThePlayerTouchesIt()
        {
            using (GameRun run = new GameRun())
            {
                Player p = Play.StartLevel(run);
                Level level = run.CurrentLevel;
                (Item.itemTypeEnum, int, Func<bool>)[] items =
                {
                    (Item.itemTypeEnum.Orange, 100, () => true),
                    (Item.itemTypeEnum.Gem_Red, 500, () => true),
                    (Item.itemTypeEnum.Gem_BlueSmall, 50, () => true),
                    (Item.itemTypeEnum.PowerMultiplier2x, 0, () => p.CurrentShotPower == 2 * p.DefaultShotPower),
                    (Item.itemTypeEnum.PowerMultiplier3x, 0, () => p.CurrentShotPower == 3 * p.DefaultShotPower),
                    (Item.itemTypeEnum.FiveShot, 0, () => p.CurrentMaxShots == 9),
                    (Item.itemTypeEnum.Jump, 0, () => p.CurrentJumpTimer == Player.SuperJumpTimer),
                    (Item.itemTypeEnum.StopWatch, 0, () => run.Get<float>("freezeTimer") == 5f),
                    (Item.itemTypeEnum.Speed, 0, () => p.PlayerSpeedMax == 300),
                    (Item.itemTypeEnum.ShotSpeed, 0, () => p.CurrentShotSpeed == 1000),
                    (Item.itemTypeEnum.PowerShot, 0, () => p.PowerShot),
                    (Item.itemTypeEnum.GrenadeShot, 0, () => p.CurrentShotType == PlayerShot.ShotType.Grenade),
                    (Item.itemTypeEnum.TriShot, 0, () => p.CurrentShotType == PlayerShot.ShotType.TriShot),
                    (Item.itemTypeEnum.WaveShot, 0, () => p.CurrentShotType == PlayerShot.ShotType.WaveShot),
                    (Item.itemTypeEnum.Invinsible, 0, () => p.CurrentStatus == Player.Status.Invinsible && p.InvinsibilityTimer == 7f),
                };

                // Effects build up over the loop, so each check looks only at what its own item
                // sets; after the 2x multiplier, the 3x leaves the shot power at 3 times the
                // default, not 6.
                foreach ((Item.itemTypeEnum type, int points, Func<bool> applied) in items)
                {
                    Item item = new Item();
                    item.ItemType = type;
                    // Content is loaded before the item joins the level, and the item is placed on
                    // the player, so the next frame picks it up, marks it Destroyed and applies
                    // it.
                    item.LoadContent(run.Game.Content);
                    item.CurrentPosition = p.CurrentPosition;
                    level.items.Add(item);
                    // The score before the frame, so only this item's points are compared.
                    int score = p.Score;
                    run.Frames(1);

                    Assert.Equal(Item.itemState.Destroyed, item.CurrentState);
                    Assert.Equal(score + points, p.Score);
                    Assert.True(applied(), type + " took no effect");
                }
            }
        }

        [Fact]
        public void TheDoomTimerHurriesCountsDownAndSendsADoomBoltAfterEachLivingPlayer()
        {
            using (GameRun run = new GameRun(trial: false))
            {
                Play.StartLevel(run);
                Level level = run.CurrentLevel;
                // firstHurryDisplay starts true; at 34.5 s it is cleared while the level number is
                // still shown, and at 40.5 s the level number is hidden.
                Assert.True(Play.Field<bool>(level, "firstHurryDisplay"));

                Play.SetField(level, "doomTimer", 34.5f);
                run.Frames(1);
                Assert.False(Play.Field<bool>(level, "firstHurryDisplay"));
                Assert.False(level.HideLevelNumber);

                Play.SetField(level, "doomTimer", 40.5f);
                run.Frames(1);
                Assert.True(level.HideLevelNumber);

                // Two frames of 1/60 s take the timer from 49.99 to about 50.02, enough to send
                // one DoomBolt at player one, the only living player, and to restart the timer
                // near zero.
                Play.SetField(level, "doomTimer", 49.99f);
                run.Frames(2);
                Enemy bolt = Assert.Single(level.Enemies.FindAll(e => e.EnemyType == Enemy.enemyType.DoomBolt));
                Assert.Equal(PlayerIndex.One, bolt.CurrentTarget);
                Assert.True(Play.Field<float>(level, "doomTimer") < 0.1f);
            }
        }

        [Fact]
        public void TheDoomTimerRunsOnlyOffBossLevelsAndInTrialOnlyOnLevelTen()
        {
            // Each case is trial, level, and whether a bolt comes: level 29 is a boss level in the
            // full game, and in the trial the doom timer runs on level 10 but not on level 1.
            foreach ((bool trial, int levelNumber, bool runs) in new[] { (false, 29, false), (true, 1, false), (true, 10, true) })
            {
                using (GameRun run = new GameRun(trial))
                {
                    Play.StartLevel(run, levelNumber);
                    Level level = run.CurrentLevel;
                    Play.SetField(level, "doomTimer", 49.99f);
                    run.Frames(2);
                    Assert.Equal(runs, level.Enemies.Exists(e => e.EnemyType == Enemy.enemyType.DoomBolt));
                }
            }
        }

        [Fact]
        public void WithTheEnemiesGoneTheDoorOpensAndLeadsThroughTheAwardsToTheNextLevel()
        {
            using (GameRun run = new GameRun(trial: false))
            {
                // Level 28 leads to boss level 29.
                Player player = Play.StartLevel(run, 28);
                Level level = run.CurrentLevel;
                Door exit = level.doors.Find(d => d.CurrentType == Door.doorType.Exit);
                // With every enemy marked Destroyed, the next frame finds the level cleared and
                // opens the exit door.
                level.Enemies.ForEach(e => e.CurrentState = Enemy.enemyState.Destroyed);
                run.Frames(1);
                Assert.Equal(Door.state.Open, exit.CurrentState);

                // Placing the player 10 pixels right of the exit's position puts him in the door;
                // two frames later the level is ending with the speed bonus, whose points make up
                // the whole score because nothing was scored before.
                player.CurrentPosition = new Vector2(exit.CurrentPosition.X + 10, player.CurrentPosition.Y);
                run.Frames(2);
                Assert.Equal(Level.LevelStatusEnum.Ending, level.LevelStatus);
                Assert.True(player.Bonuses.Speed);
                Assert.Equal(player.Bonuses.GetPoints(), player.Score);

                //The 3.25 s of awards cut short
                level.EndingTimer = 0.01f;
                // Three frames take the ending through to level 29's start, with its boss and the
                // boss music.
                run.Frames(3);
                Assert.Equal(29, level.LevelNumber);
                Assert.Equal(Level.LevelStatusEnum.Starting, level.LevelStatus);
                Assert.Contains(level.Enemies, e => e.IsBoss());
                Assert.True(run.Get<Music>("gameMusic").BossLevel);
            }
        }

        [Fact]
        public void ADeathCostsALifeTheLastEndsTheGameAndContinueResumesIt()
        {
            using (GameRun run = new GameRun())
            {
                Player player = Play.StartLevel(run);
                // Touching an active enemy starts Dying; 61 more frames bring a new life at the
                // starting position with one life fewer, 3 to 2 on Medium.
                Play.TouchEnemy(run, player);
                run.Frames(1);
                Assert.Equal(Player.Status.Dying, player.CurrentStatus);
                run.Frames(61);
                Assert.Equal(Player.Status.NewLife, player.CurrentStatus);
                Assert.Equal(2, player.Lives);
                Assert.Equal(player.StartingPosition, player.CurrentPosition);

                // With Medium's 5 continues, A on game over spends one of them and restores three
                // lives.
                Play.LoseLastLife(run, player);
                Assert.Equal(5, run.GameObject.Continues);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Normal, run.State);
                Assert.Equal(4, run.GameObject.Continues);
                Assert.Equal(3, player.Lives);
                Assert.Equal(Player.Status.Normal, player.CurrentStatus);

                //With no continues left any button goes back to the main menu
                run.GameObject.Continues = 0;
                // Begin skips the level's intro again and refreezes the enemies before the next
                // life is lost.
                Play.Begin(run);
                Play.LoseLastLife(run, player);
                run.Tap(Buttons.B);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }

        [Fact]
        public void GameOverChangesPlayersOrQuitsAfterAConfirmation()
        {
            using (GameRun run = new GameRun())
            {
                Player player = Play.StartLevel(run);
                Play.LoseLastLife(run, player);
                // The game-over menu's second entry sends the players back to the join screen and
                // spends a continue, 5 to 4.
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.Join, run.State);
                Assert.Equal(4, run.GameObject.Continues);

                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Play.Begin(run);
                Play.LoseLastLife(run, player);
                // The third entry asks for a confirmation before quitting: B hides the prompt and
                // stays on game over, then A opens it again and a second A confirms.
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.True(run.Get<bool>("showGameOverConfirm"));
                run.Tap(Buttons.B);
                Assert.False(run.Get<bool>("showGameOverConfirm"));
                Assert.Equal(GameStates.GameOver, run.State);

                run.Tap(Buttons.A);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.MainMenu, run.State);
            }
        }
    }

    /// <summary>
    /// Helpers for the play tests (here and in PlayerDrawTests).
    /// </summary>
    static class Play
    {
        /// <summary>
        /// From the start to a normal game at the default difficulty on the given level, player one joined with pad one,
        /// past the level's three second intro, and with the enemies frozen (as by a stopwatch) where they start.
        /// </summary>
        public static Player StartLevel(GameRun run, int levelNumber = 1)
        {
            // Two A taps go through the default Medium difficulty to the join screen; the level
            // number is set there, before two more taps join pad one and start play, and Begin
            // then skips the intro.
            run.ToMainMenu();
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            Assert.Equal(GameStates.Join, run.State);
            run.CurrentLevel.LevelNumber = levelNumber;
            run.Tap(Buttons.A);
            run.Tap(Buttons.A);
            Begin(run);
            return run.Players[0];
        }

        /// <summary>
        /// Ends the level's intro and freezes the enemies.
        /// </summary>
        public static void Begin(GameRun run)
        {
            Assert.Equal(GameStates.Normal, run.State);
            // A zero StartingTimer ends the intro on the next frame, and a freezeTimer of 1000 s
            // keeps the enemies still far longer than these tests run; the assert checks that the
            // level reached Normal.
            run.CurrentLevel.StartingTimer = 0f;
            run.Set("freezeTimer", 1000f);
            run.Frames(1);
            Assert.Equal(Level.LevelStatusEnum.Normal, run.CurrentLevel.LevelStatus);
        }

        /// <summary>
        /// Puts an active enemy onto the player.
        /// </summary>
        public static void TouchEnemy(GameRun run, Player player)
        {
            // This needs at least one active enemy: with none, Find returns null and the
            // assignment throws.
            run.CurrentLevel.Enemies.Find(e => e.CurrentState == Enemy.enemyState.Active).CurrentPosition = player.CurrentPosition;
        }

        /// <summary>
        /// Takes the player's lives away and lets an enemy kill him (after any new life's blinking),
        /// which ends a one player game.
        /// </summary>
        public static void LoseLastLife(GameRun run, Player player)
        {
            // With no lives left, the next death ends a one-player game, and RunUntil waits for
            // that GameOver state.
            player.Lives = 0;
            TouchEnemy(run, player);
            run.RunUntil(GameStates.GameOver, 200);
        }

        /// <summary>
        /// Holds buttons on pad one for two frames and reads something while they are still held.
        /// </summary>
        public static T WhileHeld<T>(GameRun run, Buttons buttons, Func<T> read)
        {
            // Two frames let the game read the held buttons before the value is taken; the release
            // and one more frame leave pad one idle for the next step.
            VirtualGamePads.Press(PlayerIndex.One, buttons);
            run.Frames(2);
            T value = read();
            VirtualGamePads.Release(PlayerIndex.One, buttons);
            run.Frames(1);
            return value;
        }

        public static T Field<T>(object target, string name)
        {
            // Looks up a private instance field declared on the target's runtime type; for a wrong
            // name or a field declared on a base class, GetField gives null and the call throws.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            // Uses the same lookup as Field; the value must be of the field's type, so timers are
            // given float literals such as 49.99f.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
