#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
#endregion

// This is the namespace for the whole game.
namespace Nasty
{
    /// <summary>
    /// This class represents the Player of the game.
    /// </summary>
    public partial class Player
    {
        #region Variables
        /// <summary>
        /// Milliseconds. Update wraps it at 900 while the player is alive and caps it near 300
        /// while dying. CurrentFrame turns it into a walking frame or a hit frame.
        /// </summary>
        private float animationTimer = 0.0f;
        /// <summary>
        /// Passed as the scale to SpriteBatch.Draw, so 1.0 draws the frame at its texture size.
        /// </summary>
        private float scale = 1.0f;
        private float jumpTimer = 0.0f;
        /// <summary>
        /// Seconds left of dying. Update counts it down, and StatusColor fades the player out as it
        /// falls below 1.
        /// </summary>
        private float dyingTimer = 0.0f;
        private float shotTimer = 0.0f;
        //Vitals of the player
        private Vector2 playerSpeed = Vector2.Zero;
        /// <summary>
        /// Top-left corner where the frame is drawn. GunSource and BoundingBox are both offsets
        /// from this point.
        /// </summary>
        private Vector2 currentPosition = Vector2.Zero;
        private Vector2 gunDirection = Vector2.Zero;
        private Vector2 lastCollision = Vector2.Zero;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the current location for the player's gun.
        /// </summary>
        public Rectangle GunSource
        {
            get
            {
                // The gun box is 16 by 16 and is placed by facing and aim. Facing right adds 32 to
                // X, level aim is 22 down and ducking is 36 down. Standing right at (100, 200)
                // gives (132, 222, 16, 16).
                switch (movementState)
                {
                    case MovementStateEnum.DuckingLeft:
                        // Convert.ToInt32 rounds to the nearest whole number, with halves going to
                        // even. BoundingBox truncates with a cast instead, so at X 10.6 this box
                        // starts at 11 while the bounding box starts from 10.
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X),
                            Convert.ToInt32(currentPosition.Y + 36),
                            16,
                            16);
                    case MovementStateEnum.DuckingRight:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 32),
                            Convert.ToInt32(currentPosition.Y + 36),
                            16,
                            16);
                    case MovementStateEnum.WalkingLeft:
                    case MovementStateEnum.StandingLeft:
                    case MovementStateEnum.JumpingLeft:
                    case MovementStateEnum.FallingLeft:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X),
                            Convert.ToInt32(currentPosition.Y + 22),
                            16,
                            16);
                    case MovementStateEnum.WalkingRight:
                    case MovementStateEnum.StandingRight:
                    case MovementStateEnum.JumpingRight:
                    case MovementStateEnum.FallingRight:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 32),
                            Convert.ToInt32(currentPosition.Y + 22),
                            16,
                            16);
                    case MovementStateEnum.JumpingDownLeft:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 18),
                            Convert.ToInt32(currentPosition.Y + 48),
                            16,
                            16);
                    case MovementStateEnum.JumpingDownRight:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 12),
                            Convert.ToInt32(currentPosition.Y + 48),
                            16,
                            16);
                    case MovementStateEnum.WalkingLeftDown:
                    case MovementStateEnum.StandingLeftDown:
                    case MovementStateEnum.JumpingLeftDown:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 6),
                            Convert.ToInt32(currentPosition.Y + 40),
                            16,
                            16);
                    case MovementStateEnum.WalkingLeftUp:
                    case MovementStateEnum.StandingLeftUp:
                    case MovementStateEnum.JumpingLeftUp:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X),
                            Convert.ToInt32(currentPosition.Y),
                            16,
                            16);
                    case MovementStateEnum.WalkingRightDown:
                    case MovementStateEnum.StandingRightDown:
                    case MovementStateEnum.JumpingRightDown:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 22),
                            Convert.ToInt32(currentPosition.Y + 40),
                            16,
                            16);
                    case MovementStateEnum.WalkingRightUp:
                    case MovementStateEnum.StandingRightUp:
                    case MovementStateEnum.JumpingRightUp:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 32),
                            Convert.ToInt32(currentPosition.Y),
                            16,
                            16);
                    case MovementStateEnum.LookingUpLeft:
                    case MovementStateEnum.JumpingUpLeft:
                        // This is the only case that is 18 high. It starts 2 pixels above the
                        // position.
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 18),
                            Convert.ToInt32(currentPosition.Y - 2),
                            16,
                            18);
                    case MovementStateEnum.LookingUpRight:
                    case MovementStateEnum.JumpingUpRight:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X + 10),
                            Convert.ToInt32(currentPosition.Y),
                            16,
                            16);
                    // Any movement state not listed here puts the gun at the player's top-left
                    // corner.
                    default:
                        return new Rectangle(
                            Convert.ToInt32(currentPosition.X),
                            Convert.ToInt32(currentPosition.Y),
                            16,
                            16);
                }
            }
        }
        /// <summary>
        /// Gets or sets the current count until the next life for the player.
        /// </summary>
        public Single NewLifeCount
        {
            // Counted in Update calls, not seconds. ResetNewLife sets it to 100, and Update takes
            // one off per call while the status is NewLife.
            get { return newLifeCount; }
            set { newLifeCount = value; }
        }
        /// <summary>
        /// Gets or sets the current status of the player (alive, dying, etc...)
        /// </summary>
        public Status CurrentStatus
        {
            get { return playerStatus; }
            set { playerStatus = value; }
        }
        /// <summary>
        /// Gets or sets the current jump timer.
        /// </summary>
        public float CurrentJumpTimer
        {
            get { return localJumpTimer; }
            set { localJumpTimer = value; }
        }
        /// <summary>
        /// Gets or sets the index that the game is playing for.
        /// </summary>
        public PlayerIndex? playerIndex
        {
            // Null when the constructor was given a number other than the four players. Update
            // then returns at once for this player.
            get { return currentPlayerIndex; }
            set { currentPlayerIndex = value; }
        }
        /// <summary>
        /// Gets or sets the identifier for the current player number.
        /// </summary>
        public PlayerNumber CurrentPlayerNumber
        {
            get { return playerNumber; }
            set { playerNumber = value; }
        }
        /// <summary>
        /// Gets or sets the next life score that must be reached.
        /// </summary>
        public Int32 NextLifeScore
        {
            // CheckScore gives a life only when Score is strictly above this, then raises it by
            // nextLifeAmount.
            get { return nextLifeScore; }
            set { nextLifeScore = value; }
        }
        /// <summary>
        /// Gets or sets the invinsibility timer.
        /// </summary>
        public Single InvinsibilityTimer
        {
            // Seconds. Update counts it down and then returns an Invinsible player to Normal.
            // StatusColor flashes it during the last 2 seconds.
            get { return invinsibilityTimer; }
            set { invinsibilityTimer = value; }
        }
        /// <summary>
        /// Gets the bounding box of the player for collision management.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                // Each case insets the source rectangle. It trims 20 off the width and 10 off the
                // top, and moves X by 5 facing right or 15 facing left. For a 48-wide source at X
                // 100 facing right, the box runs from 105 to 133.
                switch (movementState) 
                {
                    case MovementStateEnum.JumpingRight:
                    case MovementStateEnum.JumpingRightUp:
                    case MovementStateEnum.JumpingRightDown:
                    case MovementStateEnum.JumpingUpRight:
                    case MovementStateEnum.JumpingDownRight:
                        // The casts truncate, so a position of 10.9 counts as 10.
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.FallingRight:
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.JumpingLeft:
                    case MovementStateEnum.JumpingLeftUp:
                    case MovementStateEnum.JumpingLeftDown:
                    case MovementStateEnum.JumpingUpLeft:
                    case MovementStateEnum.JumpingDownLeft:
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.FallingLeft:
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.LookingUpLeft:
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.LookingUpRight:
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.StandingLeft:
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.StandingRight:
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.WalkingLeft:
                    case MovementStateEnum.WalkingLeftUp:
                    case MovementStateEnum.WalkingLeftDown:
                    case MovementStateEnum.StandingLeftUp:
                    case MovementStateEnum.StandingLeftDown:
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.WalkingRight:
                    case MovementStateEnum.WalkingRightUp:
                    case MovementStateEnum.WalkingRightDown:
                    case MovementStateEnum.StandingRightUp:
                    case MovementStateEnum.StandingRightDown:
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 10, source.Width - 20, source.Height - 10);
                    case MovementStateEnum.DuckingLeft:
                        // Ducking drops the top of the box by 30 and cuts its height by 25, so a
                        // low shot still connects.
                        return new Rectangle((int)currentPosition.X + 15, (int)currentPosition.Y + 30, source.Width - 20, source.Height - 25);
                    case MovementStateEnum.DuckingRight:
                        return new Rectangle((int)currentPosition.X + 5, (int)currentPosition.Y + 30, source.Width - 20, source.Height - 25);
                    default:
                        // Any state not listed collides with the whole source rectangle, with no
                        // inset.
                        return new Rectangle((int)currentPosition.X, (int)currentPosition.Y, source.Width, source.Height);
                }
            }
        }
        /// <summary>
        /// Gets or sets the player shots that the player has alive.
        /// </summary>
        public List<PlayerShot> PlayerShots = new List<PlayerShot>();
        /// <summary>
        /// Gets or sets the rumble object for the player.
        /// </summary>
        public Rumble rumbleObject = new Rumble();
        /// <summary>
        /// Gets or sets the level bonuses for the player.
        /// </summary>
        public LevelBonuses Bonuses
        {
            get { return levelBonuses; }
            set { levelBonuses = value; }
        }
        /// <summary>
        /// Gets or sets the particle effects for the player.
        /// </summary>
        public Particles ParticleEffects
        {
            get { return particles; }
            set { particles = value; }
        }
        /// <summary>
        /// Gets or sets the current shot type for the player.
        /// </summary>
        public PlayerShot.ShotType CurrentShotType
        {
            get { return shotType; }
            set { shotType = value; }
        }
        /// <summary>
        /// Gets or sets the total kills for the player.
        /// </summary>
        public Int32 Kills
        {
            get { return kills; }
            set { kills = value; }
        }
        #endregion

        #region Colors
        /// <summary>
        /// Fully opaque green, used by StatusColor while the player is invinsible.
        /// </summary>
        private Color invinsibleColor = new Color(0, 255, 0, 255);
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a player object.
        /// </summary>
        /// <param name="thisPlayerNumber">The player number to
        /// associate with the player.</param>
        public Player(PlayerNumber thisPlayerNumber)
        {
            //Set the player index and current player of this player object
            if (thisPlayerNumber == PlayerNumber.PlayerOne)
            {
                // Each player number is paired with the gamepad index in the same position. For
                // any other number, playerIndex stays null and CharacterFrames falls back to the
                // first character.
                CurrentPlayerNumber = PlayerNumber.PlayerOne;
                playerIndex = PlayerIndex.One;
            }
            else if (thisPlayerNumber == PlayerNumber.PlayerTwo)
            {
                CurrentPlayerNumber = PlayerNumber.PlayerTwo;
                playerIndex = PlayerIndex.Two;
            }
            else if (thisPlayerNumber == PlayerNumber.PlayerThree)
            {
                CurrentPlayerNumber = PlayerNumber.PlayerThree;
                playerIndex = PlayerIndex.Three;
            }
            else if (thisPlayerNumber == PlayerNumber.PlayerFour)
            {
                CurrentPlayerNumber = PlayerNumber.PlayerFour;
                playerIndex = PlayerIndex.Four;
            }
            // Each death with lives left costs one life in ResetNewLife. Three lives therefore
            // give three respawns, and the fourth death leaves the player Dead.
            Lives = 3;
            Score = 0;
            CurrentItemCount = 0;
            //Set the current position as the starting position
            CurrentPosition = startingPosition;
            //Set the current shot power for the player
            CurrentShotPower = defaultShotPower;
            //Set the current maximum number of shots
            CurrentMaxShots = defaultMaxShots;
            //Set up the jump velocity
            currentJumpVelocity = DEFAULT_JUMP_VELOCITY;
            //Set up the player speed
            PlayerSpeedMax = DEFAULT_PLAYER_SPEED_MAX;
            //Set the current player status as normal, ready to play
            CurrentStatus = Status.Normal;
            //Start the new life counter back at 0 seconds
            NewLifeCount = 0.0f;
            //Set the new life amount to the static amount
            NextLifeScore = nextLifeAmount;
            //Set the current jump timer to the default jump timer
            CurrentJumpTimer = DEFAULT_JUMP_TIMER;
            //Set the current shot speed to the default shot speed
            CurrentShotSpeed = DEFAULT_SHOT_SPEED;
            //Set the kills to 0
            Kills = 0;
            //Set the current shot type
            CurrentShotType = PlayerShot.ShotType.Normal;
            //The player starts by facing the direction of positive X #'s
            gunDirection.X = 1;
            // Level aim to the right, matching the Right direction and the StandingRight state set
            // below.
            gunDirection.Y = 0;
            //Set the current direction
            CurrentDirection = Direction.Right;
            //No lava collisions have occurred
            lavaCollission = false;
            //No spike collisions have occurred
            spikeCollision = false;
            //Powershot is not set as default
            PowerShot = false;
            //Default kill count is zero
            CurrentKillCounter = 0;
            //Default high kill count is zero
            HighKillCounter = 0;
            //Initialize invinsibility
            InvinsibilityTimer = 0.0f;
            //Initialize the starting position
            startingPosition = new Vector2(0, 0);
            //Initialize the bonuses
            Bonuses = new LevelBonuses();
            //Initialize the movement state to standing right
            movementState = MovementStateEnum.StandingRight;
            //Initialize the particle effects
            ParticleEffects = new Particles();
        }
        #endregion
    }
}
