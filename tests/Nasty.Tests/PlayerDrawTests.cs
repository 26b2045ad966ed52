using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Nasty.Tests
{
    /// <summary>
    /// Player.Draw: the frame drawn for the player's state, which the pixel collisions then read.
    /// </summary>
    public class PlayerDrawTests
    {
        [Fact]
        public void TheFrameDrawnFollowsTheMovementAndTheCollisionReadsIt()
        {
            using (GameRun run = new GameRun())
            {
                Player player = Play.StartLevel(run);
                Assert.EndsWith("GuyStandingRight", player.LastPlayerTexture.Name);
                Assert.EndsWith("GuyDuckingRight", Play.WhileHeld(run, Buttons.DPadDown, () => player.LastPlayerTexture.Name));

                //Walking left runs through the six walking frames in 0.9 s
                HashSet<string> walking = new HashSet<string>();
                VirtualGamePads.Press(PlayerIndex.One, Buttons.DPadLeft);
                // 54 updates at 60 per second make the 0.9 s, so all six walking frames must show
                // up within that time.
                for (int frame = 0; frame < 54; frame++)
                {
                    run.Frames(1);
                    walking.Add(player.LastPlayerTexture.Name);
                }
                // Releasing here keeps the player from walking on into the enemy steps below.
                VirtualGamePads.Release(PlayerIndex.One, Buttons.DPadLeft);
                Assert.Equal(6, walking.Count);
                Assert.All(walking, name => Assert.Matches("GuyWalkingLeft[1-6]$", name));

                //An enemy's pixels on the frame drawn kill the player, who is then drawn hit
                Play.TouchEnemy(run, player);
                // The collision is read from the frame drawn, so the hit frame can only be seen
                // one update after the death.
                run.Frames(2);
                Assert.Equal(Player.Status.Dying, player.CurrentStatus);
                // The hit frame faces left because left was the last direction walked.
                Assert.EndsWith("GuyHitLeft1", player.LastPlayerTexture.Name);
            }
        }
    }
}
