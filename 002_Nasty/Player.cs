#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
#endregion

namespace Nasty
{
    /// <summary>
    /// Information for the player
    /// </summary>
    public partial class Player
    {
        /// <summary>
        /// Screen Y grows downward in XNA, so up is -1 and down is +1. X grows to the right, so
        /// left is -1 and right is +1.
        /// </summary>
        const int MOVE_UP = -1;
        const int MOVE_DOWN = 1;
        const int MOVE_LEFT = -1;
        const int MOVE_RIGHT = 1;

        /// <summary>
        /// These are the starting values for the matching current fields. DefaultShotPower,
        /// DefaultMaxShots and DefaultJumpVelocity expose three of them, so a changed value can be
        /// put back.
        /// </summary>
        const int defaultMaxShots = 5;
        const int defaultShotPower = 30;
        const int DEFAULT_SHOT_SPEED = 800;
        const int DEFAULT_PLAYER_SPEED_MAX = 200;
        const float DEFAULT_SHOTTIMER_SHOT = 0.15f;
        const float DEFAULT_JUMP_VELOCITY = 375.0f;
        const float JUMP_MAXVELOCITY = 600.0f;
        const float GRAVITY_VELOCITY = 35.0f;
        const int nextLifeAmount = 10000;
        const float DEFAULT_JUMP_TIMER = 0.25f;
        const float DEFAULT_DYING_TIMER = 1.0f;

        int lives = 0;
        int score = 0;
        int currentShotPower;
        int currentMaxShots;
        float currentJumpVelocity;
        bool onGround = false;
        bool lavaCollission;
        bool spikeCollision;

        Vector2 startingPosition;
        /// <summary>
        /// This is derived from the frame size and scale whenever Source is set. That setter places
        /// it at 0,0, so only Width and Height carry meaning. PlayerSize can still overwrite it
        /// with any rectangle until Source is set again.
        /// </summary>
        Rectangle playerSize;
        Rectangle source; //current underlying animation frame display rectangle


        //Common textures
        #region texture declarations 
        Texture2D guyStandingRight;
        Texture2D guyStandingLeft;
        Texture2D walkingLeft1;
        Texture2D walkingLeft2;
        Texture2D walkingLeft3;
        Texture2D walkingLeft4;
        Texture2D walkingLeft5;
        Texture2D walkingLeft6;
        Texture2D walkingRight1;
        Texture2D walkingRight2;
        Texture2D walkingRight3;
        Texture2D walkingRight4;
        Texture2D walkingRight5;
        Texture2D walkingRight6;
        Texture2D guyWalkingRightDown1;
        Texture2D guyWalkingRightDown2;
        Texture2D guyWalkingRightDown3;
        Texture2D guyWalkingRightDown4;
        Texture2D guyWalkingRightDown5;
        Texture2D guyWalkingRightDown6;
        Texture2D guyWalkingRightUp1;
        Texture2D guyWalkingRightUp2;
        Texture2D guyWalkingRightUp3;
        Texture2D guyWalkingRightUp4;
        Texture2D guyWalkingRightUp5;
        Texture2D guyWalkingRightUp6;
        Texture2D guyWalkingLeftDown1;
        Texture2D guyWalkingLeftDown2;
        Texture2D guyWalkingLeftDown3;
        Texture2D guyWalkingLeftDown4;
        Texture2D guyWalkingLeftDown5;
        Texture2D guyWalkingLeftDown6;
        Texture2D guyWalkingLeftUp1;
        Texture2D guyWalkingLeftUp2;
        Texture2D guyWalkingLeftUp3;
        Texture2D guyWalkingLeftUp4;
        Texture2D guyWalkingLeftUp5;
        Texture2D guyWalkingLeftUp6;
        Texture2D guyShootingUpRight;
        Texture2D guyShootingUpLeft;
        Texture2D guyDuckingRight;
        Texture2D guyDuckingLeft;
        Texture2D guyJumpingRight;
        Texture2D guyJumpingLeft;
        Texture2D guyJumpingDownLeft;
        Texture2D guyJumpingDownRight;
        Texture2D guyJumpingRightUp;
        Texture2D guyJumpingLeftUp;
        Texture2D guyShootingJumpingUpLeft;
        Texture2D guyShootingJumpingUpRight;
        Texture2D guyShootingJumpingDownLeft;
        Texture2D guyShootingJumpingDownRight;
        Texture2D guyHitRight1;
        Texture2D guyHitRight2;
        Texture2D guyHitRight3;
        Texture2D guyHitLeft1;
        Texture2D guyHitLeft2;
        Texture2D guyHitLeft3;

        Texture2D bobStandingRight;
        Texture2D bobStandingLeft;
        Texture2D bobWalkingLeft1;
        Texture2D bobWalkingLeft2;
        Texture2D bobWalkingLeft3;
        Texture2D bobWalkingLeft4;
        Texture2D bobWalkingLeft5;
        Texture2D bobWalkingLeft6;
        Texture2D bobWalkingRight1;
        Texture2D bobWalkingRight2;
        Texture2D bobWalkingRight3;
        Texture2D bobWalkingRight4;
        Texture2D bobWalkingRight5;
        Texture2D bobWalkingRight6;
        Texture2D bobShootingUpRight;
        Texture2D bobShootingUpLeft;
        Texture2D bobDuckingRight;
        Texture2D bobDuckingLeft;
        Texture2D bobJumpingRight;
        Texture2D bobJumpingLeft;
        Texture2D bobShootingJumpingDownLeft;
        Texture2D bobShootingJumpingDownRight;
        Texture2D bobJumpingDownLeft;
        Texture2D bobJumpingDownRight;
        Texture2D bobJumpingLeftUp;
        Texture2D bobJumpingRightUp;
        Texture2D bobShootingJumpingUpLeft;
        Texture2D bobShootingJumpingUpRight;
        Texture2D bobWalkingLeftDown1;
        Texture2D bobWalkingLeftDown2;
        Texture2D bobWalkingLeftDown3;
        Texture2D bobWalkingLeftDown4;
        Texture2D bobWalkingLeftDown5;
        Texture2D bobWalkingLeftDown6;
        Texture2D bobWalkingRightDown1;
        Texture2D bobWalkingRightDown2;
        Texture2D bobWalkingRightDown3;
        Texture2D bobWalkingRightDown4;
        Texture2D bobWalkingRightDown5;
        Texture2D bobWalkingRightDown6;
        Texture2D bobWalkingRightUp1;
        Texture2D bobWalkingRightUp2;
        Texture2D bobWalkingRightUp3;
        Texture2D bobWalkingRightUp4;
        Texture2D bobWalkingRightUp5;
        Texture2D bobWalkingRightUp6;
        Texture2D bobWalkingLeftUp1;
        Texture2D bobWalkingLeftUp2;
        Texture2D bobWalkingLeftUp3;
        Texture2D bobWalkingLeftUp4;
        Texture2D bobWalkingLeftUp5;
        Texture2D bobWalkingLeftUp6;
        Texture2D bobHitRight1;
        Texture2D bobHitRight2;
        Texture2D bobHitRight3;
        Texture2D bobHitLeft1;
        Texture2D bobHitLeft2;
        Texture2D bobHitLeft3;

        Texture2D player3StandingRight;
        Texture2D player3StandingLeft;
        Texture2D player3WalkingLeft1;
        Texture2D player3WalkingLeft2;
        Texture2D player3WalkingLeft3;
        Texture2D player3WalkingLeft4;
        Texture2D player3WalkingLeft5;
        Texture2D player3WalkingLeft6;
        Texture2D player3WalkingRight1;
        Texture2D player3WalkingRight2;
        Texture2D player3WalkingRight3;
        Texture2D player3WalkingRight4;
        Texture2D player3WalkingRight5;
        Texture2D player3WalkingRight6;
        Texture2D player3ShootingUpRight;
        Texture2D player3ShootingUpLeft;
        Texture2D player3DuckingRight;
        Texture2D player3DuckingLeft;
        Texture2D player3JumpingRight;
        Texture2D player3JumpingLeft;
        Texture2D player3ShootingJumpingDownLeft;
        Texture2D player3ShootingJumpingDownRight;
        Texture2D player3JumpingDownLeft;
        Texture2D player3JumpingDownRight;
        Texture2D player3JumpingLeftUp;
        Texture2D player3JumpingRightUp;
        Texture2D player3ShootingJumpingUpLeft;
        Texture2D player3ShootingJumpingUpRight;
        Texture2D player3WalkingLeftDown1;
        Texture2D player3WalkingLeftDown2;
        Texture2D player3WalkingLeftDown3;
        Texture2D player3WalkingLeftDown4;
        Texture2D player3WalkingLeftDown5;
        Texture2D player3WalkingLeftDown6;
        Texture2D player3WalkingRightDown1;
        Texture2D player3WalkingRightDown2;
        Texture2D player3WalkingRightDown3;
        Texture2D player3WalkingRightDown4;
        Texture2D player3WalkingRightDown5;
        Texture2D player3WalkingRightDown6;
        Texture2D player3WalkingRightUp1;
        Texture2D player3WalkingRightUp2;
        Texture2D player3WalkingRightUp3;
        Texture2D player3WalkingRightUp4;
        Texture2D player3WalkingRightUp5;
        Texture2D player3WalkingRightUp6;
        Texture2D player3WalkingLeftUp1;
        Texture2D player3WalkingLeftUp2;
        Texture2D player3WalkingLeftUp3;
        Texture2D player3WalkingLeftUp4;
        Texture2D player3WalkingLeftUp5;
        Texture2D player3WalkingLeftUp6;
        Texture2D player3HitRight1;
        Texture2D player3HitRight2;
        Texture2D player3HitRight3;
        Texture2D player3HitLeft1;
        Texture2D player3HitLeft2;
        Texture2D player3HitLeft3;

        Texture2D player4StandingRight;
        Texture2D player4StandingLeft;
        Texture2D player4WalkingLeft1;
        Texture2D player4WalkingLeft2;
        Texture2D player4WalkingLeft3;
        Texture2D player4WalkingLeft4;
        Texture2D player4WalkingLeft5;
        Texture2D player4WalkingLeft6;
        Texture2D player4WalkingRight1;
        Texture2D player4WalkingRight2;
        Texture2D player4WalkingRight3;
        Texture2D player4WalkingRight4;
        Texture2D player4WalkingRight5;
        Texture2D player4WalkingRight6;
        Texture2D player4ShootingUpRight;
        Texture2D player4ShootingUpLeft;
        Texture2D player4DuckingRight;
        Texture2D player4DuckingLeft;
        Texture2D player4JumpingRight;
        Texture2D player4JumpingLeft;
        Texture2D player4ShootingJumpingDownLeft;
        Texture2D player4ShootingJumpingDownRight;
        Texture2D player4JumpingDownLeft;
        Texture2D player4JumpingDownRight;
        Texture2D player4JumpingLeftUp;
        Texture2D player4JumpingRightUp;
        Texture2D player4ShootingJumpingUpLeft;
        Texture2D player4ShootingJumpingUpRight;
        Texture2D player4WalkingLeftDown1;
        Texture2D player4WalkingLeftDown2;
        Texture2D player4WalkingLeftDown3;
        Texture2D player4WalkingLeftDown4;
        Texture2D player4WalkingLeftDown5;
        Texture2D player4WalkingLeftDown6;
        Texture2D player4WalkingRightDown1;
        Texture2D player4WalkingRightDown2;
        Texture2D player4WalkingRightDown3;
        Texture2D player4WalkingRightDown4;
        Texture2D player4WalkingRightDown5;
        Texture2D player4WalkingRightDown6;
        Texture2D player4WalkingRightUp1;
        Texture2D player4WalkingRightUp2;
        Texture2D player4WalkingRightUp3;
        Texture2D player4WalkingRightUp4;
        Texture2D player4WalkingRightUp5;
        Texture2D player4WalkingRightUp6;
        Texture2D player4WalkingLeftUp1;
        Texture2D player4WalkingLeftUp2;
        Texture2D player4WalkingLeftUp3;
        Texture2D player4WalkingLeftUp4;
        Texture2D player4WalkingLeftUp5;
        Texture2D player4WalkingLeftUp6;
        Texture2D player4HitRight1;
        Texture2D player4HitRight2;
        Texture2D player4HitRight3;
        Texture2D player4HitLeft1;
        Texture2D player4HitLeft2;
        Texture2D player4HitLeft3;

        Texture2D player1StandingLeftUp;
        Texture2D player2StandingLeftUp;
        Texture2D player3StandingLeftUp;
        Texture2D player4StandingLeftUp;

        Texture2D player1StandingLeftDown;
        Texture2D player2StandingLeftDown;
        Texture2D player3StandingLeftDown;
        Texture2D player4StandingLeftDown;

        Texture2D player1StandingRightUp;
        Texture2D player2StandingRightUp;
        Texture2D player3StandingRightUp;
        Texture2D player4StandingRightUp;

        Texture2D player1StandingRightDown;
        Texture2D player2StandingRightDown;
        Texture2D player3StandingRightDown;
        Texture2D player4StandingRightDown;
        #endregion

        Texture2D lastPlayerTexture;

        KeyboardState previousKeyboardState;
        GamePadState previousGamePadState;

        /// <summary>
        /// The player starts facing right, the same as currentDirection, so the two agree before
        /// any input arrives.
        /// </summary>
        Direction previousDirection = Direction.Right;
        MovementStateEnum movementState;

        ContentManager mContentManager;

        Texture2D BlackTexture;

        KeyboardState currentKeyboardState;
        GamePadState currentGamePadState;


        //Used to control shot speed and shot delay
        int currentShotSpeed = DEFAULT_SHOT_SPEED;

        int playerSpeedMax = DEFAULT_PLAYER_SPEED_MAX;

        int shotsFired;
        int shotsHit;
        int currentKillCounter;
        int highKillCounter;

        //Used to denote direction and animate
        Direction currentDirection = Direction.Right;

        int currentItemCount = 0;

        Vector2 endingPosition = Vector2.Zero;


        float gameWindowFloor;
        bool powerShot = false;

        Status playerStatus = Status.Normal;

        float hitStunTimer = DEFAULT_DYING_TIMER;
        /// <summary>
        /// This is nullable so that the player can have no controller index at all. Read it through
        /// HasValue or a null check: .Value throws while it is null.
        /// </summary>
        PlayerIndex? currentPlayerIndex = null;
        PlayerNumber playerNumber;

        int extraLives;
        int nextLifeScore;
        int kills;
        float newLifeCount;
        float invinsibilityTimer;

        int lastXSpeed;

        float localJumpTimer = DEFAULT_JUMP_TIMER;

        LevelBonuses levelBonuses;

        Particles particles;
        /// <summary>
        /// A new player fires normal shots until shotType is changed.
        /// </summary>
        PlayerShot.ShotType shotType = PlayerShot.ShotType.Normal;

        /// <summary>
        /// Gets or sets the player's position in relation to the world.
        /// </summary>
        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        /// <summary>
        /// The current direction the player is facing.
        /// That could be the direction they're shooting, moving, or even jumping against a wall.
        /// </summary>
        public Direction CurrentDirection
        {
            get { return currentDirection; }
            set { currentDirection = value; }
        }

        /// <summary>
        /// Gets or sets the player's current movement state.
        /// That will allow the player to animate when moving a direction or jumping.
        /// It will also allow the player to animate when shooting in a direction.
        /// The direction is determined by the CurrentDirection property.
        /// </summary>
        public MovementStateEnum MovementState
        {
            get { return movementState; }
            set { movementState = value; }
        }

        /// <summary>
        /// Gets or sets the current number of lives the player has.
        /// </summary>
        public int Lives
        {
            get { return lives; }
            // The value is stored exactly as given. The setter does not keep the count at zero or
            // above.
            set { lives = value; }
        }

        /// <summary>
        /// Gets or sets the player's score.
        /// </summary>
        public int Score
        {
            get { return score; }
            // The value is stored as given. There is no negative or overflow check, and int
            // addition past 2,147,483,647 wraps in unchecked arithmetic.
            set { score = value; }
        }

        /// <summary>
        /// Gets or sets the player's shot power. How much health the shot takes away.
        /// </summary>
        public int CurrentShotPower
        {
            get { return currentShotPower; }
            set { currentShotPower = value; }
        }

        /// <summary>
        /// Gets or sets the player's current maximum number of active shots.
        /// </summary>
        public int CurrentMaxShots
        {
            get { return currentMaxShots; }
            set { currentMaxShots = value; }
        }

        /// <summary>
        /// Gets or sets the current number of prize items
        /// the player has collected on a particular level.
        /// </summary>
        public int CurrentItemCount
        {
            get { return currentItemCount; }
            set { currentItemCount = value; }
        }

        /// <summary>
        /// Gets or sets the player's current jump speed.
        /// </summary>
        public float CurrentJumpVelocity
        {
            get { return currentJumpVelocity; }
            set { currentJumpVelocity = value; }
        }

        /// <summary>
        /// Gets the default jump speed.
        /// </summary>
        public float DefaultJumpVelocity
        {
            // This returns the constant, so changing CurrentJumpVelocity never alters it. Use it
            // to restore the default jump.
            get { return DEFAULT_JUMP_VELOCITY; }
        }

        /// <summary>
        /// Gets the default player shot power.
        /// </summary>
        public int DefaultShotPower
        {
            get { return defaultShotPower; }
        }

        /// <summary>
        /// Gets the default maximum number of shots a player can have active.
        /// </summary>
        public int DefaultMaxShots
        {
            get { return defaultMaxShots; }
        }

        /// <summary>
        /// Gets or sets the current speed of the shot.
        /// </summary>
        public int CurrentShotSpeed
        {
            // The shot speed begins at DEFAULT_SHOT_SPEED (800), not zero.
            get { return currentShotSpeed; }
            set { currentShotSpeed = value; }
        }

        /// <summary>
        /// If this is the first time for the current level, this is the starting position
        /// for the player. If this is replaying from a death, this will the be respawn position
        /// on the level.
        /// </summary>
        public Vector2 StartingPosition
        {
            get { return startingPosition; }
            set { startingPosition = value; }
        }

        /// <summary>
        /// Gets or sets the ending position.
        /// </summary>
        public Vector2 EndingPosition
        {
            get { return endingPosition; }
            set { endingPosition = value; }
        }

        /// <summary>
        /// Gets or sets the player size rectangle.
        /// </summary>
        public Rectangle PlayerSize
        {
            get { return playerSize; }
            set { playerSize = value; }
        }

        /// <summary>
        /// Gets or sets whether the power shot is active (upgraded powers).
        /// Ex: piercing through enemies, bonus score, spread shot, etc.
        /// </summary>
        public bool PowerShot
        {
            get { return powerShot; }
            set { powerShot = value; }
        }

        /// <summary>
        /// Gets whether the player is touching the ground or a floor tile.
        /// </summary>
        public bool OnGround
        {
            // There is no setter. onGround is private, so only Player's own code can change it,
            // and it starts false.
            get { return onGround; }
        }

        /// <summary>
        /// Gets or sets the maximum speed the player can move horizontally.
        /// </summary>
        public int PlayerSpeedMax
        {
            // The maximum starts at DEFAULT_PLAYER_SPEED_MAX (200). The setter accepts any value,
            // including zero or negative.
            get { return playerSpeedMax; }
            set { playerSpeedMax = value; }
        }

        /// <summary>
        /// Gets or sets the current player texture for the player.
        /// </summary>
        public Texture2D LastPlayerTexture
        {
            get { return lastPlayerTexture; }
            set { lastPlayerTexture = value; }
        }

        /// <summary>
        /// Gets or sets the current player movement speed horizontally.
        /// </summary>
        public Vector2 PlayerSpeed
        {
            // This accessor applies no clamp against PlayerSpeedMax. It is a Vector2, while the
            // maximum is a single int.
            get { return playerSpeed; }
            set { playerSpeed = value; }
        }

        /// <summary>
        /// Gets or sets the scaling amount for the player sprite, will control how large the player is.
        /// </summary>
        public float Scale
        {
            // Changing the scale does not resize PlayerSize on its own. Set Scale before Source,
            // or set Source again afterwards; otherwise the size keeps the old factor.
            get { return scale; }
            set { scale = value; }

        }

        /// <summary>
        /// Gets or sets the number of shots the player is fired for a particular level.
        /// </summary>
        public int ShotsFired
        {
            // ShotsFired and ShotsHit are independent counters. Nothing here keeps ShotsHit at or
            // below ShotsFired, and a ratio of the two needs a guard for zero shots fired.
            get { return shotsFired; }
            set { shotsFired = value; }
        }

        /// <summary>
        /// Gets or sets the number of shots that have hit for a particular level.
        /// </summary>
        public int ShotsHit
        {
            get { return shotsHit; }
            set { shotsHit = value; }
        }

        /// <summary>
        /// Gets or sets the player's current amount of successful kills without dying.
        /// </summary>
        public int CurrentKillCounter
        {
            get { return currentKillCounter; }
            set { currentKillCounter = value; }
        }

        /// <summary>
        /// Gets or sets the player's highest amount of successful kills without dying.
        /// </summary>
        public int HighKillCounter
        {
            // This is not tied to CurrentKillCounter. The setter stores whatever it is given, so
            // raising it on a new best is up to the caller.
            get { return highKillCounter; }
            set { highKillCounter = value; }
        }

        /// <summary>
        /// Gets or sets the source rectangle. This is what is used for animation, as all character textures are a single group.
        /// A source rectangle is used to denote which part of the overall texture to use for display.
        /// There is width, height, and an x and y starting position.
        /// </summary>
        public Rectangle Source
        {
            get { return source; }
            set
            {
                // source is assigned first because the size below is read from it.
                source = value;
                // Example: a 32x48 frame at scale 1.5 gives a 48x72 size. The int cast truncates,
                // so a 33 pixel width at 1.5 becomes 49, not 50.
                playerSize = new Rectangle(0, 0, (int)(source.Width * scale), (int)(source.Height * scale));
            }
        }
    }
}
