using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Nasty
{

    /// <summary>
    /// 
    /// Player Class.  Extended from the GameObject Class.
    /// 
    /// Encapsulates functions dealing with the players character as it moves
    /// around the level.
    /// 
    /// Stores or has acces to things like the players location within the level,
    /// the players current movement state, Emits a muziel rumble if using an XBox 
    /// 360 controller, etc..
    /// 
    /// Controled by the GamLevel Class
    /// 
    /// </summary>

    public partial class Player
    {


        /// <summary>
        /// Updates the players position based on player input, and the current movement 
        /// state and speed.  Sets the direction of the gun and starts jumps.
        /// </summary>
        /// <param name="gameTime">Standard game time variable</param>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        private void UpdateMovement(GameTime gameTime, List<Block> levelBlocks)
        {

            //Get the elapsed time in seconds since the last update cycle
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Set Player Status to on ground
            onGround = IsOnGround(levelBlocks);

            //Player is standing on the ground
            if (onGround)
            {

                //Player is standing and will want to walk left
                //Check for left, then left-up, left-down, finally just left
                if (LeftPressed(currentKeyboardState, currentGamePadState))
                {

                    //Set player direction to left
                    CurrentDirection = Direction.Left;

                    // Horizontal input is tested before vertical, so a diagonal stick gives a
                    // diagonal state. With both up and down held, up wins.
                    if (UpPressed(currentKeyboardState, currentGamePadState))
                    {

                        //Standing Left-Up
                        //If the left trigger is pressed, player is standing and shooting
                        //Otherwise, the player is walking
                        if (LeftTriggerPressed() == false)
                        {
                            // With the left trigger held, the player stays in place while aiming;
                            // without it he walks while aiming. Every ground branch follows this
                            // pattern.
                            movementState = MovementStateEnum.WalkingLeftUp;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingLeftUp;
                        }

                        // gunDirection uses screen axes: X is -1 for left and 1 for right, Y is -1
                        // for up and 1 for down.
                        gunDirection.X = -1;
                        gunDirection.Y = -1;
                    }
                    else if (DownPressed(currentKeyboardState, currentGamePadState))
                    {
                        //Standing Left-Down
                        if (LeftTriggerPressed() == false)
                        {
                            movementState = MovementStateEnum.WalkingLeftDown;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingLeftDown;
                        }
                        
                        gunDirection.X = -1;
                        gunDirection.Y = 1;
                    }
                    else
                    {
                        //Standing Left
                        if (LeftTriggerPressed() == false)
                        {
                            movementState = MovementStateEnum.WalkingLeft;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingLeft;
                        }

                        gunDirection.X = -1;
                        gunDirection.Y = 0;
                    }
                }

                //Player is standing and would like to walk right
                //Check for right, then right-up, right-down, finally just right
                else if (RightPressed(currentKeyboardState, currentGamePadState))
                {
                    //Set player direction to right
                    CurrentDirection = Direction.Right;

                    if (UpPressed(currentKeyboardState, currentGamePadState))
                    {
                        //Standing right-up
                        if (LeftTriggerPressed() == false)
                        {
                            movementState = MovementStateEnum.WalkingRightUp;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingRightUp;
                        }

                        gunDirection.X = 1;
                        gunDirection.Y = -1;
                    }
                    else if (DownPressed(currentKeyboardState, currentGamePadState))
                    {
                        //Standing right-down
                        if (LeftTriggerPressed() == false)
                        {
                            movementState = MovementStateEnum.WalkingRightDown;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingRightDown;
                        }

                        gunDirection.X = 1;
                        gunDirection.Y = 1;
                    }
                    else
                    {
                        //Standing right
                        if (LeftTriggerPressed() == false)
                        {
                            movementState = MovementStateEnum.WalkingRight;
                        }
                        else
                        {
                            movementState = MovementStateEnum.StandingRight;
                        }

                        gunDirection.X = 1;
                        gunDirection.Y = 0;
                    }
                }
                

                //Player wants to stand and look up
                else if (UpPressed(currentKeyboardState, currentGamePadState))
                {
                    // Facing only picks the animation state here; the gun points straight up
                    // either way.
                    if (CurrentDirection == Direction.Left)
                    {
                        movementState = MovementStateEnum.LookingUpLeft;
                        gunDirection.X = 0;
                        gunDirection.Y = -1;
                    }
                    else
                    {
                        movementState = MovementStateEnum.LookingUpRight;
                        gunDirection.X = 0;
                        gunDirection.Y = -1;
                    }

                }

                //Player wants to duck
                else if (DownPressed(currentKeyboardState, currentGamePadState))
                {
                    if (CurrentDirection == Direction.Left)
                    {
                        // Ducking still aims horizontally along the facing direction.
                        movementState = MovementStateEnum.DuckingLeft;
                        gunDirection.X = -1;
                        gunDirection.Y = 0;
                    }
                    else
                    {
                        movementState = MovementStateEnum.DuckingRight;
                        gunDirection.X = 1;
                        gunDirection.Y = 0;
                    }

                }
                else
                {
                    //Player is standing
                    //Set his facing Left or Right
                    if (CurrentDirection == Direction.Left)
                    {
                        // With no input, the facing from earlier updates is kept, so the player
                        // stays turned the way he last moved.
                        movementState = MovementStateEnum.StandingLeft;
                        gunDirection.X = -1;
                        gunDirection.Y = 0;
                    }
                    else
                    {
                        movementState = MovementStateEnum.StandingRight;
                        gunDirection.X = 1;
                        gunDirection.Y = 0;

                    }
                }
            }
            else
            {
                //Is not on the ground
                //Player is airborn and will want to move left

                if (LeftPressed(currentKeyboardState, currentGamePadState))
                {
                    //Set player direction to left
                    CurrentDirection = Direction.Left;

                    // In the air there is no trigger test, so horizontal input always moves him.
                    if (UpPressed(currentKeyboardState, currentGamePadState))
                    {
                        movementState = MovementStateEnum.JumpingLeftUp;

                        gunDirection.X = -1;
                        gunDirection.Y = -1;
                    }
                    else if (DownPressed(currentKeyboardState, currentGamePadState))
                    {
                        movementState = MovementStateEnum.JumpingLeftDown;

                        gunDirection.X = -1;
                        gunDirection.Y = 1;
                    }
                    else
                    {
                        movementState = MovementStateEnum.JumpingLeft;

                        gunDirection.X = -1;
                        gunDirection.Y = 0;
                    }


                }
                else if (RightPressed(currentKeyboardState, currentGamePadState))
                {
                    //Set player direction to right
                    CurrentDirection = Direction.Right;

                    if (UpPressed(currentKeyboardState, currentGamePadState))
                    {
                        movementState = MovementStateEnum.JumpingRightUp;

                        gunDirection.X = 1;
                        gunDirection.Y = -1;
                    }
                    else if (DownPressed(currentKeyboardState, currentGamePadState))
                    {
                        movementState = MovementStateEnum.JumpingRightDown;

                        gunDirection.X = 1;
                        gunDirection.Y = 1;
                    }
                    else
                    {
                        movementState = MovementStateEnum.JumpingRight;

                        gunDirection.X = 1;
                        gunDirection.Y = 0;
                    }
                }                
                else if (UpPressed(currentKeyboardState, currentGamePadState))
                {
                    //Player is airborn and wants to fire up
                    if (CurrentDirection == Direction.Left)
                    {
                        movementState = MovementStateEnum.JumpingUpLeft;

                        gunDirection.X = 0;
                        gunDirection.Y = -1;
                    }
                    else
                    {
                        movementState = MovementStateEnum.JumpingUpRight;

                        gunDirection.X = 0;
                        gunDirection.Y = -1;
                    }

                }
                else if (DownPressed(currentKeyboardState, currentGamePadState))
                {
                    //Player is airborn and wants to fire down
                    if (CurrentDirection == Direction.Left)
                    {
                        movementState = MovementStateEnum.JumpingDownLeft;
                        gunDirection.X = 0;
                        gunDirection.Y = 1;
                    }
                    else
                    {
                        movementState = MovementStateEnum.JumpingDownRight;
                        gunDirection.X = 0;
                        gunDirection.Y = 1;
                    }
                }
                else
                {
                    //Player is falling
                    if (CurrentDirection == Direction.Left)
                    {
                        // Falling with no input keeps aiming horizontally along the facing.
                        movementState = MovementStateEnum.FallingLeft;

                        gunDirection.X = -1;
                        gunDirection.Y = 0;
                    }
                    else
                    {
                        movementState = MovementStateEnum.FallingRight;

                        gunDirection.X = 1;
                        gunDirection.Y = 0;
                    }
                }

            }


            //Adjust X and Y coordinates of Player based on his current 
            //Movement State
            switch (movementState)
            {
                case MovementStateEnum.StandingLeft:
                case MovementStateEnum.StandingLeftUp:
                case MovementStateEnum.StandingLeftDown:
                case MovementStateEnum.StandingRight:
                case MovementStateEnum.StandingRightUp:
                case MovementStateEnum.StandingRightDown:
                case MovementStateEnum.LookingUpLeft:
                case MovementStateEnum.LookingUpRight:
                case MovementStateEnum.DuckingLeft:
                case MovementStateEnum.DuckingRight:
                    // Standing states only apply the turn shift and screen wrap. Zeroing both
                    // speeds also clears any leftover fall speed once grounded.
                    UpdateXPositionStanding();

                    playerSpeed.X = 0;
                    playerSpeed.Y = 0;
                    break;

                case MovementStateEnum.WalkingLeft:
                case MovementStateEnum.WalkingLeftUp:
                case MovementStateEnum.WalkingLeftDown:
                    // Walking moves only along X and never applies gravity. Walking off a ledge
                    // starts a fall only on the next update, when IsOnGround fails.
                    UpdateXPosition(levelBlocks, elapsed);
                    break;

                case MovementStateEnum.WalkingRight:
                case MovementStateEnum.WalkingRightUp:
                case MovementStateEnum.WalkingRightDown:
                    UpdateXPosition(levelBlocks, elapsed);
                    break;

                case MovementStateEnum.JumpingUpRight:
                case MovementStateEnum.JumpingUpLeft:
                case MovementStateEnum.JumpingDownRight:
                case MovementStateEnum.JumpingDownLeft:
                case MovementStateEnum.FallingRight:
                case MovementStateEnum.FallingLeft:
                    // Only Y moves here, so these states give no horizontal drift.
                    UpdateYPosition(levelBlocks, elapsed);
                    break;


                case MovementStateEnum.JumpingLeft:
                case MovementStateEnum.JumpingLeftUp:
                case MovementStateEnum.JumpingLeftDown:
                    UpdateXPosition(levelBlocks, elapsed);
                    // X is resolved before Y, so the wall test runs at the old height and the
                    // ceiling or floor test at the new X.
                    UpdateYPosition(levelBlocks, elapsed);
                    break;


                case MovementStateEnum.JumpingRight:
                case MovementStateEnum.JumpingRightUp:
                case MovementStateEnum.JumpingRightDown:
                    UpdateXPosition(levelBlocks, elapsed);
                    UpdateYPosition(levelBlocks, elapsed);
                    break;
            }






            //Enable Jumping, if he isn't already jumping
            if (onGround == true)
            {
                //Player is currently on some ground

                if (JumpPressed() == true)
                {
                    // A jump can only start from the ground state measured at the top of this
                    // update. The immediate upward step matters because grounded states never call
                    // UpdateYPosition; without it the next IsOnGround would still find the block
                    // he stands on. Example: velocity 400 and elapsed 1/60 s lift him about 6.7
                    // px.
                    playerSpeed.Y = currentJumpVelocity;
                    currentPosition.Y += -1 * playerSpeed.Y * elapsed;
                    // The timer starts full and only counts down while airborne.
                    jumpTimer = CurrentJumpTimer;
                }
            }
            else
            {
                //Player is airborn
                if (jumpTimer > 0.0f)
                {
                    // Once it reaches zero or below, UpdateYPosition stops holding the upward
                    // speed.
                    jumpTimer -= 1 * elapsed;
                }
            }

            //Store the current direction the player is moving in this
            //Update cycle.  For use in next game update cycle.

            previousDirection = CurrentDirection;
        }


        /// <summary>
        /// Updates the player's Y posisiton.
        /// 
        /// This processes falling and jumping mechanics
        /// Checks for player colliding with a ceiling
        /// 
        /// </summary>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        /// <param name="elapsed">Number of seconds since last update</param>
        private void UpdateYPosition(List<Block> levelBlocks, float elapsed)
        {
            //Jump upward while jump button is pressed but only until jumpTimer has run down.
            //-------
            
            //Check for key pressed and set velocity upward
            if (jumpTimer > 0.0f && (currentGamePadState.Buttons.A == ButtonState.Pressed || currentKeyboardState.IsKeyDown(Keys.RightShift)))
            {
                // While the timer runs and A or Right Shift is held, the upward speed is held at
                // currentJumpVelocity. This is a held test, not an edge, so a jump rises for up to
                // CurrentJumpTimer seconds.
                playerSpeed.Y = currentJumpVelocity;
            }

            else
            {
                //Player is falling or not jumping or key pressed was not detected
                playerSpeed.Y -= GRAVITY_VELOCITY;
                // Letting go ends the rise for good: the timer is zeroed, so pressing again in
                // mid-air can't resume it. Gravity is taken off once per update, not scaled by
                // elapsed.
                jumpTimer = 0.0f;
            }


            //Make sure Player's Y velocity does not exceed max
            if (playerSpeed.Y < -600)
            {
                // Positive Y speed means upward, since the step is subtracted from position.Y.
                // Falling is capped at 600 per second and rising at JUMP_MAXVELOCITY.
                playerSpeed.Y = -600;
            }
            else if (playerSpeed.Y > JUMP_MAXVELOCITY)
            {
                playerSpeed.Y = JUMP_MAXVELOCITY;
            }


            // This is the number of pixels to move this update. Example: speed 300 at 1/60 s moves
            // 5 px up, and speed -600 moves 10 px down.
            float y = 1 * playerSpeed.Y * elapsed;

            //Update Player's Y position tentatively
            currentPosition.Y -= y;

            //If player has collided with a ceiling or the ground, go back and place him
            //against it

            //Subtract the y velocity so that the collission test uses the velocity from the 
            //previous update cycle.  This keeps the Player from being able to 
            //stack on top of a ceiling block.
            Rectangle evalBoundingBox = new Rectangle(BoundingBox.X, (BoundingBox.Y - (int)y), BoundingBox.Width, BoundingBox.Height);

            // Ceiling or floor is decided only by the sign of the speed, not by where the block
            // lies. The (int) cast truncates toward zero, so a step under 1 px doesn't shift the
            // test box.
            if (CheckLevelCollision(levelBlocks, evalBoundingBox, true, false) == true)
            {
                // Rising means a ceiling. The player is put 16 below the block's Y, and the timer
                // is zeroed so the next update applies gravity.
                if (playerSpeed.Y > 0.0f)
                {
                    //Player has bumped his head on a ceiling
                    currentPosition.Y = lastCollision.Y + 16;

                    //Stop the jump so that he starts falling.
                    jumpTimer = 0.0f;
                }
                else
                {
                    //Player is falling

                    //Fix him up on top of the ground
                    currentPosition.Y = lastCollision.Y - playerSize.Height;
                }

                //Make sure Y velocity is set to 0 in either case
                playerSpeed.Y = 0.0f;
            }
            

            //---------
            //Check for off screen up/down and adjust player up or down if so
            int maxY = (int)GameObject.MaxScreenSize.Y;
            // Vertical wrap. Example: with MinScreenSize.Y 0, MaxScreenSize.Y 600 and height 64,
            // minY is -64. Falling past 600 puts Y at -62, and rising above -64 puts it at 598.
            // The extra 2 px keep the new Y inside the range, so he doesn't wrap straight back.
            int minY = (int)GameObject.MinScreenSize.Y - playerSize.Height;

            if (CurrentPosition.Y > maxY)
            {
                currentPosition.Y = (GameObject.MinScreenSize.Y - playerSize.Height) + 2;
            }
            else if (CurrentPosition.Y < minY)
            {
                currentPosition.Y = maxY - 2;
            }

        }


        /// <summary>
        /// Updates the players X coordinates only.  This is called when the player
        /// is standing still.
        /// This adjusts where the player is standing if he is changing directions.
        /// Checks for offscree wrap
        /// </summary>
        private void UpdateXPositionStanding()
        {
            int offset = 15;

            //Adjust position if the player was standing and then turned to the left
            //or right to face a different way
            //Add/Subtract here to keep collision checking
            //at a distance between player and the wall
            if (previousDirection == Direction.Right && CurrentDirection == Direction.Left)
            {
                // This runs only on the update where the facing flips, because previousDirection
                // is stored at the end of each UpdateMovement. A flip moves him 10 px toward the
                // new side.
                currentPosition.X -= 10;
            }
            else if (previousDirection == Direction.Left && CurrentDirection == Direction.Right)
            {
                currentPosition.X += 10;
            }

            //--------
            //Check for off screen left/right and adjust player to left or right if so            
            int leftOfScreen = (int)GameObject.MinScreenSize.X - playerSize.Width + offset;
            // Horizontal wrap with a 15 px margin. Example: with MinScreenSize.X 0,
            // MaxScreenSize.X 800 and width 50, leftOfScreen is -35 and rightOfScreen 785. Going
            // past -35 puts X at 783, and going past 785 puts X at -33.
            int rightOfScreen = (int)GameObject.MaxScreenSize.X - offset;

            if (CurrentPosition.X < leftOfScreen)
            {
                currentPosition.X = GameObject.MaxScreenSize.X - offset - 2;
            }
            else if (CurrentPosition.X > rightOfScreen)
            {
                currentPosition.X = (GameObject.MinScreenSize.X - playerSize.Width) + offset + 2;
            }

        }


        /// <summary>
        /// Updates the players X coordinates only.  This is called when the player
        /// is walking.
        /// 
        /// This checks for left-right movement, and checks for collision with walls
        /// Checks for offscreen wrap.
        /// Check for change of direction (left/right) and adjusts as necessary if
        /// the paleyr wass standing and then started walking in a different direction
        /// (set the position so he is not overlapping the wall)
        /// </summary>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        /// <param name="elapsed">Number of seconds since last update</param>
        private void UpdateXPosition(List<Block> levelBlocks, float elapsed)
        {
            float xVector;

            int offset = 15;

            //Adjust position if the player was standing and then turned to the left
            //or right to face a different way
            //Add/Subtract here to keep collision checking
            //at a distance between player and the wall
            if (previousDirection == Direction.Right && CurrentDirection == Direction.Left)
            {
                // The turn shift is applied before the step, so the wall test below includes it.
                currentPosition.X -= 10;
            }
            else if (previousDirection == Direction.Left && CurrentDirection == Direction.Right)
            {
                currentPosition.X += 10;
            }



            //Set to normal walking speed

            if (CurrentDirection == Direction.Right)
            {
                // Walking speed is constant, with no acceleration. Example: PlayerSpeedMax 200 at
                // 1/60 s moves about 3.3 px.
                xVector = PlayerSpeedMax * elapsed;
            }
            else
            {
                xVector = -1 * PlayerSpeedMax * elapsed;
            }

            //Update the player's X position tentatively
            currentPosition.X += xVector;


            //If the player is walking and hits a wall, replace him against the wall
            if (CheckLevelCollision(levelBlocks, new Rectangle(BoundingBox.X, BoundingBox.Y, BoundingBox.Width, BoundingBox.Height), true, false) == true)
            {
                // The side is chosen from facing, not from where the block lies.
                if (CurrentDirection == Direction.Right)
                {
                    // Walking into a block from the left puts the player flush with it, then 15 px
                    // further in, the same margin the wrap uses. Example: block X 320 and width 48
                    // give X 286.
                    currentPosition.X = lastCollision.X - playerSize.Width - 1 + offset;
                }
                else
                {
                    // From the right, X is set 17 px past the block's X, less 15. Example: block X
                    // 320 gives X 322.
                    currentPosition.X = (lastCollision.X + 16) + 1 - offset;
                }
                
                playerSpeed.X = 0;
            }

            //--------
            //Check for off screen left/right and adjust player to left or right if so
            int leftOfScreen = (int)GameObject.MinScreenSize.X - playerSize.Width + offset;
            int rightOfScreen = (int)GameObject.MaxScreenSize.X - offset;

            if (CurrentPosition.X < leftOfScreen)
            {
                currentPosition.X = GameObject.MaxScreenSize.X - offset - 2;
            }
            else if (CurrentPosition.X > rightOfScreen)
            {
                currentPosition.X = (GameObject.MinScreenSize.X - playerSize.Width) + offset + 2;
            }
        }


        /// <summary>
        /// Edge tests in UpdateShot, JumpPressed and YPressed compare against this stored state. It
        /// must be set once per update after they run; setting it earlier makes every press look
        /// held.
        /// </summary>
        public void SetPreviousGamePadState(GamePadState currentGamePadState)
        {
            previousGamePadState = currentGamePadState;
        }


        /// <summary>
        /// Handles the firing of the player's gun.  Takes the direction the player
        /// is facing into account.  (right, left, up, down, diagnal firing)
        /// 
        /// Calls the shot object's position update, moves the shot, calls
        /// the shot object's state chnage to active (the shot is moving)
        /// </summary>
        /// <param name="theGameTime">Standard game time variable</param>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        /// <param name="soundBank">The Sound Bank holding the game's sounds</param>
        /// <param name="elapsed">Number of seconds since last update</param>
        private void UpdateShot(GameTime theGameTime, List<Block> levelBlocks, SoundBank soundBank, float elapsed)
        {

            //Loop through all the shots
            //Calling their update method - to make sure they are in the right x and y position - and move accordingly.

            foreach (PlayerShot currentShot in PlayerShots)
            {
                // Existing shots move every update, even while the player is dying.
                currentShot.Update(theGameTime, levelBlocks, elapsed);
            }



            //Run the shot timer while the X button or the right trigger
            //is held down
            if (((currentGamePadState.Buttons.X == ButtonState.Pressed) && (previousGamePadState.Buttons.X == ButtonState.Pressed))
                || ((currentGamePadState.Triggers.Right > 0.5) && (previousGamePadState.Triggers.Right > 0.5)))
            {
                // Only the gamepad X button or right trigger feed the auto-fire timer, and only
                // when held on both this update and the last. Enter fires once per press.
                this.shotTimer += 1 * elapsed;
            }
            else
            {
                //Reset shot timer when the X button is not pressed
                shotTimer = 0.0f;
            }


            //Can't shoot while the player is dying
            if (this.CurrentStatus == Status.Invinsible
                || this.CurrentStatus == Status.NewLife
                || this.CurrentStatus == Status.Normal)
            {

                // The right trigger counts as a press when it crosses from at or below 0.5 to
                // above it. Every firing path also needs a free slot.
                bool maxShotsAvailable = false;

                //This checks to make sure player has not reached 
                //maximum shots and all bullets are in use this level

                if (CurrentShotType != PlayerShot.ShotType.TriShot)
                {
                    //maximum shots can be increased by bonus
                    if (ActiveCount() < CurrentMaxShots)
                    {
                        maxShotsAvailable = true;
                    }
                    else
                    {
                        maxShotsAvailable = false;
                    }
                }
                else
                {
                    //Tri-Shot uses 3 shots
                    if (CurrentMaxShots -  ActiveCount() > 2)
                    {
                        // A tri-shot needs three free slots. Example: with CurrentMaxShots 6, 3
                        // active leaves 3 free and fires, while 4 active leaves 2 and blocks.
                        maxShotsAvailable = true;
                    }
                    else
                    {
                        maxShotsAvailable = false;
                    }
                }

                

                //Non semi-Automatic trigger
                //You must release the trigger to allow the next shot to be fired
                //While using Semi-Automatic, the maximum number of bullets will
                //be eventually fired.
                if ((currentKeyboardState.IsKeyDown(Keys.Enter) && !previousKeyboardState.IsKeyDown(Keys.Enter) && maxShotsAvailable)
                    || (currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released && maxShotsAvailable)
                    || (currentGamePadState.Triggers.Right > 0.5 && previousGamePadState.Triggers.Right <= 0.5 && maxShotsAvailable)
                    || (maxShotsAvailable && shotTimer > DEFAULT_SHOTTIMER_SHOT))
                {
                    //Destroy blocks destroyable by gun
                    foreach (Block currentBlock in levelBlocks)
                    {
                        // Every shot destroys Destroyable blocks overlapping GunSource at once,
                        // before any bullet travels.
                        if (currentBlock.currentStatus == Block.BlockStatus.Active && currentBlock.BlockType == Block.BlockTypeEnum.Destroyable)
                        {
                            Rectangle blockBoundingBox = new Rectangle(currentBlock.X, currentBlock.Y, currentBlock.TileWidth, currentBlock.TileHeight);
                            if (GunSource.Intersects(blockBoundingBox))
                            {
                                currentBlock.currentStatus = Block.BlockStatus.Destroyed;
                            }
                        }
                    }


                    //Rumble the gamepad for the shot
                    rumbleObject.Rumble_GunShot((PlayerIndex)playerIndex);

                    // This counts once per trigger, so a tri-shot adds 1, not 3.
                    ShotsFired++;


                    // Resetting here means holding fire repeats once every DEFAULT_SHOTTIMER_SHOT
                    // seconds.
                    shotTimer = 0.0f;


                    //Set the direciton of fire depending on the Movement State of the 
                    //player's character, to set left-up or left-down firing, etc..
                    //Also set gun-source based on which way the player is facing
                    //so that the bullets originate in the "gun"
                    Vector2 gunSource;
                    switch (MovementState)
                    {
                        case Player.MovementStateEnum.WalkingRightUp:
                        case Player.MovementStateEnum.StandingRightUp:
                        case Player.MovementStateEnum.JumpingRightUp:
                            // gunSource offsets are added to CurrentPosition, the player's
                            // top-left, to place the muzzle for each pose.
                            gunSource = new Vector2(35, 0);
                            break;

                        case Player.MovementStateEnum.WalkingLeftUp:
                        case Player.MovementStateEnum.StandingLeftUp:
                        case Player.MovementStateEnum.JumpingLeftUp:
                            gunSource = new Vector2(0 + 1, 0);
                            break;
                        case Player.MovementStateEnum.LookingUpLeft:
                        case Player.MovementStateEnum.JumpingUpLeft:
                            gunSource = new Vector2(playerSize.Width / 2 + 2, playerSize.Height / 2 - 40);
                            break;

                        case Player.MovementStateEnum.LookingUpRight:
                        case Player.MovementStateEnum.JumpingUpRight:
                            gunSource = new Vector2(playerSize.Width / 2 - 8, 6);
                            break;

                        case Player.MovementStateEnum.WalkingRightDown:
                        case Player.MovementStateEnum.StandingRightDown:
                        case Player.MovementStateEnum.JumpingRightDown:
                            gunSource = new Vector2(playerSize.Width / 2 + 10, playerSize.Height / 2 + 16);
                            break;

                        case Player.MovementStateEnum.WalkingLeftDown:
                        case Player.MovementStateEnum.StandingLeftDown:
                        case Player.MovementStateEnum.JumpingLeftDown:
                            gunSource = new Vector2(playerSize.Width / 2 - 20, playerSize.Height / 2 + 16);
                            break;

                        case Player.MovementStateEnum.JumpingDownLeft:
                            gunSource = new Vector2(playerSize.Width / 2 - 1, playerSize.Height);
                            break;

                        case Player.MovementStateEnum.JumpingDownRight:
                            gunSource = new Vector2(playerSize.Width / 2 - 8, playerSize.Height);
                            break;

                        default:
                            //Ducking
                            if (MovementState == MovementStateEnum.DuckingLeft)
                            {
                                // The default branch covers ducking and every horizontal pose. For
                                // horizontal poses the side comes from gunDirection.X.
                                gunSource = new Vector2(playerSize.Width / 2 - 25, playerSize.Height / 2 + 10);
                            }
                            else if (MovementState == MovementStateEnum.DuckingRight)
                            {
                                gunSource = new Vector2(playerSize.Width / 2 + 15, playerSize.Height / 2 + 10);
                            }
                            else
                            {
                                //Default
                                if (this.gunDirection.X == -1)
                                {
                                    gunSource = new Vector2((playerSize.Width / 2 - 25), playerSize.Height / 2 - 5);
                                }
                                else
                                {
                                    gunSource = new Vector2((playerSize.Width / 2 + 15), playerSize.Height / 2 - 5);
                                }
                            }
                            break;
                    }


                    //Fire a shot

                    //Fire up to maximum allotted shots
                    int bulletsFired = 1;
                    // Shots in PlayerShots are reused in list order, and only Destroyed ones are
                    // refired. Shots in any other state are neither counted by ActiveCount nor
                    // reused.
                    foreach (PlayerShot currentShot in PlayerShots)
                    {
                        if (CurrentShotType == PlayerShot.ShotType.TriShot)
                        {

                            if (currentShot.CurrentState == PlayerShot.shotState.Destroyed)
                            {
                                currentShot.Fire(CurrentShotType);

                                currentShot.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
                                currentShot.CurrentPosition = CurrentPosition + gunSource;

                                //Tri-Shot fires 3 at a time
                                switch (bulletsFired)
                                {
                                    case 1:
                                        // The first tri-shot bullet follows gunDirection, and the
                                        // other two spread to either side.
                                        currentShot.ShotDirection = this.gunDirection;
                                        break;

                                    case 2:
                                        //Player is not firing diagnally
                                        if (gunDirection == new Vector2(1, 0)
                                            || gunDirection == new Vector2(-1, 0))
                                        {
                                            // Examples for bullets 2 and 3: (1,0) gives (1,1) and
                                            // (1,-1); (0,-1) gives (1,-1) and (-1,-1); (1,1) gives
                                            // (2,0) and (0,2); (1,-1) gives (2,0) and (0,-2). The
                                            // spread vectors are not scaled back to length 1.
                                            currentShot.ShotDirection = new Vector2(gunDirection.X, gunDirection.Y + 1f);
                                        } 
                                        else if (gunDirection == new Vector2(0, 1)
                                            || gunDirection == new Vector2(0, -1))
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X + 1f, gunDirection.Y);
                                        } 
                                        else if (gunDirection == new Vector2(1, 1)
                                                || gunDirection == new Vector2(-1, -1))
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X + 1f, gunDirection.Y - 1f);
                                        }
                                        else
                                        {                                            
                                            currentShot.ShotDirection = new Vector2(gunDirection.X + 1f, gunDirection.Y + 1f);
                                        }
                                        break;

                                    case 3:
                                        //Player is not firing diagnally
                                        if (gunDirection == new Vector2(1, 0)
                                            || gunDirection == new Vector2(-1, 0))
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X, gunDirection.Y - 1f);
                                        }
                                        else if (gunDirection == new Vector2(0, 1)
                                            || gunDirection == new Vector2(0, -1))
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X - 1f, gunDirection.Y);
                                        }
                                        else if (gunDirection == new Vector2(1, 1)
                                            || gunDirection == new Vector2(-1, -1))
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X - 1f, gunDirection.Y + 1f);
                                        }
                                        else
                                        {
                                            currentShot.ShotDirection = new Vector2(gunDirection.X - 1f, gunDirection.Y - 1f);
                                        }
                                        break;

                                }

                                currentShot.PowerShot = this.PowerShot;
                                currentShot.CurrentShotType = CurrentShotType;
                                bulletsFired++;


                            }

                            // This stops once three bullets are out. The counter only rises when a
                            // Destroyed shot was used.
                            if (bulletsFired > 3) break;

                        }
                        else
                        {
                            //Not a TriShot.  Some other bullet type.
                            if (currentShot.CurrentState == PlayerShot.shotState.Destroyed)
                            {
                                currentShot.Fire(CurrentShotType);

                                currentShot.ShotSpeed = new Vector2(CurrentShotSpeed, CurrentShotSpeed);
                                currentShot.CurrentPosition = CurrentPosition + gunSource;

                                
                                    currentShot.ShotDirection = this.gunDirection;
                                    

                                currentShot.PowerShot = this.PowerShot;
                                currentShot.CurrentShotType = CurrentShotType;

                                // Other shot types fire one bullet per trigger, from the first
                                // Destroyed shot.
                                break;
                            }
                        }
                    }

                    //Play a shooting sound cue
                    if (CurrentShotType != PlayerShot.ShotType.Grenade)
                    {
                        // Grenade shots get the deeper cue, and every other type the normal one.
                        soundBank.PlayCue("GunShot");
                    }
                    else
                    {
                        soundBank.PlayCue("GunShotDeep");
                    }
                }

            }
        }


        /// <summary>
        /// Check for any type of collisions the player may have with:
        /// 
        /// Bottom of a block
        /// Top/side of a block
        /// Side of a block
        /// Lava block
        /// Spike block
        /// 
        /// </summary>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        /// <param name="boundingBox">The bounding box to test against the blocks</param>
        /// <param name="SaveLastCollision">Whether to store the position of the block collided with</param>
        /// <param name="GroundCheck">Set when checking whether the player is on the ground</param>
        /// <returns>True if the player collided with a solid block</returns>
        public bool CheckLevelCollision(List<Block> levelBlocks, Rectangle boundingBox, bool SaveLastCollision, bool GroundCheck)
        {
             

            // Destroyed and DisplayOnly blocks are skipped. The first block that decides a result
            // ends the scan, so when several blocks overlap, lastCollision holds whichever comes
            // first in the list.
            for (int i = 0; i < levelBlocks.Count; i++)
            {
                //Narrow our collision checking to only the blocks around the player
                //before actually checking for pixel-wide collisions of the items that
                //may be in the area of the player
                if (levelBlocks[i].currentStatus != Block.BlockStatus.Destroyed
                    && levelBlocks[i].BlockType != Block.BlockTypeEnum.DisplayOnly)
                {
                    //If the Block is within some number of pixels of the player
                    //Assume a collision is possible and check for it.
                    if (levelBlocks[i].Y > (currentPosition.Y - 50) && levelBlocks[i].Y < (currentPosition.Y + source.Height + 50))
                    {
                        // Only blocks whose Y lies between 50 px above the player's top and 50 px
                        // below his bottom reach here. X is not filtered, so every block in that
                        // band gets a rectangle test.
                        Rectangle blockBoundingBox = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);
                        
                        if (boundingBox.Intersects(blockBoundingBox))
                        {
                            //Player collided with a block.  
                            //Handle it.

                            //Lava Block
                            if (levelBlocks[i].BlockType == Block.BlockTypeEnum.Lava)
                            {
                                // The break leaves the whole block loop, so lava never counts as a
                                // solid hit. The method falls to the end, clears lastCollision
                                // when asked, and returns false with only the lava flag set.
                                lavaCollission = true;

                                //We have collided with what we need, continue with game
                                break;
                            }

                            //Spike Block
                            if ((levelBlocks[i].BlockType == Block.BlockTypeEnum.Spike))
                            {

                                //Pixel perfect spike block collision detection
                                Texture2D blockTextureBuffer = levelBlocks[i].GetTexture();

                                uint[] playertopixels = new uint[LastPlayerTexture.Width * LastPlayerTexture.Height];
                                LastPlayerTexture.GetData(playertopixels);

                                uint[] blocktopixels = new uint[blockTextureBuffer.Width * blockTextureBuffer.Height];
                                blockTextureBuffer.GetData(blocktopixels);

                                //Calculate the intersecting rectangle
                                int left = Math.Max(boundingBox.X, blockBoundingBox.X);
                                int right = Math.Min(boundingBox.X + boundingBox.Width, blockBoundingBox.X + blockBoundingBox.Width);
                                int top = Math.Max(boundingBox.Y, blockBoundingBox.Y);   
                                int bottom = Math.Min(boundingBox.Y + boundingBox.Height, blockBoundingBox.Y + blockBoundingBox.Height);


                                // Offsets are taken from each rectangle's top-left, so pixel (0,0)
                                // of each texture is taken to sit at its rectangle's corner. The
                                // overlap can't be empty here, because Intersects already returned
                                // true.
                                for (int y = top; y < bottom; y++)
                                {
                                    for (int x = left; x < right; x++)
                                    {
                                        //Get the color of both pixels at this point
                                        //The formula to get a value from texture arrays is texture[x + y * Width], where
                                        //x is all pixels on the x axis and y is all pixels
                                        //on the y asis.
                                        uint colorPlayer = playertopixels[(x - boundingBox.X) + (y - boundingBox.Y) * LastPlayerTexture.Width];

                                        //http://msdn.microsoft.com/en-us/magazine/bb975446.aspx
                                        //Since the incoming color values are stored in a uint (8 bits for alpha, 8 bits green, etc..)
                                        //to get only the color, you must do a logical AND on it.  Then to get the individual RGB values
                                        //you must right-shift 8 bits for each color passed in.  We just need alpha though here.
                                        //The result is to get the alpha.  If the alpha value is greater than 20 (some threshold)
                                        //then the pixel will be considered collidable and possibly colliding.
                                        uint colorPlayerAlpha = (colorPlayer & 0xFF000000) >> 24;
                                    

                                        uint colorSpike = blocktopixels[(x - blockBoundingBox.X) + (y - blockBoundingBox.Y) * blockBoundingBox.Width];                                        
                                        uint colorSpikeAlpha = (colorSpike & 0xFF000000) >> 24;

                                        // Alpha runs from 0 to 255, and a pixel counts only above
                                        // 20 in both textures. Example: 0x80FFFFFF gives 0x80 =
                                        // 128, which counts, while a fully transparent pixel gives
                                        // 0.
                                        if (colorPlayerAlpha > 20 && colorSpikeAlpha > 20)
                                        {
                                            //Then find if they are both not transparent (or too transparent)
                                            //If so, then continue
                                            if (this.CurrentStatus != Status.Invinsible)
                                            {
                                                //Kill him
                                                spikeCollision = true;

                                                //We collided so break;
                                                break;
                                            }
                                        }                               
                                    }
                                    // The inner break only left the column loop, so this ends the
                                    // row loop once a hit is flagged.
                                    if (spikeCollision == true) break;
                                }
                            }


                            //Collison Block
                            if (levelBlocks[i].StopsJump == false)
                            {
                                //If we are checking for ground collission
                                //because the player is not on the ground yet
                                if (playerSpeed.Y <= 0)
                                {
                                    // Blocks with StopsJump false act as one-way platforms. They
                                    // only count while the player is falling or still, and only if
                                    // his feet are no more than 3 px below the block's top. Rising
                                    // through one, or touching it from the side, gives no
                                    // collision.
                                    if (currentPosition.Y + source.Height <= (levelBlocks[i].Y + 3))
                                    {
                                        // This snaps the player onto the platform even when the
                                        // call is only testing for ground, so IsOnGround can also
                                        // move him. Example: block Y 300 and source height 48 give
                                        // Y 252.
                                        currentPosition.Y = levelBlocks[i].Y - source.Height;

                                        if (SaveLastCollision == true)
                                        {
                                            lastCollision.X = levelBlocks[i].X;
                                            lastCollision.Y = levelBlocks[i].Y;
                                        }
                                        return true;
                                    }
                                }

                            }
                            else
                            {
                                if (SaveLastCollision == true)
                                {
                                    lastCollision.X = levelBlocks[i].X;
                                    lastCollision.Y = levelBlocks[i].Y;
                                }
                                // Blocks with StopsJump set are solid from every side, with no
                                // check on speed or position.
                                return true;
                            }
                        }
                    }
                }                
            }

            //If we make it here, we did
            //not collide with anything.
            if (SaveLastCollision == true)
            {
                // After a miss with SaveLastCollision set, lastCollision reads (0,0), so it only
                // means something after a true result.
                lastCollision.X = 0;
                lastCollision.Y = 0;
            }
            return false;

        }


        /// <summary>
        /// Determines if the player is currently on the ground
        /// </summary>
        /// <param name="levelBlocks">A List of Block objects that make up the current level</param>
        /// <returns>True if the player is standing on a block</returns>
        public bool IsOnGround(List<Block> levelBlocks)
        {

            // The box is shifted 1 px down, so standing exactly on a block's top counts as
            // grounded. SaveLastCollision is false, so lastCollision keeps the value from the last
            // movement test.
            if (CheckLevelCollision(levelBlocks, new Rectangle(BoundingBox.X, BoundingBox.Y + 1, BoundingBox.Width, BoundingBox.Height), false, true) == true)
            {
                return true;
            }
            else
            {
                //Player not on ground
                return false;
            }

        }


        /// <summary>
        /// Called when the player dies.  Plays a scream, rumbles the gamepad,
        /// starts an explosion and puts the player into the dying state.
        /// </summary>
        /// <param name="soundBank">The Sound Bank holding the game's sounds</param>
        public void Killed(SoundBank soundBank)
        {

            soundBank.PlayCue("Scream");

            rumbleObject.Rumble_Killed((PlayerIndex)playerIndex);


            //Create an explosion
            ParticleEffects.StartExplosion(new Vector2(currentPosition.X + playerSize.Width / 2, currentPosition.Y + playerSize.Height / 2));

            // Dying resets the kill counter and drops any shot upgrade back to Normal.
            CurrentKillCounter = 0;
            dyingTimer = DEFAULT_DYING_TIMER;
            // This status blocks firing, because UpdateShot only fires in Invinsible, NewLife or
            // Normal.
            CurrentStatus = Player.Status.Dying;
            animationTimer = 0;
            CurrentShotType = PlayerShot.ShotType.Normal;
        }


        /// <summary>
        /// Returns the number of player shot objects that are currently active.
        /// </summary>
        /// <returns>The number of active shots</returns>
        public int ActiveCount()
        {
            int ShotCount = 0;
            foreach (PlayerShot currentShot in PlayerShots)
            {
                // Only Active shots count toward the limit.
                if (currentShot.CurrentState == PlayerShot.shotState.Active)
                {
                    ShotCount++;
                }
            }

            return ShotCount;
        }


        private bool JumpPressed()
        {
            // Edge test: a jump starts only on the update where A or Right Shift goes down, so
            // holding the button doesn't jump again on landing.
            if (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed)
            {
                return true;
            }
            else
            {
                if (currentKeyboardState.IsKeyDown(Keys.RightShift) && !previousKeyboardState.IsKeyDown(Keys.RightShift))
                {
                    return true;
                }
                else
                    return false;
            }
        }


        private bool LeftPressed(KeyboardState keyboardState, GamePadState gamePadState)
        {
            // The keyboard is checked first, then the D-pad, then the stick past a 0.3 deadzone.
            if (keyboardState.IsKeyDown(Keys.A))
            {
                return true;
            }
            else if (gamePadState.DPad.Left == ButtonState.Pressed)
            {
                return true;
            }
            else if (gamePadState.ThumbSticks.Left.X < -0.3)
            {
                return true;
            }
            else
                return false;
        }

        private bool RightPressed(KeyboardState keyboardState, GamePadState gamePadState)
        {
            if (keyboardState.IsKeyDown(Keys.D))
            {
                return true;
            }
            else if (gamePadState.DPad.Right == ButtonState.Pressed)
            {
                return true;
            }
            else if (gamePadState.ThumbSticks.Left.X > 0.3)
            {
                return true;
            }
            else
                return false;
        }


        private bool UpPressed(KeyboardState keyboardState, GamePadState gamePadState)
        {
            if (keyboardState.IsKeyDown(Keys.W))
            {
                return true;
            }
            else if (gamePadState.DPad.Up == ButtonState.Pressed)
            {
                return true;
            }
            else if (gamePadState.ThumbSticks.Left.Y > 0.3)
            {
                // Thumbstick Y is positive upward, the opposite of screen Y.
                return true;
            }
            else
                return false;
        }


        public bool DownPressed(KeyboardState keyboardState, GamePadState gamePadState)
        {
            if (keyboardState.IsKeyDown(Keys.S))
            {
                return true;
            }
            else if (gamePadState.DPad.Down == ButtonState.Pressed)
            {
                return true;
            }
            else if (gamePadState.ThumbSticks.Left.Y < -0.3)
            {
                return true;
            }
            else
                return false;
        }


        public bool YPressed(GamePadState gamePadState)
        {
            // The edge is tested against the stored previous gamepad state, not a state passed in.
            if (gamePadState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y != ButtonState.Pressed)
            {
                return true;
            }
            else
                return false;
        }

    }

}
