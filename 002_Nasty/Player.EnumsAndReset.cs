using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Nasty
{
    /// <summary>
    /// Handles player information including their lives, score, powerup status etc
    /// </summary>
    public partial class Player
    {
        public enum MovementStateEnum { WalkingLeft,  WalkingLeftUp, WalkingLeftDown, WalkingRight, WalkingRightUp, WalkingRightDown, StandingLeft, StandingLeftUp, StandingLeftDown, 
            StandingRight, StandingRightUp, StandingRightDown, LookingUpLeft, LookingUpRight, JumpingRight, JumpingRightUp, JumpingRightDown, JumpingLeft, JumpingLeftUp, JumpingLeftDown,JumpingUpRight,JumpingUpLeft,
          JumpingDownRight, JumpingDownLeft, FallingRight,FallingLeft, DuckingLeft, DuckingRight };
        public enum Direction { Left, Right,NA};
        /// <summary>
        /// Which player this is, starting at one
        /// </summary>
        public enum PlayerNumber { PlayerOne = 1, PlayerTwo = 2, PlayerThree = 3, PlayerFour = 4 };
        /// <summary>
        /// The possible states of the player
        /// </summary>
        public enum Status { Normal, NewLife, Invinsible, Dead, Dying };

        /// <summary>
        /// The amount of time left for reaching full super jump height, maximum is set by SuperJumpTimer
        /// </summary>
        public static float SuperJumpTimer = 0.5f;

        ///<summary>
        ///Checks Keyboard and GamePad input to see if a direction is pressed
        ///</summary>
        private bool NoDirectionPressed(KeyboardState keyboardState,GamePadState gamePadState)
        {
            //Keyboard
            if (keyboardState.IsKeyDown(Keys.A))
            {
                // Any WASD key held means a direction is pressed, so the method returns early.
                return false;
            }
            if (keyboardState.IsKeyDown(Keys.S))
            {
                return false;
            }
            if (keyboardState.IsKeyDown(Keys.D))
            {
                return false;
            }
            if (keyboardState.IsKeyDown(Keys.W))
            {
                return false; 
            }
            if (keyboardState.IsKeyDown(Keys.A))
            {
                return false; 
            }
            //GamePad
            if(gamePadState.DPad.Down==ButtonState.Pressed)
            {
                return false; 
            }
            if(gamePadState.DPad.Up==ButtonState.Pressed)
            {
                return false; 
            }
            if(gamePadState.DPad.Right==ButtonState.Pressed)
            {
                return false; 
            }
            if(gamePadState.DPad.Left==ButtonState.Pressed)
            {
                return false;
            }
            // Any nonzero stick deflection, however small, counts as a direction, so drift near
            // the centre keeps this false.
            if (gamePadState.ThumbSticks.Left.X != 0)
            {
                return false;
            }
            if (gamePadState.ThumbSticks.Left.Y!=0)
            {
                return false; 
            }
            return true;
        }
        
        /// <summary>
        /// Resets player score etc to the defaults
        /// </summary>
        public void ResetPlayer()
        {
            lives = 3;
            score = 0;
            CurrentStatus = Status.Normal;
            NewLifeCount = 0.0f;
            // The extra-life threshold restarts from its first step, so score from a previous game
            // cannot carry over.
            NextLifeScore = nextLifeAmount;
            CurrentItemCount = 0;
            movementState = MovementStateEnum.StandingRight;
            PowerShot = false;
            // Shot power, type, jump velocity and shot limit go back to their defaults so no
            // powerup outlasts the reset.
            CurrentShotPower = DefaultShotPower;
            CurrentShotType = PlayerShot.ShotType.Normal;
            currentJumpVelocity = DefaultJumpVelocity;
            currentMaxShots = DefaultMaxShots;
        }
        ///<summary>
        ///Update the timer for controller rumbling
        ///</summary>
        public void UpdateRumble(float elapsed,PlayerIndex playerIndex,bool enableRumbleOption)
        {
            // Rumbles the controller of this player's stored index, which must already be set,
            // since Value on an empty nullable throws InvalidOperationException.
            rumbleObject.Update(elapsed, this.playerIndex.Value,enableRumbleOption);
        }
        ///<summary>
        ///Playing cares about this because the left trigger presses are used for throwing bombs
        ///</summary>
        public bool LeftTriggerPressed()
        {
            // The trigger is analog from 0 to 1; only a press past halfway counts, so a light
            // touch does not throw a bomb.
            if (currentGamePadState.Triggers.Left > 0.5f)
                return true;
            return false; 
        }
    }
}
