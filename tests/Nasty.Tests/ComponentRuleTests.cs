/*
 * Checks game rules by calling the game's classes directly, with a GameRun used only for its
 * content manager, sound bank, players and graphics. It covers level-text parsing, difficulty
 * changes to enemies, extra lives from score, enemy shooting and boss targeting, and level bonus
 * points. Load builds a Level as the game does, after running one frame if the sprite batch is not
 * yet made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Nasty.Tests
{
    public class ComponentRuleTests
    {
        /// <summary>
        /// Sections end in *END* and are read in order: player start, doors, enemies (type, x, y,
        /// direction x, direction y), items (type, x, y), background, and map rows. The leading "-"
        /// line is skipped. The blank line among the enemies adds no enemy, since four are
        /// expected.
        /// </summary>
        const string LevelText =
@"- a comment line
160,560
*END*
150,544
*END*
1060,544
*END*
2,300,200,1,1
14,500,200,-1,1

4,700,592,-1,0
12,900,592,1,0
*END*
3,400,592
11,600,300
*END*
*END*
Background01
*END*
1111
1001
*END*
*END*
";

        [Fact]
        public void LoadLevelBuildsEachSectionOfALevelText()
        {
            using (GameRun run = new GameRun())
            {
                Level level = Load(run, LevelText, 2);

                Assert.Equal(new Vector2(160, 560), level.Player1StartPosition);
                // The first door line gives an open Enter door and the second a closed Exit door.
                // The player's end is the exit (1060, 544) plus (10, 15), which is (1070, 559).
                Assert.Equal(new[] { Door.doorType.Enter, Door.doorType.Exit }, level.doors.Select(d => d.CurrentType));
                Assert.Equal(new[] { Door.state.Open, Door.state.Closed }, level.doors.Select(d => d.CurrentState));
                Assert.Equal(new Vector2(1060, 544), level.doors[1].CurrentPosition);
                Assert.Equal(new Vector2(1070, 559), level.Player1EndPosition);

                // At difficulty 2 the four enemy lines keep their kinds, with 100, 150, 30 and 30
                // hit points.
                Assert.Equal(new[] { Enemy.enemyType.Ghost, Enemy.enemyType.GreenGhost, Enemy.enemyType.Slug, Enemy.enemyType.FireSlug },
                    level.Enemies.Select(e => e.EnemyType));
                Assert.Equal(new Vector2(500, 200), level.Enemies[1].CurrentPosition);
                Assert.Equal(new Vector2(-1, 1), level.Enemies[1].EnemyDirection);
                Assert.Equal(new[] { 100, 150, 30, 30 }, level.Enemies.Select(e => e.HitPoints));

                Assert.Equal(new[] { Item.itemTypeEnum.PowerMultiplier2x, Item.itemTypeEnum.Gem_Blue }, level.items.Select(i => i.ItemType));
                Assert.Equal(new Vector2(600, 300), level.items[1].CurrentPosition);
                // The background name gets the level_graphics\ folder put in front of it.
                Assert.Equal("level_graphics\\Background01", level.BackgroundFile);

                // The map is always 35 × 64; rows the text does not give stay '\0'.
                Assert.Equal(35, level.iMap.GetLength(0));
                Assert.Equal(64, level.iMap.GetLength(1));
                Assert.Equal("1111", new string(new[] { level.iMap[0, 0], level.iMap[0, 1], level.iMap[0, 2], level.iMap[0, 3] }));
                Assert.Equal("1001", new string(new[] { level.iMap[1, 0], level.iMap[1, 1], level.iMap[1, 2], level.iMap[1, 3] }));
                Assert.Equal('\0', level.iMap[2, 0]);
            }
        }

        [Fact]
        public void EasyAndHardSwapEnemyKindsAndTakeOrAddThirtyHitPoints()
        {
            using (GameRun run = new GameRun())
            {
                Level easy = Load(run, LevelText, 1);
                // Easy turns GreenGhost into Ghost and FireSlug into Slug, then takes 30 off: 100
                // − 30 = 70. A Slug's 30 − 30 leaves 1, not 0.
                Assert.Equal(new[] { Enemy.enemyType.Ghost, Enemy.enemyType.Ghost, Enemy.enemyType.Slug, Enemy.enemyType.Slug },
                    easy.Enemies.Select(e => e.EnemyType));
                Assert.Equal(new[] { 70, 70, 1, 1 }, easy.Enemies.Select(e => e.HitPoints));

                Level hard = Load(run, LevelText, 3);
                // Hard goes the other way and adds 30: 150 + 30 = 180 and 30 + 30 = 60.
                Assert.Equal(new[] { Enemy.enemyType.GreenGhost, Enemy.enemyType.GreenGhost, Enemy.enemyType.FireSlug, Enemy.enemyType.FireSlug },
                    hard.Enemies.Select(e => e.EnemyType));
                Assert.Equal(new[] { 180, 180, 60, 60 }, hard.Enemies.Select(e => e.HitPoints));
            }
        }

        [Fact]
        public void AnExtraLifeComesEachTimeTheScorePassesTheNextTenThousand()
        {
            using (GameRun run = new GameRun())
            {
                // One frame loads the content, so the sound bank field is set.
                run.Frames(1);
                SoundBank soundBank = run.Get<SoundBank>("soundBank");
                Player player = run.Players[0];
                player.ResetPlayer();

                // Exactly 10000 does not pass the mark, so the player keeps the 3 lives of
                // ResetPlayer.
                player.Score = 10000;
                player.CheckScore(soundBank);
                Assert.Equal(3, player.Lives);

                // Past 10000 one life is added, and a second check at the same score adds none.
                player.Score = 10001;
                player.CheckScore(soundBank);
                player.CheckScore(soundBank);
                Assert.Equal(4, player.Lives);

                // Passing 20000 adds the next one.
                player.Score = 20001;
                player.CheckScore(soundBank);
                Assert.Equal(5, player.Lives);
            }
        }

        [Fact]
        public void EnemiesFireOneShotAtATimeMoveShotsOnceAFrameAndTheDoomBoltBossTurnsToTheOtherPlayer()
        {
            using (GameRun run = new GameRun())
            {
                run.Frames(1);
                ContentManager content = run.Game.Content;
                SoundBank soundBank = run.Get<SoundBank>("soundBank");
                // One update lasts 1/60 s, which the shot-movement figure below depends on.
                GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));
                List<Block> noBlocks = new List<Block>();
                List<Player> players = new List<Player> { run.Players[0], run.Players[1] };
                players[0].CurrentStatus = Player.Status.Normal;
                players[0].playerIndex = PlayerIndex.One;
                players[0].CurrentPosition = new Vector2(500, 560);
                players[1].CurrentStatus = Player.Status.Normal;
                players[1].playerIndex = PlayerIndex.Two;
                players[1].CurrentPosition = new Vector2(300, 100);

                //A lobber lobs one shot at the player in range, not its whole pool
                Enemy lobber = new Enemy(Enemy.enemyType.SentinelLobber, content, Enemy.Direction.Right);
                lobber.CurrentPosition = new Vector2(300, 500);
                lobber.Update(frame, noBlocks, soundBank, players, content);
                Assert.Single(lobber.enemyShots, s => s.CurrentState == Enemy_Shot.shotState.Active);

                //A shot moves once an update
                Enemy sentinel = new Enemy(Enemy.enemyType.Sentinel, content, Enemy.Direction.Right);
                // A cool-down of 10 keeps the sentinel from firing, so only the hand-fired shot
                // moves.
                sentinel.CoolDown = 10f;
                Enemy_Shot shot = sentinel.enemyShots[0];
                shot.Fire(new Vector2(600, 300), new Vector2(60, 0), new Vector2(1, 0));
                sentinel.Update(frame, noBlocks, soundBank, players, content);
                // 600 + 60 × 1/60 = 601, so the shot moved once in one update, not twice.
                Assert.Equal(601f, shot.CurrentPosition.X, 3);

                //After its volley from the top the doom bolt boss picks the other living player
                Enemy boss = new Enemy(Enemy.enemyType.DoomBoltBoss, content, 0);
                boss.CurrentPosition = new Vector2(600, 100);
                boss.CurrentTarget = PlayerIndex.One;
                // A shot count of 6 puts the boss at the end of its volley, and the first update
                // still fires.
                boss.ShotCount = 6;
                boss.Update(frame, noBlocks, soundBank, players, content);
                Assert.Contains(boss.enemyShots, s => s.CurrentState == Enemy_Shot.shotState.Active);
                // Clearing the cool-down lets the next update choose a new target, which is player
                // two.
                boss.CoolDown = 0f;
                boss.Update(frame, noBlocks, soundBank, players, content);
                Assert.Equal(PlayerIndex.Two, boss.CurrentTarget);
            }
        }

        [Fact]
        public void EachAwardEarnedIsWorthFiveHundredPoints()
        {
            LevelBonuses bonuses = new LevelBonuses();
            bonuses.NoLivesLost = false;
            bonuses.Speed = true;
            bonuses.Accuracy = true;

            // Speed and Accuracy are earned and NoLivesLost is not: 2 × 500 = 1000.
            Assert.Equal(1000, bonuses.GetPoints());

            // After ResetBonuses one award is earned, worth 500.
            bonuses.ResetBonuses();
            Assert.Equal(500, bonuses.GetPoints());
        }

        /// <summary>
        /// Loads a level text as the game does, with the game's content and graphics after its first frame.
        /// </summary>
        internal static Level Load(GameRun run, string levelText, int difficulty)
        {
            // The sprite batch is created during the first frame, so one frame is run only if it
            // is still null.
            if (run.Get<SpriteBatch>("spriteBatch") == null)
                run.Frames(1);
            Level level = new Level();
            level.LoadLevel(levelText, run.Game.Content, run.Get<GraphicsDeviceManager>("graphics"), run.Get<SpriteBatch>("spriteBatch"), false, difficulty, null);
            return level;
        }
    }
}
