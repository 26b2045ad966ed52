/*
 * Checks start-up: the first frame is Load, then the Intro comes with 100 normal, 10 trial and 10
 * battle levels loaded. Start goes to the Title, and a second Start picks a storage device and
 * opens the MainMenu. That second Start also creates the Nasty/SavedGames folder under
 * run.SaveFolder, which the save tests depend on.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Nasty.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsThroughLoadingAndLevelListsToTheIntroTitleAndStorageDevice()
        {
            using (GameRun run = new GameRun())
            {
                run.Frames(1);
                Assert.Equal(GameStates.Load, run.State);

                run.RunUntil(GameStates.Intro, 5);
                Assert.Equal(100, run.GameObject.NormalLevels.Count);
                Assert.Equal(10, run.GameObject.TrialLevels.Count);
                Assert.Equal(10, run.GameObject.BattleLevels.Count);

                run.Tap(Buttons.Start);
                Assert.Equal(GameStates.Title, run.State);

                //Start on the title chooses the storage device and goes on to the main menu
                run.Tap(Buttons.Start);
                Assert.Equal(GameStates.MainMenu, run.State);
                Assert.NotNull(run.Get<Microsoft.Xna.Framework.Storage.StorageDevice>("storageDevice"));
                Assert.True(System.IO.Directory.Exists(System.IO.Path.Combine(run.SaveFolder, "Nasty", "SavedGames")));
            }
        }
    }
}
