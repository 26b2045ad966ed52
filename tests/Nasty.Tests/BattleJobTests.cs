/*
 * Drives the real game through Battle Mode with virtual pads, by way of GameRun. Each test starts
 * at the intro, walks to the battle lobby, and chooses the battle type, arena and amount with pad
 * two. It then plays or forces the battle's end and checks the game state, the winner and each
 * player's kills, score and lives. The helpers chain in order: ToLobby ends in the lobby on its
 * first row, StartBattle starts from that row, and PlayerOneShootsPlayerTwo needs a battle that is
 * running.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Nasty.Tests
{
    public class BattleJobTests
    {
        [Fact]
        public void TwoPlayersJoinSetUpADeathmatchAndFightItToAWinner()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                // The second main-menu entry leads to the join screen for battles.
                run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.JoinBattle, run.State);

                // Pad one joins, then asks to go on alone; the game stays on the join screen and
                // counts down the two-or-more message instead.
                run.Tap(Buttons.A, PlayerIndex.One);
                run.Tap(Buttons.A, PlayerIndex.One);
                Assert.Equal(GameStates.JoinBattle, run.State);
                Assert.True(run.Get<float>("needTwoPlayerCounter") > 0, "one player alone gets the two-or-more message");
                // Pad two joins, and its second A takes both players on to the lobby.
                run.Tap(Buttons.A, PlayerIndex.Two);
                run.Tap(Buttons.A, PlayerIndex.Two);
                Assert.Equal(GameStates.BattleLobby, run.State);

                // Deathmatch; the trial keeps the first arena; kills needed 10 -> 5 -> 1
                StartBattle(run, 0, 1, -2);
                Assert.Equal("Square of War", run.CurrentLevel.LevelName);

                // With one kill needed, player one's first kill ends the battle, and Winner is 1
                // for player one.
                PlayerOneShootsPlayerTwo(run);
                Assert.Equal(GameStates.BattleOver, run.State);
                Assert.Equal(1, run.GameObject.CurrentBattle.Winner);
                Assert.Equal(1, run.GameObject.CurrentBattle.Player1Wins);
                Assert.Equal(0, run.GameObject.CurrentBattle.Player2Wins);

                // A on the battle-over screen goes back to the lobby and not straight into a new
                // battle.
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.BattleLobby, run.State);
            }
        }

        [Fact]
        public void TheBattlePauseResumesAndQuitsToTheLobby()
        {
            using (GameRun run = new GameRun())
            {
                ToLobby(run);
                StartBattle(run, 0, 0, 0);
                Level level = run.CurrentLevel;
                // Start is pressed only once the level's status has reached Normal; RunUntil fails
                // after 600 frames otherwise.
                run.RunUntil(() => level.LevelStatus == Level.LevelStatusEnum.Normal);

                // Pad two can pause and resume as well as pad one.
                run.Tap(Buttons.Start, PlayerIndex.Two);
                Assert.Equal(GameStates.BattlePaused, run.State);
                run.Tap(Buttons.Start, PlayerIndex.Two);
                Assert.Equal(GameStates.BattleMode, run.State);

                run.Tap(Buttons.Start);
                // Three Downs move to the fourth pause entry. The first A keeps the game paused,
                // and only the second A returns to the lobby.
                for (int i = 0; i < 3; i++)
                    run.Tap(Buttons.DPadDown);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.BattlePaused, run.State);
                run.Tap(Buttons.A);
                Assert.Equal(GameStates.BattleLobby, run.State);
            }
        }

        [Fact]
        public void TheLobbyOffersTenArenasAndOneFiveTenTwentyFiveOrFifty()
        {
            // Not a trial, so the arena row is not held to the first arena.
            using (GameRun run = new GameRun(trial: false))
            {
                ToLobby(run);
                Battle battle = run.GameObject.CurrentBattle;

                // Down to the arena row, then Left from the first arena lands on Battle-X; column
                // 1 of BattleLevels holds the arena names.
                run.Tap(Buttons.DPadDown, PlayerIndex.Two);
                run.Tap(Buttons.DPadLeft, PlayerIndex.Two);
                Assert.Equal("Battle-X", battle.BattleLevels[battle.LevelIndex, 1]);

                run.Tap(Buttons.DPadDown, PlayerIndex.Two);
                List<int> amounts = new List<int>();
                for (int i = 0; i < 5; i++)
                {
                    run.Tap(Buttons.DPadRight, PlayerIndex.Two);
                    amounts.Add(battle.LifeAmounts[battle.LifeAmountIndex]);
                }
                // Starting from the default 10, five Rights cycle through every amount and come
                // back: 25, 50, 1, 5, 10.
                Assert.Equal(new[] { 25, 50, 1, 5, 10 }, amounts);
            }
        }

        [Fact]
        public void ScoreAttackScoresFiveHundredAKillAndIsWonAtTheTargetTimesAThousand()
        {
            using (GameRun run = new GameRun(trial: false))
            {
                ToLobby(run);
                // Score Attack (Left wraps from Deathmatch), the second arena, score needed 1 x 1000
                StartBattle(run, -1, 1, -2);
                Assert.Equal("Block Maze", run.CurrentLevel.LevelName);
                List<Player> players = run.Players;

                // Half the target: the battle goes on, and player two drops from three lives to
                // two.
                PlayerOneShootsPlayerTwo(run);
                Assert.Equal(GameStates.BattleMode, run.State);
                Assert.Equal(1, players[0].Kills);
                Assert.Equal(500, players[0].Score);
                Assert.Equal(2, players[1].Lives);

                PlayerOneShootsPlayerTwo(run);
                Assert.Equal(GameStates.BattleOver, run.State);
                // The second kill makes 2 × 500 = 1000, which reaches the target of 1 × 1000.
                Assert.Equal(1000, players[0].Score);
                Assert.Equal(1, run.GameObject.CurrentBattle.Winner);
            }
        }

        [Fact]
        public void LastManStandingEndsWithTheLastPlayerAliveOrWithNobody()
        {
            using (GameRun run = new GameRun())
            {
                ToLobby(run);
                // Last Man Standing, one life each
                StartBattle(run, 1, 0, -2);
                Level level = run.CurrentLevel;
                List<Player> players = run.Players;
                run.RunUntil(() => level.LevelStatus == Level.LevelStatusEnum.Normal);

                // Both lose their last life at once: the battle is over with no winner
                players[0].CurrentStatus = Player.Status.Dead;
                players[1].CurrentStatus = Player.Status.Dead;
                run.Frames(1);
                Assert.Equal(GameStates.BattleOver, run.State);
                Assert.Equal(0, run.GameObject.CurrentBattle.Winner);
                Assert.Equal(0, run.GameObject.CurrentBattle.Player1Wins + run.GameObject.CurrentBattle.Player2Wins);

                // Pad one's A returns to the lobby, and pad two's A starts a battle again from
                // there.
                run.Tap(Buttons.A);
                run.Tap(Buttons.A, PlayerIndex.Two);
                Assert.Equal(GameStates.BattleMode, run.State);

                // No extra life for a score in battle, and none back for the victim
                players[0].Score = 10500;
                PlayerOneShootsPlayerTwo(run);
                Assert.Equal(1, players[1].Lives);
                Assert.Equal(GameStates.BattleMode, run.State);

                PlayerOneShootsPlayerTwo(run);
                // The battle ends some frames after the kill, so up to 100 frames are allowed.
                run.RunUntil(() => run.State == GameStates.BattleOver, 100);
                Assert.Equal(Player.Status.Dead, players[1].CurrentStatus);
                Assert.Equal(1, players[0].Lives);
                Assert.Equal(1, run.GameObject.CurrentBattle.Winner);
                Assert.Equal(1, run.GameObject.CurrentBattle.Player1Wins);
            }
        }

        /// <summary>
        /// From the main menu to Battle Mode, where pads one and two join and go on to the lobby.
        /// </summary>
        static void ToLobby(GameRun run)
        {
            run.ToMainMenu();
            run.Tap(Buttons.DPadDown);
            run.Tap(Buttons.A);
            // Pad one taps A once, to join; pad two's second A goes on to the lobby.
            run.Tap(Buttons.A, PlayerIndex.One);
            run.Tap(Buttons.A, PlayerIndex.Two);
            run.Tap(Buttons.A, PlayerIndex.Two);
            Assert.Equal(GameStates.BattleLobby, run.State);
        }

        /// <summary>
        /// From the lobby's first row, pad two presses Right (Left for a negative count) on the type,
        /// the arena and the amount, then A on Start Battle.
        /// </summary>
        static void StartBattle(GameRun run, params int[] presses)
        {
            foreach (int count in presses)
            {
                // The sign picks the direction and the size gives the number of taps. For example,
                // (-1, 1, -2) means Left, Down, Right, Down, Left, Left, Down, then A.
                for (int i = 0; i < Math.Abs(count); i++)
                    run.Tap(count > 0 ? Buttons.DPadRight : Buttons.DPadLeft, PlayerIndex.Two);
                run.Tap(Buttons.DPadDown, PlayerIndex.Two);
            }
            run.Tap(Buttons.A, PlayerIndex.Two);
            Assert.Equal(GameStates.BattleMode, run.State);
        }

        /// <summary>
        /// Once both can be hit, player two walks right, away from player one, who fires right until he hits him.
        /// </summary>
        static void PlayerOneShootsPlayerTwo(GameRun run)
        {
            List<Player> players = run.Players;
            // The kill count before the shot, so a new kill shows up as a rise.
            int kills = players[0].Kills;
            // Waits until both players can be hit, for example after a respawn.
            run.RunUntil(() => players[0].CurrentStatus == Player.Status.Normal && players[1].CurrentStatus == Player.Status.Normal);
            run.Hold(Buttons.DPadRight, 10, PlayerIndex.Two);
            run.Tap(Buttons.X);
            // A single tap of X fires; the kill must register within 120 frames.
            run.RunUntil(() => players[0].Kills > kills, 120);
        }
    }
}
