#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Nasty
{
    /// <summary>
    /// Every enemy needs these methods
    /// </summary>
    public partial class Enemy
    {
        #region Public Vars

        /// <summary>
        /// This is public, while the lobber's gravity below is private and a fifth of its size.
        /// </summary>
        public const float ENEMY_GRAVITY = 1000f;

        /// <summary>
        /// Screen Y grows downward, which is why up is -1.
        /// </summary>
        public const int MOVE_UP = -1;
        /// <summary>
        /// Up and left share -1, and down and right share 1, so a value by itself does not name an
        /// axis. It only means something when applied to the matching X or Y component.
        /// </summary>
        public const int MOVE_DOWN = 1;
        public const int MOVE_LEFT = -1;
        public const int MOVE_RIGHT = 1;

        #endregion

        #region Private Vars
        private const float hurtAnimationTime = 125f;
        private const float enemyBoxInitialCooldown = 3f;
        private const float REDGHOST_MULTIPLY_TIME = 7f;
        private const float DEFAULT_JUMP_AMOUNT = 1.0f;
        private const float LOBBER_GRAVITY = 200f;
        private const float DR_SLUG_CREATE_ENEMY_TIME = 2f;
        private const float DR_SLUG_FLYING_TIMER = 1.5f;
        private const float DR_SLUG_CHARGE_TIME = 10f;

        private Vector2 currentPosition;
        private Vector2 previousPosition1;
        private Vector2 previousPosition2;
        private Vector2 previousPosition3;

        private Direction currentDirection;
        private enemyType currentType;
        private enemyMode currentMode;
        private enemyMode previousMode;

        private string name;
        private Color drawColor;
        private bool shotFired;
        private bool inPursuit;
        private int hitPoints;
        private int points;
        private int maxFallingSpeed;

        private Vector2 shotDirection;
        private Vector2 shotSpeed;
        private Vector2 enemySpeed;
        private Vector2 enemyDirection;
        private Vector2 futurePosition;
        private Vector2 initialShotSpeed;

        private int enemyCount;
        private int currentCount;
        private float shotTime;
        private float cooldown;
        private float rampUp;
        private float warpOutTimer;
        private float warpInTimer;
        private float movementTimer;
        private float elapsed;
        private float noShotCounter;

        private Movement movementState;

        private Rectangle enemySize;
        private Rectangle source;
        private Rectangle slugRectange;
        private Rectangle ghostRectangle;
        private Rectangle healthMeterSource;
        private Rectangle shotDetectionRectangle;
      
        private Particles particles;
        private Particles warpParticles;

        private Texture2D angryGuyTextureRight1;
        private Texture2D angryGuyTextureRight2;
        private Texture2D angryGuyTextureRight3;
        private Texture2D angryGuyTextureLeft1;
        private Texture2D angryGuyTextureLeft2;
        private Texture2D angryGuyTextureLeft3;
        private Texture2D ghostTextureRight;
        private Texture2D ghostTextureLeft;
        private Texture2D ghostAttackingRight;
        private Texture2D ghostAttackingLeft;
        private Texture2D greenGhostTextureRight;
        private Texture2D greenGhostTextureLeft;
        private Texture2D greenGhostAttackingLeft;
        private Texture2D greenGhostAttackingRight;
        private Texture2D greenGhostSmallTextureRight;
        private Texture2D greenGhostSmallTextureLeft;
        private Texture2D cloud1Texture;
        private Texture2D cloud2Texture;
        private Texture2D SlugTextureRight1;
        private Texture2D SlugTextureRight2; 
        private Texture2D SlugTextureLeft1;
        private Texture2D SlugTextureLeft2;
        private Texture2D genericSlugTextureRight1;
        private Texture2D genericSlugTextureRight2;
        private Texture2D genericSlugTextureLeft1;
        private Texture2D genericSlugTextureLeft2;
        private Texture2D ghostKingTextureRight;
        private Texture2D ghostKingTextureLeft;
        private Texture2D BugRight1;
        private Texture2D BugRight2;
        private Texture2D BugRight3;
        private Texture2D BugLeft1;
        private Texture2D BugLeft2;
        private Texture2D BugLeft3;
        private Texture2D SentinelTextureRight1;
        private Texture2D SentinelTextureLeft1;
        private Texture2D SentinelTextureRight2;
        private Texture2D SentinelTextureLeft2;
        private Texture2D SentinelTextureFiringLeft1;
        private Texture2D SentinelTextureFiringLeft2;
        private Texture2D SentinelTextureFiringRight1;
        private Texture2D SentinelTextureFiringRight2;
        private Texture2D SentinelLobberTextureRight1;
        private Texture2D SentinelLobberTextureLeft1;
        private Texture2D SentinelLobberTextureRight2;
        private Texture2D SentinelLobberTextureLeft2;
        private Texture2D SentinelLobberTextureFiringLeft1;
        private Texture2D SentinelLobberTextureFiringLeft2;
        private Texture2D SentinelLobberTextureFiringRight1;
        private Texture2D SentinelLobberTextureFiringRight2;
        private Texture2D moreAngryGuyTextureRight1;
        private Texture2D moreAngryGuyTextureRight2;
        private Texture2D moreAngryGuyTextureRight3;
        private Texture2D moreAngryGuyTextureLeft1;
        private Texture2D moreAngryGuyTextureLeft2;
        private Texture2D moreAngryGuyTextureLeft3;
        private Texture2D MostAngryGuyTextureRight1;
        private Texture2D MostAngryGuyTextureRight2;
        private Texture2D MostAngryGuyTextureRight3;
        private Texture2D MostAngryGuyTextureLeft1;
        private Texture2D MostAngryGuyTextureLeft2;
        private Texture2D MostAngryGuyTextureLeft3;
        private Texture2D EnemyBoxTexture1;
        private Texture2D EnemyBoxTexture2;
        private Texture2D EnemyBoxFire1;
        private Texture2D EnemyBoxFire2;
        private Texture2D CannonBossRight1;
        private Texture2D CannonBossRight2;
        private Texture2D CannonBossRight3;
        private Texture2D CannonBossRight4;
        private Texture2D CannonBossRight5;
        private Texture2D CannonBossLeft1;
        private Texture2D CannonBossLeft2;
        private Texture2D CannonBossLeft3;
        private Texture2D CannonBossLeft4;
        private Texture2D CannonBossLeft5;
        private Texture2D CannonCoverRight1;
        private Texture2D CannonCoverRight2;
        private Texture2D CannonCoverLeft1;
        private Texture2D CannonCoverLeft2;
        private Texture2D CannonBossRight1Moving;
        private Texture2D CannonBossRight2Moving;
        private Texture2D CannonBossRight3Moving;
        private Texture2D CannonBossRight4Moving;
        private Texture2D CannonBossRight5Moving;
        private Texture2D CannonBossLeft1Moving;
        private Texture2D CannonBossLeft2Moving;
        private Texture2D CannonBossLeft3Moving;
        private Texture2D CannonBossLeft4Moving;
        private Texture2D CannonBossLeft5Moving;
        private Texture2D landSharkRight;
        private Texture2D landSharkLeft;
        private Texture2D DoomBolt1;
        private Texture2D DoomBolt2;
        private Texture2D DoomBolt3;
        private Texture2D ShrubJumping;
        private Texture2D ShrubStanding;
        private Texture2D MiniCannonRight1;
        private Texture2D MiniCannonRight2;
        private Texture2D MiniCannonRight3;
        private Texture2D MiniCannonLeft1;
        private Texture2D MiniCannonLeft2;
        private Texture2D MiniCannonLeft3;
        private Texture2D SnakeBossHead1;
        private Texture2D SnakeBossHead2;
        private Texture2D SnakeBossHead3;
        private Texture2D SnakeBossHead4;
        private Texture2D SnakeBossHead1b;
        private Texture2D SnakeBossHead2b;
        private Texture2D SnakeBossHead3b;
        private Texture2D SnakeBossHead4b;
        private Texture2D SnakeBossHead1Hit1;
        private Texture2D SnakeBossHead1Hit2;
        private Texture2D SnakeBossHead1Hit3;
        private Texture2D SnakeBossHead2Hit1;
        private Texture2D SnakeBossHead2Hit2;
        private Texture2D SnakeBossHead2Hit3;
        private Texture2D SnakeBossHead3Hit1;
        private Texture2D SnakeBossHead3Hit2;
        private Texture2D SnakeBossHead3Hit3;
        private Texture2D SnakeBossHead4Hit1;
        private Texture2D SnakeBossHead4Hit2;
        private Texture2D SnakeBossHead4Hit3;
        private Texture2D SnakeBossBody1;
        private Texture2D SnakeBossBody1Orange1;
        private Texture2D SnakeBossBody1Orange2;
        private Texture2D SnakeBossBody1Orange3;
        private Texture2D RedGhostLeft;
        private Texture2D RedGhostRight;
        private Texture2D RedGhostAttackingLeft;
        private Texture2D RedGhostAttackingRight;
        private Texture2D DrSlugFlyingOpen;
        private Texture2D DrSlugFlyingClosed1;
        private Texture2D DrSlugFlyingClosed2;
        private Texture2D DrSlugFlyingClosed3;
        private Texture2D DrSlugFlyingClosed4;
        private Texture2D DrSlugChargingLeft;
        private Texture2D DrSlugChargingRight;
        private Texture2D DrSlugArmsUp;
        
        private Texture2D slugShot1;
        private Texture2D BlackTexture;
        private Texture2D HealthMeter;
        private Texture2D lastEnemyTexture;
        private SpriteFont bossSpriteFont;
        private Player.PlayerNumber lastPlayerTarget;

        private bool leavesItems;
        private float previousPositionCount;
        private int createEnemyCount;

        private Vector2 weighpoint1;
        private Vector2 weighpoint2;
        private int childNumber;
        private List<Waypoint> waypoints;
        private bool addWaypoint;
        private Vector2 weighpoint3;
        private bool allowDamage;
        private float shotTimer;
        private bool createEnemy;
        private bool frozen;
        private bool justDestroyed;
        private int shotCount;
        private int turnAroundCounter;
        private PlayerIndex currentTarget;
        private bool dropItems;
        private List<Item> itemsToDrop;
        private bool isTail;
        private int totalHitPoints;
        private Vector2 parentDirection;
        private Vector2 parentPosition;
        private float nearestChild;
        private float bodyDestroyedTimer;

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Current position of the enemy
        /// </summary>
        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        /// <summary>
        /// The direction the enemy is currently facing
        /// </summary>
        public Direction CurrentDirection
        {
            get { return currentDirection; }
            set { currentDirection = value; }
        }

        /// <summary>
        /// Variable that defines the enemy type
        /// </summary>
        public enemyType EnemyType
        {
            get { return currentType; }
            set { currentType = value; }
        }

        /// <summary>
        /// Current state of the enemy
        /// </summary>
        public enemyState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        /// <summary>
        /// Current directional movement
        /// </summary>
        public Vector2 EnemyDirection
        {
            get { return enemyDirection; }
            set { enemyDirection = value; }
        }

        /// <summary>
        /// Movement timer for various enemies
        /// </summary>
        public float MovementTimer
        {
            get { return movementTimer; }
            set { movementTimer = value; }
        }

        /// <summary>
        /// Size/placement of a boss or enemy on the field. This size is updated
        /// when the enemy is hurt so the player knows when the enemy is hit
        /// </summary>
        public Rectangle EnemySize
        {
            get { return enemySize; }
            set { enemySize = value; }
        }

        /// <summary>
        /// Used to determine enemy actions. Is it attacking, retreating,
        /// intimidated, etc.
        /// </summary>
        public enemyMode CurrentMode
        {
            get { return currentMode; }
            set { currentMode = value; }
        }

        /// <summary>
        /// Enemy's previous mode
        /// </summary>
        public enemyMode PreviousMode
        {
            get { return previousMode; }
            set { previousMode = value; }
        }

        /// <summary>
        /// Hit points of an enemy when it is destroyed
        /// </summary>
        public int HitPoints
        {
            get { return hitPoints; }
            set { hitPoints = value; }
        }

        /// <summary>
        /// Variable used as a lull or a notated slowdown
        /// </summary>
        public float CoolDown
        {
            get { return cooldown; }
            set { cooldown = value; }
        }

        /// <summary>
        /// Last used enemy texture
        /// </summary>
        public Texture2D LastEnemyTexture
        {
            // There is no setter, so the last texture can only be changed from inside Enemy.
            get { return lastEnemyTexture; }
        }

        /// <summary>
        /// First waypoint the enemy reaches
        /// </summary>
        public Vector2 Weighpoint1
        {
            get { return weighpoint1; }
            set { weighpoint1 = value; }
        }

        /// <summary>
        /// Second waypoint the enemy reaches
        /// </summary>
        public Vector2 Weighpoint2
        {
            get { return weighpoint2; }
            set { weighpoint2 = value; }
        }

        /// <summary>
        /// SegmentedBoss Child number
        /// </summary>
        public int ChildNumber
        {
            get { return childNumber; }
            set { childNumber = value; }
        }

        /// <summary>
        /// List of waypoints used to traverse a level with no rigged terrain
        /// </summary>
        public List<Waypoint> Waypoints
        {
            get { return waypoints; }
            set { waypoints = value; }
        }

        /// <summary>
        /// Determines if a new waypoint is added to a previous waypoint or not
        /// </summary>
        public bool AddWaypoint
        {
            get { return addWaypoint; }
            set { addWaypoint = value; }
        }

        /// <summary>
        /// Final waypoint the enemy reaches
        /// </summary>
        public Vector2 Weighpoint3
        {
            get { return weighpoint3; }
            set { weighpoint3 = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Points given to the Player upon destroying the enemy
        /// </summary>
        public int Points
        {
            // There is no setter, so the score value can only be assigned from inside Enemy.
            get { return points; }
        }

        /// <summary>
        /// Used to determine if an enemy can receive damage or not
        /// </summary>
        public bool AllowDamage
        {
            get { return allowDamage; }
            set { allowDamage = value; }
        }

        /// <summary>
        /// Get the middle of any enemy, so that it can be used to determine
        /// which direction to use when firing a shot
        /// </summary>
        public Vector2 Middle
        {
            get
            {
                // source.Width and source.Height are ints, so the halving is integer division and
                // an odd size rounds down before it is added to the float position. At (100, 50)
                // with a 31x20 source this gives (115, 60), not (115.5, 60).
                float x = currentPosition.X + source.Width / 2;
                float y = currentPosition.Y + source.Height / 2;

                return new Vector2(x, y);
            }
        }

        public float ShotTimer
        {
            get { return shotTimer; }
            set { shotTimer = value; }
        }

        public bool CreateEnemy
        {
            get { return createEnemy; }
            set { createEnemy = value; }
        }

        public bool Frozen
        {
            get { return frozen; }
            set { frozen = value; }
        }

        /// <summary>
        /// Use when an enemy is destroyed. Used to spawn
        /// explosions and create items.
        /// </summary>
        public bool JustDetroyed
        {
            get { return justDestroyed; }
            set { justDestroyed = value; }
        }

        /// <summary>
        /// Used for certain enemies that fire multiple shots
        /// </summary>
        public int ShotCount
        {
            get { return shotCount; }
            set { shotCount = value; }
        }

        /// <summary>
        /// A counter used to determine when an enemy should do a
        /// turnaround. Used for quadrant-based enemies.
        /// </summary>
        public int TurnAroundCounter
        {
            get { return turnAroundCounter; }
            set { turnAroundCounter = value; }
        }

        /// <summary>
        /// Used when there are more than one active players. Enemies will
        /// try to follow a specific player, not both
        /// </summary>
        public PlayerIndex CurrentTarget
        {
            get { return currentTarget; }
            set { currentTarget = value; }
        }

        /// <summary>
        /// Determines if an enemy should drop an item or not
        /// </summary>
        public bool DropItems
        {
            get { return dropItems; }
            set { dropItems = value; }
        }

        /// <summary>
        /// A list that is used to keep track of what items an enemy should
        /// drop, if any
        /// </summary>
        public List<Item> ItemsToDrop
        {
            get { return itemsToDrop; }
            set { itemsToDrop = value; }
        }

        /// <summary>
        /// Variable used for some enemies to determine if they are the
        /// tail child (i.e. the last child or the only child of a group)
        /// </summary>
        public bool IsTail
        {
            get { return isTail; }
            set { isTail = value; }
        }

        /// <summary>
        /// Total MaxHp before the enemy was hit. Used to help color-shade
        /// some enemies and give the player more visual queues
        /// </summary>
        public int TotalHitPoints
        {
            get { return totalHitPoints; }
            set { totalHitPoints = value; }
        }

        /// <summary>
        /// Used to determine how a child should move (if at all)
        /// based on its parent's movement
        /// </summary>
        public Vector2 ParentDirection
        {
            get { return parentDirection; }
            set { parentDirection = value; }
        }

        /// <summary>
        /// Used to determine the parent's position in a segmented enemy
        /// </summary>
        public Vector2 ParentPosition
        {
            get { return parentPosition; }
            set { parentPosition = value; }
        }

        /// <summary>
        /// Used to determine the distance to a segmented enemy's
        /// nearest child
        /// </summary>
        public float NearestChild
        {
            get { return nearestChild; }
            set { nearestChild = value; }
        }

        /// <summary>
        /// Timer for the body of a segmented enemy. When the timer is
        /// used, after all the child's are destroyed, the parent's body
        /// is destroyed. A pause before the enemy leaves the map.
        /// </summary>
        public float BodyDestroyedTimer
        {
            get { return bodyDestroyedTimer; }
            set { bodyDestroyedTimer = value; }
        }

        /// <summary>
        /// Damage area. Mostly to determine the area of the gun barrell of
        /// an enemy, so that a player cannot harm the barrell.
        /// </summary>
        public Rectangle DamageArea
        {
            get
            {
                // Every type other than CannonBoss and GhostKing gets this zero-sized rectangle at
                // (0, 0).
                Rectangle temp = new Rectangle();

                // Unlike BoundingBox, these rectangles are not offset by CurrentPosition.
                switch (EnemyType)
                {
                    case enemyType.CannonBoss:
                        // The CannonBoss strip is built from fixed numbers rather than enemySize.
                        // A change to the boss's size will not move or resize it, so these values
                        // must be edited to match.
                        if (CurrentDirection == Direction.Left)
                            temp = new Rectangle(170, 95, 10, 52);
                        else
                            temp = new Rectangle(0, 95, 10, 52);
                        break;
                    case enemyType.GhostKing:
                        // The GhostKing area shrinks with enemySize. At 100x80 it is 62 wide and
                        // 45 high, starting at X 35 when facing left and at X 5 when facing right.
                        // It keeps the same size in both directions.
                        if (CurrentDirection == Direction.Left)
                            temp = new Rectangle(35, 30, enemySize.Width - 38, enemySize.Height - 35);
                        else
                            temp = new Rectangle(5, 30, enemySize.Width - 38, enemySize.Height - 35);
                        break;
                }
                // Callers always receive a rectangle, never null, because Rectangle is a value
                // type.
                return temp;
            }
        }

        /// <summary>
        /// Enemy bounding box. Generally used for all enemies to determine
        /// if the player is coming in contact with them. Sometimes actually
        /// resizes, as the enemy moves. Such as the mini-cannon.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                Rectangle temp;
                switch(EnemyType)
                {
                    case enemyType.GhostKing:
                        // Convert.ToInt32 rounds X to the nearest whole number, with ties going to
                        // even, while the (int) cast on Y truncates. At a position of (10.6, 10.6)
                        // the box starts at X 11 but Y 10.
                        if (CurrentDirection == Direction.Left)
                            temp = new Rectangle(Convert.ToInt32(CurrentPosition.X + 30), (int)CurrentPosition.Y,
                                                  enemySize.Width - 40, enemySize.Height - 5);
                        else
                            temp = new Rectangle(Convert.ToInt32(CurrentPosition.X + 10), (int)CurrentPosition.Y,
                                                  enemySize.Width - 40, enemySize.Height - 5);
                        break;
                    case enemyType.MiniCannon:
                        // The MiniCannon box loses 4 pixels from its width. Facing left it keeps
                        // the left edge and drops the right 4; facing right it shifts 4 in and
                        // keeps the right edge.
                        if (CurrentDirection == Direction.Left)
                            temp = new Rectangle(Convert.ToInt32(CurrentPosition.X), (int)CurrentPosition.Y,
                                                  enemySize.Width - 4, enemySize.Height);
                        else
                            temp = new Rectangle(Convert.ToInt32(CurrentPosition.X + 4), (int)CurrentPosition.Y,
                                                  enemySize.Width - 4, enemySize.Height);
                        break;
                    default:
                        temp = new Rectangle((int)CurrentPosition.X, (int)CurrentPosition.Y,
                                                source.Width, source.Height);
                        // The default box takes its size from source, the current frame's source
                        // rectangle, so it follows whatever frame is selected. The GhostKing and
                        // MiniCannon cases size themselves from enemySize instead.
                        break;
                }

                // Every case assigns temp before the break, and the default case covers all other
                // types, so temp is always set here.
                return temp;
            }
        }

        #endregion
    }
}
