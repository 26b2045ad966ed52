/*
 * Builds one enemy of a chosen enemyType, giving it its stats, textures, particle effects and
 * collision box in a single constructor call. The field initializers run before the constructor
 * body, so the speed and colour fields below can already be read inside the switch. The
 * constructor first sets what every enemy shares: black texture, boss font, two particle systems,
 * an empty waypoint list and flags. A switch on EnemyType then fills in each kind's hit points,
 * score, speed, timers and textures, and for some kinds a fixed set of Enemy_Shot objects created
 * in the Destroyed state. Each case ends by sizing the source rectangle and enemySize from one of
 * its textures, and AddItemsToDrop runs last for every kind.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Nasty
{
    public partial class Enemy
    {
        /// <summary>
        /// Shot objects owned by this enemy. The constructor fills it only for Cloud (two lightning
        /// bolts), MostAngryGuy (eight sentinel shots) and DoomBoltBoss (seven doom shots), and
        /// every other kind starts with an empty list. It is public, so code outside the class
        /// reaches this same list.
        /// </summary>
        public List<Enemy_Shot> enemyShots = new List<Enemy_Shot>();
        /// <summary>
        /// Starts at zero, and the DrSlug case sets it to zero again explicitly.
        /// </summary>
        private float animationTimer = 0f;
        /// <summary>
        /// Starts at zero for every kind; the DoomBolt and DoomBoltBoss cases also clear it
        /// explicitly.
        /// </summary>
        private float chaseTimer = 0f;
        /// <summary>
        /// Multiplier applied to texture width and height when enemySize is built; the source
        /// rectangle never uses it. At 1.0 a 48×32 texture gives a 48×32 box, since (int)(48 *
        /// 1.0f) is 48. The MostAngryGuy, DoomBolt and DoomBoltBoss cases build their boxes without
        /// it, so changing this value would not resize those kinds.
        /// </summary>
        private float scale = 1.0f;
        private float hurtAnimationTimer = 0f;
        /// <summary>
        /// Faster speed pair kept for Dr. Slug: 450 horizontal and 100 vertical, against 200 and 25
        /// for the normal pair. The constructor starts that boss on the normal pair and does not
        /// assign this one.
        /// </summary>
        private Vector2 DR_SLUG_CHARGING_SPEED = new Vector2(450, 100);
        /// <summary>
        /// Starting speed for DrSlug. Vector2 is a struct, so assigning it to enemySpeed copies the
        /// value, and later changes to enemySpeed leave this field at 200, 25.
        /// </summary>
        private Vector2 DR_SLUG_NORMAL_SPEED = new Vector2(200, 25);
        /// <summary>
        /// Starts at Vector2.Zero; the constructor does not change it.
        /// </summary>
        private Vector2 lastCollision = Vector2.Zero;
        /// <summary>
        /// Shared starting speed for Ghost, GreenGhost, RedGhost and GreenGhostSmall. Each
        /// assignment copies the struct, so changing enemySpeed later leaves this field at 80, 80.
        /// </summary>
        private Vector2 DEFAULT_GHOST_SPEED = new Vector2(80f, 80f);
        /// <summary>
        /// Starting speed for both DoomBolt and DoomBoltBoss, copied into enemySpeed in the same
        /// way as the ghost default.
        /// </summary>
        private Vector2 DEFAULT_DOOM_BOLT_SPEED = new Vector2(130f, 130f);
        /// <summary>
        /// Another ghost speed pair: faster horizontally (140) and slower vertically (40) than the
        /// 80, 80 default. No case in the constructor assigns it.
        /// </summary>
        private Vector2 PURSUING_GHOST_SPEED = new Vector2(140f, 40f);
        private float DEFAULT_GHOST_SAVE_POSITION = .15f;
        /// <summary>
        /// Fixed at 250, 250 and left unchanged here. It is separate from currentPosition, which is
        /// the value the ghost-like cases copy into their previous-position slots.
        /// </summary>
        private Vector2 startPosition = new Vector2(250f, 250f);
        /// <summary>
        /// Every enemy begins Active, and no case in the switch changes this.
        /// </summary>
        private enemyState currentState = enemyState.Active;
        /// <summary>
        /// White with alpha 225 of 255, so nearly opaque.
        /// </summary>
        private Color ghostColor = new Color(255, 255, 255, 225);
        /// <summary>
        /// Three more whites with falling alpha (75, 50 and 25), each one step more transparent
        /// than the last.
        /// </summary>
        private Color transparentColor1 = new Color(255, 255, 255, 75);
        private Color transparentColor2 = new Color(255, 255, 255, 50);
        private Color transparentColor3 = new Color(255, 255, 255, 25);
        /// <summary>
        /// Reddish colour with alpha 150. It is protected rather than private, so subclasses of
        /// Enemy can read or replace it.
        /// </summary>
        protected Color hurtColor = new Color(255, 100, 100, 150);
        /// <summary>
        /// contentManager supplies every texture, font and particle asset. A missing asset makes
        /// Load throw, so construction fails for that kind. enemyVersion is read only by the Shrub
        /// case, which uses it to pick one of three looks. A kind with no case keeps default stats,
        /// textures, source and enemySize, yet AddItemsToDrop still runs for it.
        /// </summary>
        public Enemy(enemyType initialEnemyType, ContentManager contentManager, int enemyVersion)
        {
            // The switch below reads EnemyType rather than the parameter, so this assignment has
            // to happen before it.
            EnemyType = initialEnemyType;
            // Every enemy starts with CreateEnemy false, whatever its kind.
            CreateEnemy = false;
            // The black texture and the boss font are loaded for every kind, bosses or not. XNA's
            // ContentManager caches assets by name, so many enemies built from the same manager
            // share one instance of each.
            BlackTexture = contentManager.Load<Texture2D>("level_graphics\\Black");
            bossSpriteFont = contentManager.Load<SpriteFont>("fonts\\bossSpriteFont");
            // Load the particles
            particles = new Particles();
            // A second particle system that only the Slug case fills with CreateParticles. For
            // every other kind it stays as freshly constructed.
            warpParticles = new Particles();
            // Each enemy gets its own empty waypoint list; both snake boss cases also start with
            // AddWaypoint false.
            Waypoints = new List<Waypoint>();
            // Flags common to all kinds: not a tail, leaves items, and JustDetroyed false. Only
            // the SlugShot case turns leavesItems off below.
            IsTail = false;
            leavesItems = true;
            JustDetroyed = false;
            // Each case sets hitPoints and points, a speed and any timers, loads its particles and
            // textures, and builds source and enemySize from one texture. The source is that whole
            // texture from 0, 0. An enemyType with no case skips all of this.
            switch (EnemyType)
            {
                // Angry Guy
                case enemyType.AngryGuy:
                    // Angry Guy: 30 hit points and 50 score, with speed 80 on both axes.
                    hitPoints = 30;
                    points = 50;
                    enemySpeed = new Vector2(80f, 80f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.AngryGuy);
                    // Load the texture
                    angryGuyTextureRight1 = contentManager.Load<Texture2D>("enemies\\AngryGuyRight1");
                    // Three frames per facing, six textures in all. The source and box sizes come
                    // only from the first right-facing frame.
                    angryGuyTextureRight2 = contentManager.Load<Texture2D>("enemies\\AngryGuyRight2");
                    angryGuyTextureRight3 = contentManager.Load<Texture2D>("enemies\\AngryGuyRight3");
                    angryGuyTextureLeft1 = contentManager.Load<Texture2D>("enemies\\AngryGuyLeft1");
                    angryGuyTextureLeft2 = contentManager.Load<Texture2D>("enemies\\AngryGuyLeft2");
                    angryGuyTextureLeft3 = contentManager.Load<Texture2D>("enemies\\AngryGuyLeft3");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, angryGuyTextureRight1.Width, angryGuyTextureRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(angryGuyTextureRight1.Width * scale), (int)(angryGuyTextureRight1.Height * scale));
                    break;

                // Ghost
                case enemyType.Ghost:
                    // Ghost: 100 hit points and 200 score, with the shared default ghost speed.
                    hitPoints = 100;
                    points = 200;
                    enemySpeed = DEFAULT_GHOST_SPEED;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.Ghost);
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // The three previous-position slots take currentPosition as it stands during
                    // construction, and the counter starts at zero, so all three slots begin
                    // equal.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    ghostTextureRight = contentManager.Load<Texture2D>("enemies\\ghostRight");
                    // Normal and attacking textures for each facing, four in all; the normal
                    // right-facing one sizes the rectangles.
                    ghostTextureLeft = contentManager.Load<Texture2D>("enemies\\ghostLeft");
                    ghostAttackingRight = contentManager.Load<Texture2D>("enemies\\ghostAttackingRight");
                    ghostAttackingLeft = contentManager.Load<Texture2D>("enemies\\ghostAttackingLeft");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, ghostTextureRight.Width, ghostTextureRight.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(ghostTextureRight.Width * scale), (int)(ghostTextureRight.Height * scale));
                    break;

                // Green Ghost
                case enemyType.GreenGhost:
                    // Green Ghost: 150 hit points and 250 score. Apart from its particle type and
                    // textures, the setup matches the plain Ghost.
                    hitPoints = 150;
                    points = 250;
                    enemySpeed = DEFAULT_GHOST_SPEED;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenGhost);
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Same start as the Ghost: three equal previous-position slots and a zero
                    // counter.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    greenGhostTextureRight = contentManager.Load<Texture2D>("enemies\\greenGhostRight");
                    // Four textures, normal and attacking for each facing; greenGhostTextureRight
                    // sizes source and box.
                    greenGhostTextureLeft = contentManager.Load<Texture2D>("enemies\\greenGhostLeft");
                    greenGhostAttackingRight = contentManager.Load<Texture2D>("enemies\\greenGhostAttackingRight");
                    greenGhostAttackingLeft = contentManager.Load<Texture2D>("enemies\\greenGhostAttackingLeft");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, greenGhostTextureRight.Width, greenGhostTextureRight.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(greenGhostTextureRight.Width * scale), (int)(greenGhostTextureRight.Height * scale));
                    break;

                // Red Ghost
                case enemyType.RedGhost:
                    // Red Ghost: the Ghost's 100 hit points but 250 score. It is the only ghost
                    // whose cooldown starts from REDGHOST_MULTIPLY_TIME.
                    hitPoints = 100;
                    points = 250;
                    enemySpeed = DEFAULT_GHOST_SPEED;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.RedGhost);
                    // Cooldown to set when it chases the player
                    cooldown = REDGHOST_MULTIPLY_TIME;
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set the same way as the other ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    RedGhostRight = contentManager.Load<Texture2D>("enemies\\RedGhostRight");
                    // Four textures in the RedGhost fields, with RedGhostRight used for sizing.
                    RedGhostLeft = contentManager.Load<Texture2D>("enemies\\RedGhostLeft");
                    RedGhostAttackingRight = contentManager.Load<Texture2D>("enemies\\RedGhostAttackingRight");
                    RedGhostAttackingLeft = contentManager.Load<Texture2D>("enemies\\RedGhostAttackingLeft");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, RedGhostRight.Width, RedGhostRight.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(RedGhostRight.Width * scale), (int)(RedGhostRight.Height * scale));
                    break;

                // Green Ghost Small
                case enemyType.GreenGhostSmall:
                    // Green Ghost Small: 10 hit points and 50 score, with the default ghost speed
                    // and a cooldown of 0.5 set below.
                    hitPoints = 10;
                    points = 50;
                    enemySpeed = DEFAULT_GHOST_SPEED;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenGhostSmall);
                    // Cooldown to set when it detroys itself
                    cooldown = 0.5f;
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set the same way as the larger ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    greenGhostSmallTextureRight = contentManager.Load<Texture2D>("enemies\\greenGhostSmallRight");
                    // Only two textures, one per facing, with no attacking frames.
                    greenGhostSmallTextureLeft = contentManager.Load<Texture2D>("enemies\\greenGhostSmallLeft");
                    // Only some kinds set an initial lastEnemyTexture: this one, Slug,
                    // EnemyBoxFire, DoomBolt, DoomBoltBoss, DrSlug and SlugShot. The others leave
                    // the field at its prior value.
                    lastEnemyTexture = greenGhostSmallTextureRight;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, greenGhostSmallTextureRight.Width, greenGhostSmallTextureRight.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(greenGhostSmallTextureRight.Width * scale), (int)(greenGhostSmallTextureRight.Height * scale));
                    break;

                // Cloud
                case enemyType.Cloud:
                    // Cloud: 50 hit points and 200 score, with speed 60 on both axes. Its shots
                    // get speed 40 on y only, direction (0, 10) and a shotTime of 1.5.
                    hitPoints = 50;
                    points = 200;
                    enemySpeed = new Vector2(60f, 60f);
                    // Shot Speed
                    shotSpeed = new Vector2(0f, 40f);
                    // Shot Direction
                    shotDirection = new Vector2(0f, 10f);
                    // Shot Time
                    shotTime = 1.5f;
                    // Particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.Cloud);
                    // Load the texture
                    cloud1Texture = contentManager.Load<Texture2D>("enemies\\Cloud1");
                    // Two cloud textures, with Cloud1 sizing the source and the box.
                    cloud2Texture = contentManager.Load<Texture2D>("enemies\\Cloud2");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, cloud1Texture.Width, cloud1Texture.Height);
                    // Built the same way as most kinds: at scale 1.0 the box equals the Cloud1
                    // texture size.
                    enemySize = new Rectangle(0, 0, (int)(cloud1Texture.Width * scale), (int)(cloud1Texture.Height * scale));
                    // Create the lightning bolts
                    Enemy_Shot enemyShot1 = new Enemy_Shot(Enemy_Shot.ShotType.LightningBolt, contentManager);
                    // Both lightning bolts are created now, each loading its own assets through
                    // the same contentManager, and marked Destroyed. The Cloud therefore starts
                    // with two shots in enemyShots, both in the Destroyed state.
                    enemyShot1.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot1);
                    // Second shot enemy lightning bolt
                    Enemy_Shot enemyShot2 = new Enemy_Shot(Enemy_Shot.ShotType.LightningBolt, contentManager);
                    // The second bolt repeats the same steps.
                    enemyShot2.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot2);
                    break;

                // Slug
                case enemyType.Slug:
                    // Slug: 30 hit points and 100 score, with speed 70 horizontally and 0
                    // vertically.
                    hitPoints = 30;
                    points = 100;
                    enemySpeed = new Vector2(70f, 0f);
                    // Increase the falling speed
                    maxFallingSpeed = 350;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.Slug);
                    // Load up the particles for warping
                    warpParticles.CreateParticles(contentManager, Particle.ParticleType.GraySmoke);
                    // Load the texture
                    SlugTextureRight1 = contentManager.Load<Texture2D>("enemies\\SlugRight1");
                    // Two frames per facing. The first right-facing frame is also the starting
                    // lastEnemyTexture and sets both rectangles.
                    SlugTextureRight2 = contentManager.Load<Texture2D>("enemies\\SlugRight2");
                    SlugTextureLeft1 = contentManager.Load<Texture2D>("enemies\\SlugLeft1");
                    SlugTextureLeft2 = contentManager.Load<Texture2D>("enemies\\SlugLeft2");
                    lastEnemyTexture = SlugTextureRight1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, SlugTextureRight1.Width, SlugTextureRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(SlugTextureRight1.Width * scale), (int)(SlugTextureRight1.Height * scale));
                    break;

                // Blue Slug
                case enemyType.BlueSlug:
                    // Blue Slug: the Slug's 30 hit points but 200 score and speed 80, plus a
                    // shotSpeed of 150 along x only.
                    hitPoints = 30;
                    points = 200;
                    enemySpeed = new Vector2(80f, 0f);
                    // Shot Speed
                    shotSpeed = new Vector2(150f, 0f);
                    // Increase the falling speed
                    maxFallingSpeed = 350;
                    // Cooldown starts at 0, and shotDirection (1, 0) points along positive x.
                    // Unlike Cloud and the two shooting bosses, BlueSlug gets no Enemy_Shot
                    // objects in enemyShots here.
                    cooldown = 0f;
                    shotDirection = new Vector2(1, 0);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.BlueShrub);
                    // Load the texture
                    genericSlugTextureRight1 = contentManager.Load<Texture2D>("enemies\\BlueSlugRight1");
                    // It reuses the BlueShrub particle type that Shrub version 1 also uses. Its
                    // textures go into the genericSlug fields, not the Slug ones, and
                    // warpParticles is left unfilled.
                    genericSlugTextureRight2 = contentManager.Load<Texture2D>("enemies\\BlueSlugRight2");
                    genericSlugTextureLeft1 = contentManager.Load<Texture2D>("enemies\\BlueSlugLeft1");
                    genericSlugTextureLeft2 = contentManager.Load<Texture2D>("enemies\\BlueSlugLeft2");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, genericSlugTextureRight1.Width, genericSlugTextureRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(genericSlugTextureRight1.Width * scale), (int)(genericSlugTextureRight1.Height * scale));
                    break;

                // Ghost King
                case enemyType.GhostKing:
                    // Ghost King: a boss with 2500 hit points, 3000 score, speed 160 on both axes,
                    // a display name and a health meter texture.
                    hitPoints = 2500;
                    points = 3000;
                    enemySpeed = new Vector2(160f, 160f);
                    // Name
                    name = "Ghost King";
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.GhostKing);
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set as for the ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    ghostKingTextureRight = contentManager.Load<Texture2D>("enemies\\GhostKingRight");
                    // Two facing textures plus HealthMeter; ghostKingTextureRight sizes the
                    // rectangles.
                    ghostKingTextureLeft = contentManager.Load<Texture2D>("enemies\\GhostKingLeft");
                    // HealthMeter is also loaded by CannonBoss, DoomBoltBoss, SnakeBossHead and
                    // DrSlug, and the content manager returns its cached copy after the first
                    // load. Only CannonBoss sets healthMeterSource as well.
                    HealthMeter = contentManager.Load<Texture2D>("enemies\\HealthMeter");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, ghostKingTextureRight.Width, ghostKingTextureRight.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(ghostKingTextureRight.Width * scale), (int)(ghostKingTextureRight.Height * scale));
                    break;

                // Bug
                case enemyType.Bug:
                    // Bug: 10 hit points and 200 score, a cooldown of 0.5, and speed 150
                    // horizontally and 75 vertically.
                    hitPoints = 10;
                    points = 200;
                    cooldown = 0.5f;
                    enemySpeed = new Vector2(150f, 75f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.Bug);
                    // Load the texture
                    BugRight1 = contentManager.Load<Texture2D>("enemies\\BugRight1");
                    // Three frames per facing; BugRight1 sizes source and box.
                    BugRight2 = contentManager.Load<Texture2D>("enemies\\BugRight2");
                    BugRight3 = contentManager.Load<Texture2D>("enemies\\BugRight3");
                    BugLeft1 = contentManager.Load<Texture2D>("enemies\\BugLeft1");
                    BugLeft2 = contentManager.Load<Texture2D>("enemies\\BugLeft2");
                    BugLeft3 = contentManager.Load<Texture2D>("enemies\\BugLeft3");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, BugRight1.Width, BugRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(BugRight1.Width * scale), (int)(BugRight1.Height * scale));
                    break;

                // EnemyBox
                case enemyType.EnemyBox:
                    // EnemyBox: 100 hit points and 500 score.
                    hitPoints = 100;
                    points = 500;
                    // Enemy Speed
                    enemySpeed = new Vector2(0f, 0f);
                    // Speed is zero on both axes. The cooldown starts from
                    // enemyBoxInitialCooldown, enemyCount is 5, and maxFallingSpeed is 350.
                    cooldown = enemyBoxInitialCooldown;
                    // The number of enemies
                    enemyCount = 5;
                    // Increase the falling speed
                    maxFallingSpeed = 350;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.EnemyBox);
                    // Load the texture
                    EnemyBoxTexture1 = contentManager.Load<Texture2D>("enemies\\EnemyBox1");
                    // Two textures, with EnemyBox1 sizing the rectangles. EnemyBox sets no
                    // lastEnemyTexture, unlike EnemyBoxFire below.
                    EnemyBoxTexture2 = contentManager.Load<Texture2D>("enemies\\EnemyBox2");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, EnemyBoxTexture1.Width, EnemyBoxTexture1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(EnemyBoxTexture1.Width * scale), (int)(EnemyBoxTexture1.Height * scale));
                    break;

                // EnemyBoxFire
                case enemyType.EnemyBoxFire:
                    // EnemyBoxFire: the same hit points, speed, cooldown, enemyCount, falling
                    // speed and particle type as EnemyBox, but 750 score.
                    hitPoints = 100;
                    points = 750;
                    // Enemy Speed
                    enemySpeed = new Vector2(0f, 0f);
                    // The cooldown starts from the same enemyBoxInitialCooldown used by the plain
                    // box.
                    cooldown = enemyBoxInitialCooldown;
                    // The number of enemies
                    enemyCount = 5;
                    // Increase the falling speed
                    maxFallingSpeed = 350;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.EnemyBox);
                    // Load the texture
                    EnemyBoxFire1 = contentManager.Load<Texture2D>("enemies\\EnemyBoxFire1");
                    // Two fire textures; EnemyBoxFire1 is also the starting lastEnemyTexture and
                    // sizes both rectangles.
                    EnemyBoxFire2 = contentManager.Load<Texture2D>("enemies\\EnemyBoxFire2");
                    // Set the initial enemy texture
                    lastEnemyTexture = EnemyBoxFire1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, EnemyBoxFire1.Width, EnemyBoxFire1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(EnemyBoxFire1.Width * scale), (int)(EnemyBoxFire1.Height * scale));
                    break;

                // Complex Angry Guy
                case enemyType.MoreAngryGuy:
                    // MoreAngryGuy: 60 hit points, 100 score and speed 90. It shares the AngryGuy
                    // particle type but has its own six textures.
                    hitPoints = 60;
                    points = 100;
                    enemySpeed = new Vector2(90f, 90f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.AngryGuy);
                    // Load the textures
                    moreAngryGuyTextureRight1 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyRight1");
                    // Three frames per facing; the first right frame sizes the rectangles.
                    moreAngryGuyTextureRight2 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyRight2");
                    moreAngryGuyTextureRight3 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyRight3");
                    moreAngryGuyTextureLeft1 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyLeft1");
                    moreAngryGuyTextureLeft2 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyLeft2");
                    moreAngryGuyTextureLeft3 = contentManager.Load<Texture2D>("enemies\\MoreAngryGuyLeft3");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, moreAngryGuyTextureRight1.Width, moreAngryGuyTextureRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(moreAngryGuyTextureRight1.Width * scale), (int)(moreAngryGuyTextureRight1.Height * scale));
                    break;

                // Most Complex Angry Guy
                case enemyType.MostAngryGuy:
                    // MostAngryGuy: 100 hit points and 150 score. Its cooldown and movementTimer
                    // start at zero, its shotSpeed is 250 on both axes and its speed is 120.
                    hitPoints = 100;
                    points = 150;
                    cooldown = 0f;
                    movementTimer = 0f;
                    // Shot Speed
                    shotSpeed = new Vector2(250f, 250f);
                    enemySpeed = new Vector2(120f, 120f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.MostAngryGuy);
                    // Load the textures
                    MostAngryGuyTextureRight1 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyRight1");
                    // Three frames per facing, loaded into the MostAngryGuy fields.
                    MostAngryGuyTextureRight2 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyRight2");
                    MostAngryGuyTextureRight3 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyRight3");
                    MostAngryGuyTextureLeft1 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyLeft1");
                    MostAngryGuyTextureLeft2 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyLeft2");
                    // The box below uses the texture size directly, without scale; at scale 1.0
                    // the result matches the other kinds.
                    MostAngryGuyTextureLeft3 = contentManager.Load<Texture2D>("enemies\\MostAngryGuyLeft3");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, MostAngryGuyTextureRight1.Width, MostAngryGuyTextureRight1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, MostAngryGuyTextureRight1.Width, MostAngryGuyTextureRight1.Height);
                    // Create the bullets
                    Enemy_Shot enemyShot_1 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    // Eight sentinel shots are built one at a time and marked Destroyed, so this
                    // kind starts with eight entries in enemyShots.
                    enemyShot_1.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_1);
                    // Second shot enemy
                    Enemy_Shot enemyShot_2 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    // The second through eighth shots repeat the same three steps: create, mark
                    // Destroyed, add.
                    enemyShot_2.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_2);
                    // Third shot enemy
                    Enemy_Shot enemyShot_3 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_3.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_3);
                    // Fourth shot enemy
                    Enemy_Shot enemyShot_4 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_4.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_4);
                    // Fifth shot enemy
                    Enemy_Shot enemyShot_5 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_5.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_5);
                    // Sixth shot enemy
                    Enemy_Shot enemyShot_6 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_6.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_6);
                    // Seventh shot enemy
                    Enemy_Shot enemyShot_7 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_7.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_7);
                    // Eighth shot enemy
                    Enemy_Shot enemyShot_8 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    enemyShot_8.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_8);
                    break;

                // Cannon Boss
                case enemyType.CannonBoss:
                    // CannonBoss: 1000 hit points and 2000 score, speed 50 along x, cooldown 5 and
                    // shotSpeed 30 along x.
                    hitPoints = 1000;
                    points = 2000;
                    enemySpeed = new Vector2(50f, 0f);
                    cooldown = 5f;
                    // Shot Speed
                    shotSpeed = new Vector2(30f, 0f);
                    // TurnAroundCounter starts at zero, as does ShotCount below. CannonBoss adds
                    // nothing to enemyShots here.
                    TurnAroundCounter = 0;
                    // Name
                    name = "Cannon Joe";
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.CannonBoss);
                    // Set the shot count
                    ShotCount = 0;
                    // Load the textures
                    CannonBossLeft1 = contentManager.Load<Texture2D>("enemies\\CannonBossLeft1");
                    // 25 loads in all: five standing frames per facing, five moving frames per
                    // facing, two cover frames per facing, and the health meter.
                    CannonBossLeft2 = contentManager.Load<Texture2D>("enemies\\CannonBossLeft2");
                    CannonBossLeft3 = contentManager.Load<Texture2D>("enemies\\CannonBossLeft3");
                    CannonBossLeft4 = contentManager.Load<Texture2D>("enemies\\CannonBossLeft4");
                    CannonBossLeft5 = contentManager.Load<Texture2D>("enemies\\CannonBossLeft5");
                    CannonBossRight1 = contentManager.Load<Texture2D>("enemies\\CannonBossRight1");
                    CannonBossRight2 = contentManager.Load<Texture2D>("enemies\\CannonBossRight2");
                    CannonBossRight3 = contentManager.Load<Texture2D>("enemies\\CannonBossRight3");
                    CannonBossRight4 = contentManager.Load<Texture2D>("enemies\\CannonBossRight4");
                    CannonBossRight5 = contentManager.Load<Texture2D>("enemies\\CannonBossRight5");
                    CannonBossLeft1Moving = contentManager.Load<Texture2D>("enemies\\CannonBossLeft1Moving");
                    CannonBossLeft2Moving = contentManager.Load<Texture2D>("enemies\\CannonBossLeft2Moving");
                    CannonBossLeft3Moving = contentManager.Load<Texture2D>("enemies\\CannonBossLeft3Moving");
                    CannonBossLeft4Moving = contentManager.Load<Texture2D>("enemies\\CannonBossLeft4Moving");
                    CannonBossLeft5Moving = contentManager.Load<Texture2D>("enemies\\CannonBossLeft5Moving");
                    CannonBossRight1Moving = contentManager.Load<Texture2D>("enemies\\CannonBossRight1Moving");
                    CannonBossRight2Moving = contentManager.Load<Texture2D>("enemies\\CannonBossRight2Moving");
                    CannonBossRight3Moving = contentManager.Load<Texture2D>("enemies\\CannonBossRight3Moving");
                    CannonBossRight4Moving = contentManager.Load<Texture2D>("enemies\\CannonBossRight4Moving");
                    CannonBossRight5Moving = contentManager.Load<Texture2D>("enemies\\CannonBossRight5Moving");
                    CannonCoverRight1 = contentManager.Load<Texture2D>("enemies\\CannonBossCoverRight1");
                    CannonCoverRight2 = contentManager.Load<Texture2D>("enemies\\CannonBossCoverRight2");
                    CannonCoverLeft1 = contentManager.Load<Texture2D>("enemies\\CannonBossCoverLeft1");
                    CannonCoverLeft2 = contentManager.Load<Texture2D>("enemies\\CannonBossCoverLeft2");
                    HealthMeter = contentManager.Load<Texture2D>("enemies\\HealthMeter");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, CannonBossLeft1.Width, CannonBossLeft1.Height);
                    // healthMeterSource covers the whole HealthMeter texture. CannonBoss is the
                    // only case that sets it, although four other kinds load the same texture.
                    healthMeterSource = new Rectangle(0, 0, HealthMeter.Width, HealthMeter.Height);
                    // source and enemySize both come from CannonBossLeft1, the first left-facing
                    // standing frame.
                    enemySize = new Rectangle(0, 0, (int)(CannonBossLeft1.Width * scale), (int)(CannonBossLeft1.Height * scale));
                    break;

                // Land Shark
                case enemyType.LandShark:
                    // LandShark: 60 hit points and 300 score, with speed 200 on x and 0 on y.
                    hitPoints = 60;
                    points = 300;
                    // Enemy Speed (The y indicates the gravity)
                    enemySpeed = new Vector2(200f, 0f);
                    // Increase the falling speed
                    maxFallingSpeed = 200;
                    // Particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.LandShark);
                    // Load the texture
                    landSharkLeft = contentManager.Load<Texture2D>("enemies\\landSharkLeft");
                    // maxFallingSpeed here is 200, lower than the 350 set for Slug, BlueSlug,
                    // EnemyBox, EnemyBoxFire and Shrub. Source and box come from the left-facing
                    // texture.
                    landSharkRight = contentManager.Load<Texture2D>("enemies\\landSharkRight");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, landSharkLeft.Width, landSharkLeft.Height);
                    // Enemy size
                    enemySize = new Rectangle(0, 0, (int)(landSharkLeft.Width * scale), (int)(landSharkLeft.Height * scale));
                    break;

                // Doom Bolt
                case enemyType.DoomBolt:
                    // DoomBolt: 10000 hit points and 5000 score.
                    hitPoints = 10000;
                    points = 5000;
                    // Speed copies DEFAULT_DOOM_BOLT_SPEED (130, 130). The cooldown is 4, and
                    // warpInTimer and warpOutTimer both start at 4. Its particles reuse the
                    // AngryGuy type.
                    enemySpeed = DEFAULT_DOOM_BOLT_SPEED;
                    cooldown = 4f;
                    chaseTimer = 0f;
                    warpInTimer = 4f;
                    warpOutTimer = 4f;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.AngryGuy);
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set as for the ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    DoomBolt1 = contentManager.Load<Texture2D>("enemies\\DoomBolt1");
                    // Three DoomBolt frames, the first also being the starting lastEnemyTexture.
                    DoomBolt2 = contentManager.Load<Texture2D>("enemies\\DoomBolt2");
                    DoomBolt3 = contentManager.Load<Texture2D>("enemies\\DoomBolt3");
                    // The box below is the texture shrunk by 10 pixels on each axis, anchored at
                    // 0, 0 and not scaled. A 64×64 texture gives a 54×54 box, smaller than the
                    // drawn sprite.
                    lastEnemyTexture = DoomBolt1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, DoomBolt1.Width, DoomBolt1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, DoomBolt1.Width - 10, DoomBolt1.Height - 10);
                    break;

                // Doom Bolt Boss
                case enemyType.DoomBoltBoss:
                    // DoomBoltBoss: 2500 hit points and 5000 score. It has the same 130 speed and
                    // warp timers as DoomBolt but a cooldown of 3, shotSpeed 300 on both axes,
                    // ShotCount zero and shotFired false.
                    hitPoints = 2500;
                    points = 5000;
                    enemySpeed = DEFAULT_DOOM_BOLT_SPEED;
                    cooldown = 3f;
                    chaseTimer = 0f;
                    warpInTimer = 4f;
                    warpOutTimer = 4f;
                    ShotCount = 0;
                    // Shot Speed
                    shotSpeed = new Vector2(300f, 300f);
                    // Name
                    name = "Black Sun";
                    // Set shot fired to false
                    shotFired = false;
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.DoomBoltBoss);
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set as for the ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    DoomBolt1 = contentManager.Load<Texture2D>("enemies\\DoomBolt1");
                    // Loads the same three DoomBolt textures as the DoomBolt case, and the content
                    // manager hands back cached copies if one was loaded earlier. HealthMeter is
                    // added for the boss.
                    DoomBolt2 = contentManager.Load<Texture2D>("enemies\\DoomBolt2");
                    DoomBolt3 = contentManager.Load<Texture2D>("enemies\\DoomBolt3");
                    HealthMeter = contentManager.Load<Texture2D>("enemies\\HealthMeter");
                    // Create the bullets
                    Enemy_Shot enemyShot_9 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    // Seven doom shots are created and marked Destroyed, so this boss starts with
                    // seven entries in enemyShots.
                    enemyShot_9.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_9);
                    // Second shot enemy
                    Enemy_Shot enemyShot_10 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_10.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_10);
                    // Third shot enemy
                    Enemy_Shot enemyShot_11 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_11.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_11);
                    // Fourth shot enemy
                    Enemy_Shot enemyShot_12 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_12.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_12);
                    // Fifth shot enemy
                    Enemy_Shot enemyShot_13 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_13.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_13);
                    // Sixth shot enemy
                    Enemy_Shot enemyShot_14 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_14.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_14);
                    // Seventh shot enemy
                    Enemy_Shot enemyShot_15 = new Enemy_Shot(Enemy_Shot.ShotType.DoomShot, contentManager);
                    enemyShot_15.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(enemyShot_15);
                    // Set the initial enemy texture
                    lastEnemyTexture = DoomBolt1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, DoomBolt1.Width, DoomBolt1.Height);
                    // Enemy size
                    enemySize = new Rectangle(0, 0, DoomBolt1.Width - 10, DoomBolt1.Height - 10);
                    break;

                // Shrub
                case enemyType.Shrub:
                    // Shrub: 40 hit points and 75 score, with no speed, cooldown 1 and
                    // maxFallingSpeed 350.
                    hitPoints = 40;
                    points = 75;
                    enemySpeed = new Vector2(0f, 0f);
                    cooldown = 1f;
                    maxFallingSpeed = 350;
                    // Load the texture
                    if (enemyVersion == 1)
                    {
                        // enemyVersion 1 selects texture set 1 with BlueShrub particles.
                        ShrubStanding = contentManager.Load<Texture2D>("enemies\\ShrubStanding1");
                        ShrubJumping = contentManager.Load<Texture2D>("enemies\\ShrubJumping1");
                        // Load the particles
                        particles.CreateParticles(contentManager, Particle.ParticleType.BlueShrub);
                    }
                    else if (enemyVersion == 2)
                    {
                        // enemyVersion 2 selects set 2 with GreenShrub particles.
                        ShrubStanding = contentManager.Load<Texture2D>("enemies\\ShrubStanding2");
                        ShrubJumping = contentManager.Load<Texture2D>("enemies\\ShrubJumping2");
                        // Load the particles
                        particles.CreateParticles(contentManager, Particle.ParticleType.GreenShrub);
                    }
                    else
                    {
                        // Any other value, including 0, 3 or a negative number, falls to set 3
                        // with OrangeShrub particles, so some Shrub textures are always loaded.
                        ShrubStanding = contentManager.Load<Texture2D>("enemies\\ShrubStanding3");
                        // Source and box are sized from the jumping texture, not the standing one.
                        ShrubJumping = contentManager.Load<Texture2D>("enemies\\ShrubJumping3");
                        // Load the particles
                        particles.CreateParticles(contentManager, Particle.ParticleType.OrangeShrub);
                    }
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, ShrubJumping.Width, ShrubJumping.Height);
                    // Enemy size
                    enemySize = new Rectangle(0, 0, (int)(ShrubJumping.Width * scale), (int)(ShrubJumping.Height * scale));
                    break;

                // Snake Boss Head
                case enemyType.SnakeBossHead:
                    // SnakeBossHead: hitPoints is 500 while TotalHitPoints is 2000. It scores
                    // 1000, BodyDestroyedTimer starts at zero, and it gets speed 250 on both axes
                    // and a boss name.
                    hitPoints = 500;
                    TotalHitPoints = 2000;
                    points = 1000;
                    BodyDestroyedTimer = 0f;
                    // Boss name
                    name = "Hell Snake";
                    // Speed
                    enemySpeed = new Vector2(250f, 250f);
                    // Particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.SnakeBoss);
                    // AddWaypoint starts false for the head, and for SnakeBossBody below.
                    AddWaypoint = false;
                    // Load the textures
                    SnakeBossHead1 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead1");
                    // 21 loads: four head frames, four 'b' variants, three hit frames for each of
                    // the four heads, and the health meter. SnakeBossHead1 sizes the rectangles.
                    SnakeBossHead2 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead2");
                    SnakeBossHead3 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead3");
                    SnakeBossHead4 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead4");
                    SnakeBossHead1b = contentManager.Load<Texture2D>("enemies\\SnakeBossHead1b");
                    SnakeBossHead2b = contentManager.Load<Texture2D>("enemies\\SnakeBossHead2b");
                    SnakeBossHead3b = contentManager.Load<Texture2D>("enemies\\SnakeBossHead3b");
                    SnakeBossHead4b = contentManager.Load<Texture2D>("enemies\\SnakeBossHead4b");
                    SnakeBossHead1Hit1 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead1Hit1");
                    SnakeBossHead1Hit2 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead1Hit2");
                    SnakeBossHead1Hit3 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead1Hit3");
                    SnakeBossHead2Hit1 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead2Hit1");
                    SnakeBossHead2Hit2 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead2Hit2");
                    SnakeBossHead2Hit3 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead2Hit3");
                    SnakeBossHead3Hit1 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead3Hit1");
                    SnakeBossHead3Hit2 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead3Hit2");
                    SnakeBossHead3Hit3 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead3Hit3");
                    SnakeBossHead4Hit1 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead4Hit1");
                    SnakeBossHead4Hit2 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead4Hit2");
                    SnakeBossHead4Hit3 = contentManager.Load<Texture2D>("enemies\\SnakeBossHead4Hit3");
                    HealthMeter = contentManager.Load<Texture2D>("enemies\\HealthMeter");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, SnakeBossHead1.Width, SnakeBossHead1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(SnakeBossHead1.Width * scale), (int)(SnakeBossHead1.Height * scale));
                    break;

                // Snake Boss Body
                case enemyType.SnakeBossBody:
                    // SnakeBossBody: 500 hit points and 500 score, the head's 250 speed and
                    // GreenGhost particles. It has a single texture, no name and no health meter.
                    hitPoints = 500;
                    points = 500;
                    enemySpeed = new Vector2(250f, 250f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenGhost);
                    // One body texture sets both source and box.
                    AddWaypoint = false;
                    // Load the textures
                    SnakeBossBody1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody1");
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, SnakeBossBody1.Width, SnakeBossBody1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(SnakeBossBody1.Width * scale), (int)(SnakeBossBody1.Height * scale));
                    break;

                // DrSlug
                case enemyType.DrSlug:
                    // DrSlug: 3000 hit points and 10000 score, starting at DR_SLUG_NORMAL_SPEED.
                    hitPoints = 3000;
                    points = 10000;
                    enemySpeed = DR_SLUG_NORMAL_SPEED;
                    name = "Dr. Slug";
                    particles.CreateParticles(contentManager, Particle.ParticleType.DrSlug);
                    // The boss starts facing Left in the Flying movement state. Its cooldown comes
                    // from DR_SLUG_FLYING_TIMER, and createEnemyCount and animationTimer start at
                    // zero.
                    CurrentDirection = Direction.Left;
                    movementState = Movement.Flying;
                    cooldown = DR_SLUG_FLYING_TIMER;
                    createEnemyCount = 0;
                    animationTimer = 0f;
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // Previous positions are set as for the ghosts.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the textures
                    DrSlugFlyingClosed1 = contentManager.Load<Texture2D>("enemies\\DrSlugFlyingClosed1");
                    // Four closed flying frames, one open frame, arms-up, one charging texture per
                    // facing, and the health meter. DrSlugFlyingClosed1 is both the first
                    // lastEnemyTexture and the sizing texture.
                    DrSlugFlyingClosed2 = contentManager.Load<Texture2D>("enemies\\DrSlugFlyingClosed2");
                    DrSlugFlyingClosed3 = contentManager.Load<Texture2D>("enemies\\DrSlugFlyingClosed3");
                    DrSlugFlyingClosed4 = contentManager.Load<Texture2D>("enemies\\DrSlugFlyingClosed4");
                    DrSlugFlyingOpen = contentManager.Load<Texture2D>("enemies\\DrSlugFlyingOpen");
                    DrSlugArmsUp = contentManager.Load<Texture2D>("enemies\\DrSlugArmsUp");
                    DrSlugChargingLeft = contentManager.Load<Texture2D>("enemies\\DrSlugChargingLeft");
                    DrSlugChargingRight = contentManager.Load<Texture2D>("enemies\\DrSlugChargingRight");
                    HealthMeter = contentManager.Load<Texture2D>("enemies\\HealthMeter");
                    lastEnemyTexture = DrSlugFlyingClosed1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, DrSlugFlyingClosed1.Width, DrSlugFlyingClosed1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(DrSlugFlyingClosed1.Width * scale), (int)(DrSlugFlyingClosed1.Height * scale));
                    break;

                // Slug Shot
                case enemyType.SlugShot:
                    // SlugShot: 10 hit points and 50 score, speed 225 on y only, with the same
                    // GreenGhostSmall particles and 0.5 cooldown as GreenGhostSmall.
                    hitPoints = 10;
                    points = 50;
                    enemySpeed = new Vector2(0f, 225f);
                    // Load the particles
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenGhostSmall);
                    // Cooldown to set when it detroys itself
                    cooldown = 0.5f;
                    // Do not leave items
                    leavesItems = false;
                    // Set all previous position to the starting position
                    previousPositionCount = 0;
                    // By this point leavesItems has been set false, making SlugShot the only kind
                    // that turns off the shared true value.
                    previousPosition1 = currentPosition;
                    previousPosition2 = currentPosition;
                    previousPosition3 = currentPosition;
                    // Load the texture
                    slugShot1 = contentManager.Load<Texture2D>("enemies\\SlugShot1");
                    // One texture serves as the starting lastEnemyTexture and sizes both
                    // rectangles.
                    lastEnemyTexture = slugShot1;
                    // Create the source rectangle from the enemy texture.
                    source = new Rectangle(0, 0, slugShot1.Width, slugShot1.Height);
                    // Create the box to fit the enemy
                    enemySize = new Rectangle(0, 0, (int)(slugShot1.Width * scale), (int)(slugShot1.Height * scale));
                    break;
            }
            // Runs after the switch for every kind, including any without a case, so it sees
            // leavesItems and the other fields as this constructor left them. It gets the same
            // content manager.
            AddItemsToDrop(contentManager);
        }
    }
}
