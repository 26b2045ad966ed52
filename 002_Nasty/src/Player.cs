using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Nasty
{
    public partial class Player
    {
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

        public void Update(GameTime gameTime, List<Block> levelBlocks, SoundBank soundBank, bool battleMode)
        {
            if (!playerIndex.HasValue)
            {
                return;
            }

            float updateTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            currentKeyboardState = Keyboard.GetState();
            currentGamePadState = GamePad.GetState(playerIndex.Value);

            ParticleEffects.Update(updateTime);
            
            UpdateShot(gameTime, levelBlocks, soundBank, updateTime);

            if (CurrentStatus == Status.Dying)
            {
                if (animationTimer < 300)
                {
                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                if (dyingTimer > 0.0f)
                {
                    dyingTimer -= 1.0f * updateTime;
                }
                else
                {
                    if (Lives > 0)
                    {
                        ResetNewLife(battleMode);
                    }
                    else
                    {
                        CurrentStatus = Status.Dead;
                        CurrentItemCount = 0;
                    }
                }
            }
            else if (CurrentStatus != Status.Dead)
            {
                if (animationTimer >= 900)
                {
                    animationTimer = 0;
                }
                else
                {
                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (PlayerSpeedMax > DEFAULT_PLAYER_SPEED_MAX)
                    {
                        animationTimer += (((float)gameTime.ElapsedGameTime.TotalMilliseconds) * 0.3333333333f);
                    }
                }

                if (InvinsibilityTimer > 0)
                {
                    InvinsibilityTimer -= 1.0f * updateTime;
                }
                else if(CurrentStatus == Status.Invinsible)
                {
                    CurrentStatus = Status.Normal;
                }
                UpdateMovement(gameTime, levelBlocks);

                previousKeyboardState = currentKeyboardState;
                previousGamePadState = currentGamePadState;

                if (lavaCollission || mineCollision)
                {
                    lavaCollission = false;
                    mineCollision = false;
                    if (CurrentStatus == Status.Normal)
                    {
                        Killed(soundBank);
                    }
                }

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

                if (!battleMode)
                {
                    CheckScore(soundBank);
                }
            }
        }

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
            playerSpeed = new Vector2();
        }

        public void CheckScore(SoundBank soundBank)
        {
            if (Score > NextLifeScore)
            {
                NextLifeScore += nextLifeAmount;
                Lives++;
                soundBank.PlayCue("NewLife");
            }
        }
    }
}
