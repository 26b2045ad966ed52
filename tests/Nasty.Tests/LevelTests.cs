/*
 * Loads every level named in the three master lists at each of the three difficulties. For each
 * load it checks that the map is fully filled, that there are two doors and a set player start,
 * that battle levels have no enemies and that boss levels have a boss. Each master line is split
 * on ';', and its first field is read as the level number while its second is passed to
 * Level.LoadLevel.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace Nasty.Tests
{
    public class LevelTests
    {
        [Fact]
        public void EveryListedLevelLoadsAtEachDifficulty()
        {
            using (GameRun run = new GameRun())
            {
                foreach (string master in new[] { "levelMaster.txt", "trialMaster.txt", "battleMaster.txt" })
                {
                    string[][] entries = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels", master))
                        .Select(line => line.Split(';')).ToArray();
                    Assert.NotEmpty(entries);

                    foreach (string[] entry in entries)
                    {
                        int number = Convert.ToInt32(entry[0]);
                        // Boss levels are 29, 49, 69, 89, 99 and 100 in the main list and level 10
                        // in the trial list; battle levels are checked for having no enemies
                        // instead.
                        bool boss = master == "levelMaster.txt" ? new[] { 29, 49, 69, 89, 99, 100 }.Contains(number) : master == "trialMaster.txt" && number == 10;
                        for (int difficulty = 1; difficulty <= 3; difficulty++)
                        {
                            string what = master + " " + entry[1] + " at difficulty " + difficulty;
                            Level level = ComponentRuleTests.Load(run, Level.LoadLevel(entry[1]), difficulty);
                            // Only the map, doors, start and enemies are checked, so the tile
                            // texture is disposed as soon as the level is loaded.
                            level.TileTexture.Dispose();

                            Assert.True(level.iMap.Cast<char>().All(c => c != '\0'), what + ": a full 35 x 64 map");
                            Assert.Equal(2, level.doors.Count);
                            Assert.NotEqual(Vector2.Zero, level.Player1StartPosition);
                            if (master == "battleMaster.txt")
                                Assert.True(level.Enemies.Count == 0, what + ": no enemies");
                            else if (boss)
                                Assert.True(level.Enemies.Any(e => e.IsBoss() || e.EnemyType == Enemy.enemyType.DrSlug), what + ": a boss");
                        }
                    }
                }
            }
        }
    }
}
