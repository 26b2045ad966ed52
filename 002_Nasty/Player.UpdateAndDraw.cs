/*
 * Advances one player each frame and draws it. Update reads the keyboard and this player's
 * gamepad, moves particles and shots, then branches on status. A dying player counts down to a
 * respawn or to Dead. Any other live player advances its walk cycle, invincibility, movement,
 * hazard deaths, respawn grace and extra lives. ResetNewLife restores the default stats and places
 * the player for a new life. Draw uses the animation timer and status that Update leaves behind to
 * pick and tint one of the character textures cached in characterFrames.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Nasty
{
    public partial class Player
    {
        /// <summary>
        /// Advances only the looping walk timer, without the speed bonus, input or status checks
        /// that Update applies. On the frame the timer reaches 900 ms it resets to 0 instead of
        /// adding that frame's time.
        /// </summary>
        public void UpdateAnimation(GameTime gameTime)
        {

            if (animationTimer >= 900)
            {
                animationTimer = 0;
            }
            else
            {
                animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Runs once per frame and does nothing until a gamepad index is assigned. battleMode
        /// changes where a new life starts and turns off score-based extra lives.
        /// </summary>
        public void Update(GameTime gameTime, List<Block> levelBlocks, SoundBank soundBank, bool battleMode)
        {
            // Returning here also freezes this player's particles and shots, because those are
            // only advanced further down.
            if (!playerIndex.HasValue)
            {
                return;
            }

            float updateTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            currentKeyboardState = Keyboard.GetState();
            currentGamePadState = GamePad.GetState(playerIndex.Value);

            ParticleEffects.Update(updateTime);
            
            // Shots are updated before the status check, so shots already fired keep flying and
            // hitting while the player is dying or dead.
            UpdateShot(gameTime, levelBlocks, soundBank, updateTime);

            if (CurrentStatus == Status.Dying)
            {
                // While dying, the timer climbs once past 0 to 300 ms and then stops, so the last
                // hit frame is held. A timer that starts at 290 stops at about 306, which
                // CurrentFrame clamps to hit frame 2.
                if (animationTimer < 300)
                {
                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                // dyingTimer counts down in seconds of game time and also drives the fade in
                // StatusColor.
                if (dyingTimer > 0.0f)
                {
                    dyingTimer -= 1.0f * updateTime;
                }
                else
                {
                    // Lives is checked before ResetNewLife decrements it. A player ending the
                    // death with 1 life respawns with 0; the next death that ends with 0 lives
                    // sets Dead.
                    if (Lives > 0)
                    {
                        ResetNewLife(battleMode);
                    }
                    else
                    {
                        CurrentStatus = Status.Dead;
                        // Dead players skip both branches, so from here on only their particles
                        // and shots keep updating.
                        CurrentItemCount = 0;
                    }
                }
            }
            else if (CurrentStatus != Status.Dead)
            {
                // The walk cycle is 900 ms, which is 6 frames of 150 ms each.
                if (animationTimer >= 900)
                {
                    animationTimer = 0;
                }
                else
                {
                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    // With a raised top speed each frame adds a third more time. A 16.7 ms frame
                    // then adds about 22.2 ms, so the 900 ms cycle plays in roughly 675 ms of real
                    // time.
                    if (PlayerSpeedMax > DEFAULT_PLAYER_SPEED_MAX)
                    {
                        animationTimer += (((float)gameTime.ElapsedGameTime.TotalMilliseconds) * 0.3333333333f);
                    }
                }

                // The timer counts down in seconds whatever the status. Status only returns to
                // Normal once the timer is used up and the player is still Invinsible.
                if (InvinsibilityTimer > 0)
                {
                    InvinsibilityTimer -= 1.0f * updateTime;
                }
                else if(CurrentStatus == Status.Invinsible)
                {
                    CurrentStatus = Status.Normal;
                }
                UpdateMovement(gameTime, levelBlocks);

                // These are saved after UpdateMovement, so next frame's previous state holds this
                // frame's input. They are not saved while dying, so after a respawn the first
                // comparison uses the input from before the death.
                previousKeyboardState = currentKeyboardState;
                previousGamePadState = currentGamePadState;

                // Both hazard flags are cleared on every live frame, but they kill only a Normal
                // player. A touch while Invinsible or during a new life is dropped, not kept for
                // later.
                if (lavaCollission || spikeCollision)
                {
                    lavaCollission = false;
                    spikeCollision = false;
                    if (CurrentStatus == Status.Normal)
                    {
                        Killed(soundBank);
                    }
                }

                // NewLifeCount drops by 1 per Update call, not per second. The 100 set by
                // ResetNewLife lasts about 100 frames before the player turns Normal again.
                if (CurrentStatus == Status.NewLife)
                {
                    if (NewLifeCount > 0.0f)
                    {
                        NewLifeCount -= 1.0f;
                    }
                    else
                    {
                        CurrentStatus = Status.Normal;
                    }
                }

                // In battle mode score never awards extra lives.
                if (!battleMode)
                {
                    CheckScore(soundBank);
                }
            }
        }

        /// <summary>
        /// Costs one life, puts shot, jump and speed values back to their defaults, and starts the
        /// NewLife grace period. Update calls it when the dying countdown ends and lives remain.
        /// </summary>
        public void ResetNewLife(bool battleMode)
        {
            Lives--;
            NewLifeCount = 100;
            CurrentShotPower = DefaultShotPower;
            CurrentMaxShots = DefaultMaxShots;
            CurrentJumpVelocity = DefaultJumpVelocity;
            CurrentJumpTimer = DEFAULT_JUMP_TIMER;
            Bonuses.NoLivesLost = false;
            PlayerSpeedMax = DEFAULT_PLAYER_SPEED_MAX;
            CurrentShotSpeed = DEFAULT_SHOT_SPEED;
            PowerShot = false;

            CurrentStatus = Status.NewLife;

            // In battle mode the player respawns at whichever spawn point is farther from where it
            // died. A death 100 units from the start and 400 from the end respawns at the end
            // position.
            if (battleMode)
            {
                float currentDistanceToStart = Vector2.Distance(currentPosition, startingPosition);
                float currentDistanceToEnd = Vector2.Distance(currentPosition, EndingPosition);
                if (currentDistanceToStart > currentDistanceToEnd)
                {
                    CurrentPosition = StartingPosition;
                }
                else
                {
                    CurrentPosition = EndingPosition;
                }
            }
            else
            {
                CurrentPosition = StartingPosition;
            }

            CurrentDirection = Direction.Right;
            // Zeroing the velocity stops the momentum from before the death carrying into the new
            // life.
            playerSpeed = new Vector2();
        }

        /// <summary>
        /// At most one life is awarded per call, and the score must be strictly greater than the
        /// threshold. With a threshold of 10000, a step of 10000 and a score of 25000, this call
        /// gives a life and moves the threshold to 20000. The next call gives another life and
        /// moves it to 30000.
        /// </summary>
        public void CheckScore(SoundBank soundBank)
        {
            if (Score > NextLifeScore)
            {
                NextLifeScore += nextLifeAmount;
                Lives++;
                soundBank.PlayCue("NewLife");
            }
        }

        #region Draw
        /// <summary>
        /// Number of walking frames for each walking direction.
        /// </summary>
        const int WALKING_FRAMES = 6;
        /// <summary>
        /// Milliseconds each walking frame shows: the six frames fill the 900 ms animation cycle.
        /// </summary>
        const float WALKING_FRAME_TIME = 150.0f;
        /// <summary>
        /// Milliseconds each hit frame shows while dying: Update runs the animation timer up to 300 ms.
        /// </summary>
        const float HIT_FRAME_TIME = 100.0f;

        /// <summary>
        /// This player's character frames, in the order CharacterFrames gives them; set by LoadContent.
        /// </summary>
        Texture2D[] characterFrames;

        /// <summary>
        /// Draws the player in the frame for its character, movement state and animation time,
        /// tinted by its status, then its particles and shots.
        /// The frame drawn is kept as the LastPlayerTexture used by the pixel collisions.
        /// </summary>
        /// <param name="spriteBatch">The sprite batch to draw with, already begun</param>
        /// <param name="gameTime">Standard game time variable (not used; null in the intro)</param>
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // A dead player's sprite is skipped, but the explosion particles and shots below are
            // still drawn.
            if (CurrentStatus != Status.Dead)
            {
                Texture2D frame = CurrentFrame();

                //Nothing to draw until LoadContent has loaded the textures
                if (frame != null)
                {
                    // Only a frame that is actually drawn replaces lastPlayerTexture, so before
                    // the textures load, or once dead, it keeps its previous frame.
                    lastPlayerTexture = frame;
                    // source and scale come from the player's fields. The tint from StatusColor
                    // carries both the invincibility colour and the fading alpha.
                    spriteBatch.Draw(frame, CurrentPosition, source, StatusColor(), 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                }
            }

            //The explosion when killed
            ParticleEffects.Draw(spriteBatch);

            //Each shot draws itself only while active, but its impact particles after that too
            foreach (PlayerShot currentShot in PlayerShots)
            {
                currentShot.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Picks the frame to draw from this player's character textures.
        /// Dying shows the three hit frames by dying time, walking the six walking frames
        /// by the animation timer, every other movement state its one frame.
        /// </summary>
        /// <returns>The texture to draw, null before LoadContent</returns>
        private Texture2D CurrentFrame()
        {
            Texture2D[] frames = characterFrames;
            if (frames == null)
            {
                return null;
            }

            //The hit frames are the last six: three facing left, three facing right
            if (CurrentStatus == Status.Dying)
            {
                // Hit frames change every 100 ms of the dying timer and stay on frame 2 from 200
                // ms on.
                int hitFrame = Math.Min((int)(animationTimer / HIT_FRAME_TIME), 2);
                // With the 64-texture lists, the hit frames start at index 58. A player facing
                // right at 150 ms shows index 58 + 3 + 1 = 62, the second right hit frame.
                return frames[frames.Length - 6 + (currentDirection == Direction.Left ? 0 : 3) + hitFrame];
            }

            //The six walking states come first in MovementStateEnum, with six frames each
            int walkingStates = (int)MovementStateEnum.WalkingRightDown + 1;
            if ((int)movementState < walkingStates)
            {
                // Clamping keeps the 906 ms a timer can reach before its reset on frame 5 (906 /
                // 150 = 6). A walking state with value 3 at 460 ms picks index 3 * 6 + 3 = 21.
                int walkingFrame = Math.Min((int)(animationTimer / WALKING_FRAME_TIME), WALKING_FRAMES - 1);
                return frames[(int)movementState * WALKING_FRAMES + walkingFrame];
            }

            //Every other state has one frame, in MovementStateEnum order after the walking frames
            return frames[walkingStates * WALKING_FRAMES + (int)movementState - walkingStates];
        }

        /// <summary>
        /// Gets the textures of this player's character in MovementStateEnum order:
        /// six frames for each walking state, one for each other state, then the hit frames.
        /// Guy is player one, Bob player two.
        /// </summary>
        /// <returns>The character's frames</returns>
        private Texture2D[] CharacterFrames()
        {
            // Each list holds 64 textures: 36 walking frames, 22 single-state frames and the 6 hit
            // frames. CurrentFrame indexes from the start and the end of these lists, so any
            // change in count or order has to be made in all four lists. Each call builds a new
            // array, so the result is meant to be kept in characterFrames.
            switch (CurrentPlayerNumber)
            {
                case PlayerNumber.PlayerTwo:
                    return new Texture2D[]
                    {
                        bobWalkingLeft1, bobWalkingLeft2, bobWalkingLeft3, bobWalkingLeft4, bobWalkingLeft5, bobWalkingLeft6,
                        bobWalkingLeftUp1, bobWalkingLeftUp2, bobWalkingLeftUp3, bobWalkingLeftUp4, bobWalkingLeftUp5, bobWalkingLeftUp6,
                        bobWalkingLeftDown1, bobWalkingLeftDown2, bobWalkingLeftDown3, bobWalkingLeftDown4, bobWalkingLeftDown5, bobWalkingLeftDown6,
                        bobWalkingRight1, bobWalkingRight2, bobWalkingRight3, bobWalkingRight4, bobWalkingRight5, bobWalkingRight6,
                        bobWalkingRightUp1, bobWalkingRightUp2, bobWalkingRightUp3, bobWalkingRightUp4, bobWalkingRightUp5, bobWalkingRightUp6,
                        bobWalkingRightDown1, bobWalkingRightDown2, bobWalkingRightDown3, bobWalkingRightDown4, bobWalkingRightDown5, bobWalkingRightDown6,
                        bobStandingLeft, player2StandingLeftUp, player2StandingLeftDown, bobStandingRight, player2StandingRightUp, player2StandingRightDown,
                        bobShootingUpLeft, bobShootingUpRight,
                        bobJumpingRight, bobJumpingRightUp, bobJumpingDownRight, bobJumpingLeft, bobJumpingLeftUp, bobJumpingDownLeft,
                        bobShootingJumpingUpRight, bobShootingJumpingUpLeft, bobShootingJumpingDownRight, bobShootingJumpingDownLeft,
                        bobJumpingRight, bobJumpingLeft, bobDuckingLeft, bobDuckingRight,
                        bobHitLeft1, bobHitLeft2, bobHitLeft3, bobHitRight1, bobHitRight2, bobHitRight3
                    };
                case PlayerNumber.PlayerThree:
                    return new Texture2D[]
                    {
                        player3WalkingLeft1, player3WalkingLeft2, player3WalkingLeft3, player3WalkingLeft4, player3WalkingLeft5, player3WalkingLeft6,
                        player3WalkingLeftUp1, player3WalkingLeftUp2, player3WalkingLeftUp3, player3WalkingLeftUp4, player3WalkingLeftUp5, player3WalkingLeftUp6,
                        player3WalkingLeftDown1, player3WalkingLeftDown2, player3WalkingLeftDown3, player3WalkingLeftDown4, player3WalkingLeftDown5, player3WalkingLeftDown6,
                        player3WalkingRight1, player3WalkingRight2, player3WalkingRight3, player3WalkingRight4, player3WalkingRight5, player3WalkingRight6,
                        player3WalkingRightUp1, player3WalkingRightUp2, player3WalkingRightUp3, player3WalkingRightUp4, player3WalkingRightUp5, player3WalkingRightUp6,
                        player3WalkingRightDown1, player3WalkingRightDown2, player3WalkingRightDown3, player3WalkingRightDown4, player3WalkingRightDown5, player3WalkingRightDown6,
                        player3StandingLeft, player3StandingLeftUp, player3StandingLeftDown, player3StandingRight, player3StandingRightUp, player3StandingRightDown,
                        player3ShootingUpLeft, player3ShootingUpRight,
                        player3JumpingRight, player3JumpingRightUp, player3JumpingDownRight, player3JumpingLeft, player3JumpingLeftUp, player3JumpingDownLeft,
                        player3ShootingJumpingUpRight, player3ShootingJumpingUpLeft, player3ShootingJumpingDownRight, player3ShootingJumpingDownLeft,
                        player3JumpingRight, player3JumpingLeft, player3DuckingLeft, player3DuckingRight,
                        player3HitLeft1, player3HitLeft2, player3HitLeft3, player3HitRight1, player3HitRight2, player3HitRight3
                    };
                case PlayerNumber.PlayerFour:
                    return new Texture2D[]
                    {
                        player4WalkingLeft1, player4WalkingLeft2, player4WalkingLeft3, player4WalkingLeft4, player4WalkingLeft5, player4WalkingLeft6,
                        player4WalkingLeftUp1, player4WalkingLeftUp2, player4WalkingLeftUp3, player4WalkingLeftUp4, player4WalkingLeftUp5, player4WalkingLeftUp6,
                        player4WalkingLeftDown1, player4WalkingLeftDown2, player4WalkingLeftDown3, player4WalkingLeftDown4, player4WalkingLeftDown5, player4WalkingLeftDown6,
                        player4WalkingRight1, player4WalkingRight2, player4WalkingRight3, player4WalkingRight4, player4WalkingRight5, player4WalkingRight6,
                        player4WalkingRightUp1, player4WalkingRightUp2, player4WalkingRightUp3, player4WalkingRightUp4, player4WalkingRightUp5, player4WalkingRightUp6,
                        player4WalkingRightDown1, player4WalkingRightDown2, player4WalkingRightDown3, player4WalkingRightDown4, player4WalkingRightDown5, player4WalkingRightDown6,
                        player4StandingLeft, player4StandingLeftUp, player4StandingLeftDown, player4StandingRight, player4StandingRightUp, player4StandingRightDown,
                        player4ShootingUpLeft, player4ShootingUpRight,
                        player4JumpingRight, player4JumpingRightUp, player4JumpingDownRight, player4JumpingLeft, player4JumpingLeftUp, player4JumpingDownLeft,
                        player4ShootingJumpingUpRight, player4ShootingJumpingUpLeft, player4ShootingJumpingDownRight, player4ShootingJumpingDownLeft,
                        player4JumpingRight, player4JumpingLeft, player4DuckingLeft, player4DuckingRight,
                        player4HitLeft1, player4HitLeft2, player4HitLeft3, player4HitRight1, player4HitRight2, player4HitRight3
                    };
                // Player one and any other player number use these textures.
                default:
                    return new Texture2D[]
                    {
                        walkingLeft1, walkingLeft2, walkingLeft3, walkingLeft4, walkingLeft5, walkingLeft6,
                        guyWalkingLeftUp1, guyWalkingLeftUp2, guyWalkingLeftUp3, guyWalkingLeftUp4, guyWalkingLeftUp5, guyWalkingLeftUp6,
                        guyWalkingLeftDown1, guyWalkingLeftDown2, guyWalkingLeftDown3, guyWalkingLeftDown4, guyWalkingLeftDown5, guyWalkingLeftDown6,
                        walkingRight1, walkingRight2, walkingRight3, walkingRight4, walkingRight5, walkingRight6,
                        guyWalkingRightUp1, guyWalkingRightUp2, guyWalkingRightUp3, guyWalkingRightUp4, guyWalkingRightUp5, guyWalkingRightUp6,
                        guyWalkingRightDown1, guyWalkingRightDown2, guyWalkingRightDown3, guyWalkingRightDown4, guyWalkingRightDown5, guyWalkingRightDown6,
                        guyStandingLeft, player1StandingLeftUp, player1StandingLeftDown, guyStandingRight, player1StandingRightUp, player1StandingRightDown,
                        guyShootingUpLeft, guyShootingUpRight,
                        guyJumpingRight, guyJumpingRightUp, guyJumpingDownRight, guyJumpingLeft, guyJumpingLeftUp, guyJumpingDownLeft,
                        guyShootingJumpingUpRight, guyShootingJumpingUpLeft, guyShootingJumpingDownRight, guyShootingJumpingDownLeft,
                        guyJumpingRight, guyJumpingLeft, guyDuckingLeft, guyDuckingRight,
                        guyHitLeft1, guyHitLeft2, guyHitLeft3, guyHitRight1, guyHitRight2, guyHitRight3
                    };
            }
        }

        /// <summary>
        /// Gets the colour to draw the player with for its status: green while invinsible,
        /// flashing for the last two seconds of it; blinking while a new life starts;
        /// fading out over the dying time.
        /// </summary>
        /// <returns>The colour for the player's status</returns>
        private Color StatusColor()
        {
            switch (CurrentStatus)
            {
                case Status.Invinsible:
                    // In the last two seconds the colour switches every tenth of a second. At 1.35
                    // s, (int)13.5 = 13 is odd and gives white; at 1.25 s, 12 is even and gives
                    // the invincible colour.
                    if (InvinsibilityTimer < 2.0f && (int)(InvinsibilityTimer * 10) % 2 == 1)
                    {
                        return Color.White;
                    }
                    return invinsibleColor;
                case Status.NewLife:
                    // Integer division makes the player dim for 5 counts and then normal for 5.
                    // Counts 95 to 99, 85 to 89 and so on draw at a quarter of full strength.
                    if ((int)NewLifeCount / 5 % 2 == 1)
                    {
                        return Color.White * 0.25f;
                    }
                    return Color.White;
                case Status.Dying:
                    // Clamping means the fade only shows in the final second of dying. At 0.5 s
                    // left the player is drawn at half strength, and from 0 on it is transparent.
                    return Color.White * MathHelper.Clamp(dyingTimer, 0.0f, 1.0f);
                default:
                    return Color.White;
            }
        }
        #endregion
    }
}
