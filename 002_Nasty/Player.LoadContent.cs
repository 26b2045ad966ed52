/*
 * Loads every graphic and runtime object a Player needs before it can be updated or drawn, and it
 * must run after CurrentPlayerNumber, scale and CurrentShotSpeed hold their final values. It first
 * keeps the ContentManager and creates the particle effect that matches this player's number. It
 * then loads the sprite textures for all four characters, along with the standing textures used by
 * the HUD and a black texture. Those textures must be assigned before the frame rectangles and
 * characterFrames are derived from them. Last, it builds nine PlayerShot objects, each set to
 * Destroyed with a common speed, and appends them to PlayerShots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    public partial class Player
    {
        /// <summary>
        /// Called once per Player with the game's ContentManager. XNA's ContentManager caches each
        /// asset by name, so when several Player instances share one manager, they get the same
        /// Texture2D objects instead of fresh copies from disk. A missing asset name makes Load
        /// throw ContentLoadException. In that case the fields after the failing line stay
        /// unassigned and no shots are created. Each call appends nine shots to PlayerShots and
        /// does not clear the list first.
        /// </summary>
        public void LoadContent(ContentManager contentManager)
        {
            //store the content manager
            mContentManager = contentManager;

            // Only the particle setup depends on which player this is. Everything below runs the
            // same way for every player number. The switch has no default branch. A
            // CurrentPlayerNumber outside the four listed values creates no particles and raises
            // no error, and loading carries on.
            switch (CurrentPlayerNumber)
            {
                // Each case passes the matching Particle.ParticleType, so each player's particles
                // are created from that player's own type. For example, PlayerThree maps to
                // ParticleType.Player3. The content manager is passed through so ParticleEffects
                // can load its own assets from it.
                case Player.PlayerNumber.PlayerOne:
                    ParticleEffects.CreateParticles(contentManager, Particle.ParticleType.Player1);
                    break;
                case Player.PlayerNumber.PlayerTwo:
                    ParticleEffects.CreateParticles(contentManager, Particle.ParticleType.Player2);
                    break;
                case Player.PlayerNumber.PlayerThree:
                    ParticleEffects.CreateParticles(contentManager, Particle.ParticleType.Player3);
                    break;
                case Player.PlayerNumber.PlayerFour:
                    ParticleEffects.CreateParticles(contentManager, Particle.ParticleType.Player4);
                    break;
            }
            #region Guy Textures
            // Every Player instance loads the full texture sets for all four characters, whatever
            // its own number is. This lets the drawing code pick any set without loading more
            // content at run time. Each set holds a standing pair and six-frame walk cycles for
            // left, right and the four diagonals, plus shooting-up, ducking, jumping, falling and
            // three-frame hit poses.
            guyStandingLeft = contentManager.Load<Texture2D>(@"player\GuyStandingLeft");
            guyStandingRight = contentManager.Load<Texture2D>(@"player\GuyStandingRight");
            // The walk cycles are numbered 1 to 6 in both the field names and the asset names. Any
            // code that steps through them needs six distinct frames per direction, and adding a
            // seventh frame means adding a field, a load line and an asset together.
            walkingLeft1 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft1");
            walkingLeft2 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft2");
            walkingLeft3 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft3");
            walkingLeft4 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft4");
            walkingLeft5 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft5");
            walkingLeft6 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeft6");
            walkingRight1 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight1");
            walkingRight2 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight2");
            walkingRight3 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight3");
            walkingRight4 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight4");
            walkingRight5 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight5");
            walkingRight6 = contentManager.Load<Texture2D>(@"player\GuyWalkingRight6");
            // The diagonal walk cycles use the same six-frame numbering as the straight left and
            // right cycles. The down-right set comes first here, but load order has no effect
            // because each line assigns its own field independently.
            guyWalkingRightDown1 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown1");
            guyWalkingRightDown2 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown2");
            guyWalkingRightDown3 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown3");
            guyWalkingRightDown4 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown4");
            guyWalkingRightDown5 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown5");
            guyWalkingRightDown6 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightDown6");
            guyWalkingRightUp1 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp1");
            guyWalkingRightUp2 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp2");
            guyWalkingRightUp3 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp3");
            guyWalkingRightUp4 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp4");
            guyWalkingRightUp5 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp5");
            guyWalkingRightUp6 = contentManager.Load<Texture2D>(@"player\GuyWalkingRightUp6");
            guyWalkingLeftDown1 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown1");
            guyWalkingLeftDown2 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown2");
            guyWalkingLeftDown3 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown3");
            guyWalkingLeftDown4 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown4");
            guyWalkingLeftDown5 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown5");
            guyWalkingLeftDown6 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftDown6");
            guyWalkingLeftUp1 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp1");
            guyWalkingLeftUp2 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp2");
            guyWalkingLeftUp3 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp3");
            guyWalkingLeftUp4 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp4");
            guyWalkingLeftUp5 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp5");
            guyWalkingLeftUp6 = contentManager.Load<Texture2D>(@"player\GuyWalkingLeftUp6");
            // Single-frame poses come in left/right pairs. The shooting-up, ducking and jumping
            // textures each have one image per facing direction instead of a cycle.
            guyShootingUpLeft = contentManager.Load<Texture2D>(@"player\GuyShootingUpLeft");
            guyShootingUpRight = contentManager.Load<Texture2D>(@"player\GuyShootingUpRight");
            guyDuckingLeft = contentManager.Load<Texture2D>(@"player\GuyDuckingLeft");
            guyDuckingRight = contentManager.Load<Texture2D>(@"player\GuyDuckingRight");
            guyJumpingLeft = contentManager.Load<Texture2D>(@"player\GuyJumpingLeft");
            guyJumpingRight = contentManager.Load<Texture2D>(@"player\GuyJumpingRight");
            // The field names and asset names put the words in different orders here. The asset
            // JumpingUpRight goes into guyJumpingRightUp, and JumpingUpLeft goes into
            // guyJumpingLeftUp. The asset name is the one that has to exist in the content
            // project.
            guyJumpingDownRight = contentManager.Load<Texture2D>(@"player\GuyJumpingDownRight");
            guyJumpingDownLeft = contentManager.Load<Texture2D>(@"player\GuyJumpingDownLeft");
            guyJumpingRightUp = contentManager.Load<Texture2D>(@"player\GuyJumpingUpRight");
            guyJumpingLeftUp = contentManager.Load<Texture2D>(@"player\GuyJumpingUpLeft");
            guyShootingJumpingUpLeft = contentManager.Load<Texture2D>(@"player\GuyShootingJumpingUpLeft");
            guyShootingJumpingUpRight = contentManager.Load<Texture2D>(@"player\GuyShootingJumpingUpRight");
            // The two guyShootingJumpingDown fields are filled from the GuyFallingDown assets. A
            // search for an asset called GuyShootingJumpingDown will find nothing, and renaming
            // the content files means editing the strings here, not the field names.
            guyShootingJumpingDownLeft = contentManager.Load<Texture2D>(@"player\GuyFallingDownLeft");
            guyShootingJumpingDownRight = contentManager.Load<Texture2D>(@"player\GuyFallingDownRight");
            // The hit poses are three-frame sequences for each facing, numbered 1 to 3. This is
            // shorter than the six-frame walk cycles, so code that animates them needs its own
            // frame count.
            guyHitRight1 = contentManager.Load<Texture2D>(@"player\GuyHitRight1");
            guyHitRight2 = contentManager.Load<Texture2D>(@"player\GuyHitRight2");
            guyHitRight3 = contentManager.Load<Texture2D>(@"player\GuyHitRight3");
            guyHitLeft1 = contentManager.Load<Texture2D>(@"player\GuyHitLeft1");
            guyHitLeft2 = contentManager.Load<Texture2D>(@"player\GuyHitLeft2");
            guyHitLeft3 = contentManager.Load<Texture2D>(@"player\GuyHitLeft3");
            #endregion
            #region Bob Textures
            // The Bob set has the same members as the Guy set but loads them in a different order.
            // The order does not matter because no line depends on an earlier one. Bob's diagonal
            // walk cycles also use the BobWalking naming without the guy-style prefix on the field
            // names.
            bobStandingLeft = contentManager.Load<Texture2D>(@"player\BobStandingLeft");
            bobStandingRight = contentManager.Load<Texture2D>(@"player\BobStandingRight");
            bobWalkingLeft1 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft1");
            bobWalkingLeft2 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft2");
            bobWalkingLeft3 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft3");
            bobWalkingLeft4 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft4");
            bobWalkingLeft5 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft5");
            bobWalkingLeft6 = contentManager.Load<Texture2D>(@"player\BobWalkingLeft6");
            bobWalkingRight1 = contentManager.Load<Texture2D>(@"player\BobWalkingRight1");
            bobWalkingRight2 = contentManager.Load<Texture2D>(@"player\BobWalkingRight2");
            bobWalkingRight3 = contentManager.Load<Texture2D>(@"player\BobWalkingRight3");
            bobWalkingRight4 = contentManager.Load<Texture2D>(@"player\BobWalkingRight4");
            bobWalkingRight5 = contentManager.Load<Texture2D>(@"player\BobWalkingRight5");
            bobWalkingRight6 = contentManager.Load<Texture2D>(@"player\BobWalkingRight6");
            bobShootingUpLeft = contentManager.Load<Texture2D>(@"player\BobShootingUpLeft");
            bobShootingUpRight = contentManager.Load<Texture2D>(@"player\BobShootingUpRight");
            bobDuckingLeft = contentManager.Load<Texture2D>(@"player\BobDuckingLeft");
            bobDuckingRight = contentManager.Load<Texture2D>(@"player\BobDuckingRight");
            bobJumpingLeft = contentManager.Load<Texture2D>(@"player\BobJumpingLeft");
            bobJumpingRight = contentManager.Load<Texture2D>(@"player\BobJumpingRight");
            // As with the Guy set, the JumpingUp assets go into fields named JumpingRightUp and
            // JumpingLeftUp, with the words in the opposite order.
            bobJumpingRightUp = contentManager.Load<Texture2D>(@"player\BobJumpingUpRight");
            bobJumpingLeftUp = contentManager.Load<Texture2D>(@"player\BobJumpingUpLeft");
            // bobShootingJumpingDownLeft and bobShootingJumpingDownRight take the BobFallingDown
            // assets. The separate bobJumpingDown fields just below load the BobJumpingDown
            // assets, so these are two different pairs of images.
            bobShootingJumpingDownLeft = contentManager.Load<Texture2D>(@"player\BobFallingDownLeft");
            bobShootingJumpingDownRight = contentManager.Load<Texture2D>(@"player\BobFallingDownRight");
            bobJumpingDownLeft = contentManager.Load<Texture2D>(@"player\BobJumpingDownLeft");
            bobJumpingDownRight = contentManager.Load<Texture2D>(@"player\BobJumpingDownRight");
            bobShootingJumpingUpLeft = contentManager.Load<Texture2D>(@"player\BobShootingJumpingUpLeft");
            bobShootingJumpingUpRight = contentManager.Load<Texture2D>(@"player\BobShootingJumpingUpRight");
            // These are Bob's four diagonal six-frame walk cycles. They load in the order
            // left-down, right-down, right-up, left-up, and each frame number matches its asset
            // name.
            bobWalkingLeftDown1 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown1");
            bobWalkingLeftDown2 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown2");
            bobWalkingLeftDown3 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown3");
            bobWalkingLeftDown4 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown4");
            bobWalkingLeftDown5 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown5");
            bobWalkingLeftDown6 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftDown6");
            bobWalkingRightDown1 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown1");
            bobWalkingRightDown2 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown2");
            bobWalkingRightDown3 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown3");
            bobWalkingRightDown4 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown4");
            bobWalkingRightDown5 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown5");
            bobWalkingRightDown6 = contentManager.Load<Texture2D>(@"player\BobWalkingRightDown6");
            bobWalkingRightUp1 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp1");
            bobWalkingRightUp2 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp2");
            bobWalkingRightUp3 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp3");
            bobWalkingRightUp4 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp4");
            bobWalkingRightUp5 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp5");
            bobWalkingRightUp6 = contentManager.Load<Texture2D>(@"player\BobWalkingRightUp6");
            bobWalkingLeftUp1 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp1");
            bobWalkingLeftUp2 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp2");
            bobWalkingLeftUp3 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp3");
            bobWalkingLeftUp4 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp4");
            bobWalkingLeftUp5 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp5");
            bobWalkingLeftUp6 = contentManager.Load<Texture2D>(@"player\BobWalkingLeftUp6");
            // Bob's hit animation also has three frames per facing, the same as the Guy set, so
            // any shared hit-animation logic can use one frame count for both.
            bobHitRight1 = contentManager.Load<Texture2D>(@"player\BobHitRight1");
            bobHitRight2 = contentManager.Load<Texture2D>(@"player\BobHitRight2");
            bobHitRight3 = contentManager.Load<Texture2D>(@"player\BobHitRight3");
            bobHitLeft1 = contentManager.Load<Texture2D>(@"player\BobHitLeft1");
            bobHitLeft2 = contentManager.Load<Texture2D>(@"player\BobHitLeft2");
            bobHitLeft3 = contentManager.Load<Texture2D>(@"player\BobHitLeft3");
            #endregion
            #region Player 3 Textures
            // The third character's set mirrors Bob's layout exactly, member for member, with
            // every field and asset prefixed by Player3. Keeping the four sets parallel is what
            // lets per-player drawing code choose a set without special cases.
            player3StandingLeft = contentManager.Load<Texture2D>(@"player\Player3StandingLeft");
            player3StandingRight = contentManager.Load<Texture2D>(@"player\Player3StandingRight");
            player3WalkingLeft1 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft1");
            player3WalkingLeft2 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft2");
            player3WalkingLeft3 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft3");
            player3WalkingLeft4 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft4");
            player3WalkingLeft5 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft5");
            player3WalkingLeft6 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeft6");
            player3WalkingRight1 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight1");
            player3WalkingRight2 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight2");
            player3WalkingRight3 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight3");
            player3WalkingRight4 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight4");
            player3WalkingRight5 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight5");
            player3WalkingRight6 = contentManager.Load<Texture2D>(@"player\Player3WalkingRight6");
            player3ShootingUpLeft = contentManager.Load<Texture2D>(@"player\Player3ShootingUpLeft");
            player3ShootingUpRight = contentManager.Load<Texture2D>(@"player\Player3ShootingUpRight");
            player3DuckingLeft = contentManager.Load<Texture2D>(@"player\Player3DuckingLeft");
            player3DuckingRight = contentManager.Load<Texture2D>(@"player\Player3DuckingRight");
            player3JumpingLeft = contentManager.Load<Texture2D>(@"player\Player3JumpingLeft");
            player3JumpingRight = contentManager.Load<Texture2D>(@"player\Player3JumpingRight");
            // The same word-order swap applies here. The Player3JumpingUp assets fill the
            // player3JumpingRightUp and player3JumpingLeftUp fields.
            player3JumpingRightUp = contentManager.Load<Texture2D>(@"player\Player3JumpingUpRight");
            player3JumpingLeftUp = contentManager.Load<Texture2D>(@"player\Player3JumpingUpLeft");
            // The player3ShootingJumpingDown fields are loaded from the Player3FallingDown assets,
            // following the same mapping used for the other characters.
            player3ShootingJumpingDownLeft = contentManager.Load<Texture2D>(@"player\Player3FallingDownLeft");
            player3ShootingJumpingDownRight = contentManager.Load<Texture2D>(@"player\Player3FallingDownRight");
            player3JumpingDownLeft = contentManager.Load<Texture2D>(@"player\Player3JumpingDownLeft");
            player3JumpingDownRight = contentManager.Load<Texture2D>(@"player\Player3JumpingDownRight");
            player3ShootingJumpingUpLeft = contentManager.Load<Texture2D>(@"player\Player3ShootingJumpingUpLeft");
            player3ShootingJumpingUpRight = contentManager.Load<Texture2D>(@"player\Player3ShootingJumpingUpRight");
            // The six-frame diagonal walk cycles for the third character, in the same left-down,
            // right-down, right-up, left-up order as Bob's set.
            player3WalkingLeftDown1 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown1");
            player3WalkingLeftDown2 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown2");
            player3WalkingLeftDown3 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown3");
            player3WalkingLeftDown4 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown4");
            player3WalkingLeftDown5 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown5");
            player3WalkingLeftDown6 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftDown6");
            player3WalkingRightDown1 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown1");
            player3WalkingRightDown2 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown2");
            player3WalkingRightDown3 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown3");
            player3WalkingRightDown4 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown4");
            player3WalkingRightDown5 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown5");
            player3WalkingRightDown6 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightDown6");
            player3WalkingRightUp1 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp1");
            player3WalkingRightUp2 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp2");
            player3WalkingRightUp3 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp3");
            player3WalkingRightUp4 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp4");
            player3WalkingRightUp5 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp5");
            player3WalkingRightUp6 = contentManager.Load<Texture2D>(@"player\Player3WalkingRightUp6");
            player3WalkingLeftUp1 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp1");
            player3WalkingLeftUp2 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp2");
            player3WalkingLeftUp3 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp3");
            player3WalkingLeftUp4 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp4");
            player3WalkingLeftUp5 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp5");
            player3WalkingLeftUp6 = contentManager.Load<Texture2D>(@"player\Player3WalkingLeftUp6");
            // Three-frame hit sequences for the third character, one set per facing direction.
            player3HitRight1 = contentManager.Load<Texture2D>(@"player\Player3HitRight1");
            player3HitRight2 = contentManager.Load<Texture2D>(@"player\Player3HitRight2");
            player3HitRight3 = contentManager.Load<Texture2D>(@"player\Player3HitRight3");
            player3HitLeft1 = contentManager.Load<Texture2D>(@"player\Player3HitLeft1");
            player3HitLeft2 = contentManager.Load<Texture2D>(@"player\Player3HitLeft2");
            player3HitLeft3 = contentManager.Load<Texture2D>(@"player\Player3HitLeft3");
            #endregion
            #region Player 4 Textures
            // The fourth character's set follows the same structure as Bob's and Player 3's, with
            // every field and asset prefixed by Player4.
            player4StandingLeft = contentManager.Load<Texture2D>(@"player\Player4StandingLeft");
            player4StandingRight = contentManager.Load<Texture2D>(@"player\Player4StandingRight");
            player4WalkingLeft1 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft1");
            player4WalkingLeft2 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft2");
            player4WalkingLeft3 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft3");
            player4WalkingLeft4 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft4");
            player4WalkingLeft5 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft5");
            player4WalkingLeft6 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeft6");
            player4WalkingRight1 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight1");
            player4WalkingRight2 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight2");
            player4WalkingRight3 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight3");
            player4WalkingRight4 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight4");
            player4WalkingRight5 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight5");
            player4WalkingRight6 = contentManager.Load<Texture2D>(@"player\Player4WalkingRight6");
            player4ShootingUpLeft = contentManager.Load<Texture2D>(@"player\Player4ShootingUpLeft");
            player4ShootingUpRight = contentManager.Load<Texture2D>(@"player\Player4ShootingUpRight");
            player4DuckingLeft = contentManager.Load<Texture2D>(@"player\Player4DuckingLeft");
            player4DuckingRight = contentManager.Load<Texture2D>(@"player\Player4DuckingRight");
            player4JumpingLeft = contentManager.Load<Texture2D>(@"player\Player4JumpingLeft");
            player4JumpingRight = contentManager.Load<Texture2D>(@"player\Player4JumpingRight");
            // The Player4JumpingUp assets fill the fields with the RightUp and LeftUp word order.
            player4JumpingRightUp = contentManager.Load<Texture2D>(@"player\Player4JumpingUpRight");
            player4JumpingLeftUp = contentManager.Load<Texture2D>(@"player\Player4JumpingUpLeft");
            // The player4ShootingJumpingDown fields take the Player4FallingDown assets. The
            // JumpingDown pair below is loaded separately.
            player4ShootingJumpingDownLeft = contentManager.Load<Texture2D>(@"player\Player4FallingDownLeft");
            player4ShootingJumpingDownRight = contentManager.Load<Texture2D>(@"player\Player4FallingDownRight");
            player4JumpingDownLeft = contentManager.Load<Texture2D>(@"player\Player4JumpingDownLeft");
            player4JumpingDownRight = contentManager.Load<Texture2D>(@"player\Player4JumpingDownRight");
            player4ShootingJumpingUpLeft = contentManager.Load<Texture2D>(@"player\Player4ShootingJumpingUpLeft");
            player4ShootingJumpingUpRight = contentManager.Load<Texture2D>(@"player\Player4ShootingJumpingUpRight");
            // The six-frame diagonal walk cycles for the fourth character, in the same order as
            // the other sets.
            player4WalkingLeftDown1 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown1");
            player4WalkingLeftDown2 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown2");
            player4WalkingLeftDown3 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown3");
            player4WalkingLeftDown4 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown4");
            player4WalkingLeftDown5 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown5");
            player4WalkingLeftDown6 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftDown6");
            player4WalkingRightDown1 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown1");
            player4WalkingRightDown2 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown2");
            player4WalkingRightDown3 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown3");
            player4WalkingRightDown4 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown4");
            player4WalkingRightDown5 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown5");
            player4WalkingRightDown6 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightDown6");
            player4WalkingRightUp1 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp1");
            player4WalkingRightUp2 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp2");
            player4WalkingRightUp3 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp3");
            player4WalkingRightUp4 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp4");
            player4WalkingRightUp5 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp5");
            player4WalkingRightUp6 = contentManager.Load<Texture2D>(@"player\Player4WalkingRightUp6");
            player4WalkingLeftUp1 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp1");
            player4WalkingLeftUp2 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp2");
            player4WalkingLeftUp3 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp3");
            player4WalkingLeftUp4 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp4");
            player4WalkingLeftUp5 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp5");
            player4WalkingLeftUp6 = contentManager.Load<Texture2D>(@"player\Player4WalkingLeftUp6");
            // Three-frame hit sequences for the fourth character, one set per facing.
            player4HitRight1 = contentManager.Load<Texture2D>(@"player\Player4HitRight1");
            player4HitRight2 = contentManager.Load<Texture2D>(@"player\Player4HitRight2");
            player4HitRight3 = contentManager.Load<Texture2D>(@"player\Player4HitRight3");
            player4HitLeft1 = contentManager.Load<Texture2D>(@"player\Player4HitLeft1");
            player4HitLeft2 = contentManager.Load<Texture2D>(@"player\Player4HitLeft2");
            player4HitLeft3 = contentManager.Load<Texture2D>(@"player\Player4HitLeft3");
            #endregion
            #region Facing Out HUD Textures
            // These four diagonal standing poses exist for each of the four players, so sixteen
            // textures load here. Unlike the character sets above, these asset names start with a
            // lowercase player prefix, and the strings must match the content names as written.
            // Like everything else here, every Player instance loads all four players' versions.
            player1StandingLeftUp = contentManager.Load<Texture2D>(@"player\player1StandingLeftUp");
            player2StandingLeftUp = contentManager.Load<Texture2D>(@"player\player2StandingLeftUp");
            player3StandingLeftUp = contentManager.Load<Texture2D>(@"player\player3StandingLeftUp");
            player4StandingLeftUp = contentManager.Load<Texture2D>(@"player\player4StandingLeftUp");
            // These are grouped by pose, not by player. All four players' StandingLeftUp textures
            // come first, then LeftDown, RightUp and RightDown, so indexing by player number runs
            // 1 to 4 within each pose.
            player1StandingLeftDown = contentManager.Load<Texture2D>(@"player\player1StandingLeftDown");
            player2StandingLeftDown = contentManager.Load<Texture2D>(@"player\player2StandingLeftDown");
            player3StandingLeftDown = contentManager.Load<Texture2D>(@"player\player3StandingLeftDown");
            player4StandingLeftDown = contentManager.Load<Texture2D>(@"player\player4StandingLeftDown");
            player1StandingRightUp = contentManager.Load<Texture2D>(@"player\player1StandingRightUp");
            player2StandingRightUp = contentManager.Load<Texture2D>(@"player\player2StandingRightUp");
            player3StandingRightUp = contentManager.Load<Texture2D>(@"player\player3StandingRightUp");
            player4StandingRightUp = contentManager.Load<Texture2D>(@"player\player4StandingRightUp");
            player1StandingRightDown = contentManager.Load<Texture2D>(@"player\player1StandingRightDown");
            player2StandingRightDown = contentManager.Load<Texture2D>(@"player\player2StandingRightDown");
            player3StandingRightDown = contentManager.Load<Texture2D>(@"player\player3StandingRightDown");
            player4StandingRightDown = contentManager.Load<Texture2D>(@"player\player4StandingRightDown");
            #endregion

            // BlackTexture is the only asset loaded from the level_graphics folder. All the other
            // textures in this method come from the player folder.
            BlackTexture = contentManager.Load<Texture2D>(@"level_graphics\Black");

            //set source rectangle and player sorce box for drawing and collision
            source = new Rectangle(0, 0, guyStandingLeft.Width, guyStandingLeft.Height);
            // Both source and playerSize take their size from guyStandingLeft, whichever character
            // this player uses, so all four characters share that frame size. playerSize applies
            // scale and casts to int, which truncates toward zero. For example, a 33-pixel-wide
            // frame at scale 1.5 gives 49.5, which becomes 49. This line has to come after the Guy
            // textures are loaded, because reading Width on an unassigned texture field would
            // throw.
            playerSize = new Rectangle(0, 0, (int)(guyStandingLeft.Width * scale), (int)(guyStandingLeft.Height * scale));
            // characterFrames is assigned only after every texture field above has been loaded.
            // Anything CharacterFrames reads from those fields therefore already holds a loaded
            // texture.
            characterFrames = CharacterFrames();

            #region Create and Store Player Shots
            // Each shot receives this player's number and the content manager at construction.
            // Then it is set to Destroyed, given its speed, and asked to load its own content. The
            // shots are created here, during loading, rather than during play.
            PlayerShot shot1 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            // Every shot starts out in the Destroyed state, so none of them begins the game in any
            // other state.
            shot1.CurrentState = PlayerShot.shotState.Destroyed;
            // The speed vector uses CurrentShotSpeed for both X and Y. For example, a
            // CurrentShotSpeed of 8 gives (8, 8). Vector2 is a struct, so each shot stores its own
            // copy of the value as it is at this moment. Changing CurrentShotSpeed later does not
            // change these shots unless their ShotSpeed is assigned again.
            shot1.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            // LoadContent is called on the shot after its state and speed are set. The same
            // manager passed to the constructor is passed again here.
            shot1.LoadContent(contentManager);

            // The second shot is configured the same way as the first: Destroyed, the same speed
            // on both axes, and its own content loaded.
            PlayerShot shot2 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot2.CurrentState = PlayerShot.shotState.Destroyed;
            shot2.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot2.LoadContent(contentManager);

            // The third through ninth shots repeat the same four steps. Every shot in the set
            // starts out identical, with no differences in state or speed between them.
            PlayerShot shot3 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot3.CurrentState = PlayerShot.shotState.Destroyed;
            shot3.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot3.LoadContent(contentManager);

            PlayerShot shot4 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot4.CurrentState = PlayerShot.shotState.Destroyed;
            shot4.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot4.LoadContent(contentManager);

            // The fifth shot is built the same way. Changing how shots are initialised means
            // editing all nine blocks, because they share no loop or helper.
            PlayerShot shot5 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot5.CurrentState = PlayerShot.shotState.Destroyed;
            shot5.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot5.LoadContent(contentManager);

            PlayerShot shot6 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot6.CurrentState = PlayerShot.shotState.Destroyed;
            shot6.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot6.LoadContent(contentManager);

            PlayerShot shot7 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot7.CurrentState = PlayerShot.shotState.Destroyed;
            shot7.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot7.LoadContent(contentManager);

            // The eighth shot follows the same pattern, including the CurrentShotSpeed value read
            // at load time.
            PlayerShot shot8 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot8.CurrentState = PlayerShot.shotState.Destroyed;
            shot8.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot8.LoadContent(contentManager);

            // The ninth and last shot is created and configured identically to the others before
            // all nine are added to the list below.
            PlayerShot shot9 = new PlayerShot(this.CurrentPlayerNumber, contentManager);
            shot9.CurrentState = PlayerShot.shotState.Destroyed;
            shot9.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
            shot9.LoadContent(contentManager);

            // The shots are appended in order, from shot1 to shot9, so they occupy nine
            // consecutive positions after anything already in PlayerShots. PlayerShots must
            // already be a non-null list when this method runs, because nothing here creates it.
            PlayerShots.Add(shot1);
            PlayerShots.Add(shot2);
            PlayerShots.Add(shot3);
            PlayerShots.Add(shot4);
            PlayerShots.Add(shot5);
            PlayerShots.Add(shot6);
            PlayerShots.Add(shot7);
            PlayerShots.Add(shot8);
            PlayerShots.Add(shot9);
            #endregion

        }
    }
}
