/*
 * Builds enemies of several kinds from a type value. Each constructor first resets the shared
 * state: flags, an empty waypoint list, two particle systems and a black texture. A switch on the
 * type then sets hit points, score, speeds, shot aim, textures, sizes and a set of shot objects.
 * Last, AddItemsToDrop fills the list of gems the enemy releases. The first constructor serves
 * turret and ground enemies whose facing can decide their aim; the second serves snake boss body
 * segments, where a child number picks one of three texture sets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Media;

namespace Nasty
{
    public partial class Enemy
    {
        #region Constructor
        /// <summary>
        /// Builds a turret or ground enemy facing initialDirection. Types the switch does not name
        /// fall to default and get only the shared setup below plus the drop list.
        /// </summary>
        public Enemy(enemyType initialEnemyType, ContentManager contentManager, Direction initialDirection)
        {
        #region Initialize Variables
            // The type is stored first because both the switch below and AddItemsToDrop at the end
            // branch on EnemyType.
            EnemyType = initialEnemyType;
            CreateEnemy = false;

            // The direction must be stored before the switch, since the two Sentinel cases read
            // CurrentDirection to choose which way they shoot.
            CurrentDirection = initialDirection;
            
            BlackTexture = contentManager.Load<Texture2D>("level_graphics\\Black");

            // Two separate particle systems are always created, but each only gets a kind when a
            // case below calls CreateParticles on it; of the cases here, only FireSlug fills
            // warpParticles.
            particles = new Particles();
            warpParticles = new Particles();

            // Every enemy starts with its own empty waypoint list, so no path is shared between
            // instances.
            Waypoints = new List<Waypoint>();
            IsTail = false;
            leavesItems = true;
            JustDetroyed = false;
        #endregion
            #region Create Enemy
            switch(EnemyType)
            {
                #region Sentinel Constructor
                // Sentinel: 100 hit points, 300 points and a zero speed, so it does not move on
                // its own.
                case enemyType.Sentinel:
                    hitPoints = 100;
                    points = 300;
                    enemySpeed = new Vector2(0.0f, 0.0f);
                    cooldown = 0.0f;
                    shotSpeed = new Vector2(40, 0);

                    particles.CreateParticles(contentManager, Particle.ParticleType.Sentinal);

                    // The aim follows the facing: Left gives (-10, 0), and any other direction,
                    // not only Right, gives (10, 0).
                    if (CurrentDirection == Direction.Left)
                    {
                        shotDirection = new Vector2(-10.0f, 0.0f);
                    }
                    else
                    {
                        shotDirection = new Vector2(10.0f, 0.0f);
                    }

                    

                    // Four walking frames and four firing frames, two for each side.
                    SentinelTextureRight1 = contentManager.Load<Texture2D>("enemies\\SentinelRight1");
                    SentinelTextureLeft1 = contentManager.Load<Texture2D>("enemies\\SentinelLeft1");
                    SentinelTextureRight2 = contentManager.Load<Texture2D>("enemies\\SentinelRight2");
                    SentinelTextureLeft2 = contentManager.Load<Texture2D>("enemies\\SentinelLeft2");
                    SentinelTextureFiringLeft1 = contentManager.Load<Texture2D>("enemies\\SentinelFiringLeft1");
                    SentinelTextureFiringLeft2 = contentManager.Load<Texture2D>("enemies\\SentinelFiringLeft2");
                    SentinelTextureFiringRight1 = contentManager.Load<Texture2D>("enemies\\SentinelFiringRight1");
                    SentinelTextureFiringRight2 = contentManager.Load<Texture2D>("enemies\\SentinelFiringRight2");

                    // source spans the whole first right frame; enemySize is that size times
                    // scale, cut to int, so a 32 by 48 texture with a scale of 1.5 gives 48 by 72.
                    source = new Rectangle(0, 0, SentinelTextureRight1.Width, SentinelTextureRight1.Height);
                    enemySize = new Rectangle(0, 0, (int)(SentinelTextureRight1.Width * scale), (int)(SentinelTextureRight1.Height * scale));

                    // Shots are made up front and set to Destroyed, so the list gains two shot
                    // objects that start in the destroyed state.
                    Enemy_Shot es = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    es.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es);

                    Enemy_Shot es2 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelShot, contentManager);
                    es2.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es2);

                    break;
                #endregion
                
                #region Sentinel Lobber Constructor
                // SentinelLobber shares the Sentinel's hit points, score and zero speed, but its
                // shot speed has a vertical part as well.
                case enemyType.SentinelLobber:
                    hitPoints = 100;
                    points = 300;
                    enemySpeed = new Vector2(0.0f, 0.0f);
                    cooldown = 0.0f;
                    shotSpeed = new Vector2(400.0f, 100.0f);
                    // Vector2 is a struct, so initialShotSpeed keeps its own copy of (400, 100)
                    // and later changes to shotSpeed do not alter it.
                    initialShotSpeed = shotSpeed;


                    particles.CreateParticles(contentManager, Particle.ParticleType.Sentinal);

                    // In XNA screen coordinates y grows downward, so a y of -1 aims upward: (-1,
                    // -1) points up and left, (1, -1) up and right.
                    if (CurrentDirection == Direction.Left)
                    {
                        shotDirection = new Vector2(-1.0f, -1.0f);
                    }
                    else
                    {
                        shotDirection = new Vector2(1.0f, -1.0f);
                    }

                    SentinelLobberTextureRight1 = contentManager.Load<Texture2D>("enemies\\SentinelLobberRight1");
                    SentinelLobberTextureLeft1 = contentManager.Load<Texture2D>("enemies\\SentinelLobberLeft1");
                    SentinelLobberTextureRight2 = contentManager.Load<Texture2D>("enemies\\SentinelLobberRight2");
                    SentinelLobberTextureLeft2 = contentManager.Load<Texture2D>("enemies\\SentinelLobberLeft2");
                    SentinelLobberTextureFiringLeft1 = contentManager.Load<Texture2D>("enemies\\SentinelLobberFiringLeft1");
                    SentinelLobberTextureFiringLeft2 = contentManager.Load<Texture2D>("enemies\\SentinelLobberFiringLeft2");
                    SentinelLobberTextureFiringRight1 = contentManager.Load<Texture2D>("enemies\\SentinelLobberFiringRight1");
                    SentinelLobberTextureFiringRight2 = contentManager.Load<Texture2D>("enemies\\SentinelLobberFiringRight2");

                    // Same sizing rule as the Sentinel, taken from the first right lobber frame.
                    source = new Rectangle(0, 0, SentinelLobberTextureRight1.Width, SentinelLobberTextureRight1.Height);
                    enemySize = new Rectangle(0, 0, (int)(SentinelLobberTextureRight1.Width * scale), (int)(SentinelLobberTextureRight1.Height * scale));

                    // Two lob shots, again created in the destroyed state.
                    Enemy_Shot es3 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelLob, contentManager);
                    es3.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es3);

                    Enemy_Shot es4 = new Enemy_Shot(Enemy_Shot.ShotType.SentinelLob, contentManager);
                    es4.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es4);

                    break;
                #endregion

                #region FireSlug Constructor
                // FireSlug: 30 hit points, 200 points, a horizontal speed of 80 and a falling
                // speed capped at 350.
                case enemyType.FireSlug:
                    hitPoints = 30;
                    points = 200;
                    enemySpeed = new Vector2(80.0f, 0.0f);
                    shotSpeed = new Vector2(150.0f, 0.0f);
                    maxFallingSpeed = 350;
                    cooldown = 0.0f;
                    // The shot direction is (1, 0) whatever the facing; this case does not read
                    // CurrentDirection.
                    shotDirection = new Vector2(1.0f, 0.0f);

                    particles.CreateParticles(contentManager, Particle.ParticleType.FireSlug);
                    // The second particle system gets GraySmoke here, the only case in this file
                    // that sets it up.
                    warpParticles.CreateParticles(contentManager, Particle.ParticleType.GraySmoke);

                    
                    // Two frames per side, stored in the generic slug fields rather than
                    // FireSlug-named ones.
                    genericSlugTextureRight1 = contentManager.Load<Texture2D>("enemies\\FireSlugRight1");
                    genericSlugTextureRight2 = contentManager.Load<Texture2D>("enemies\\FireSlugRight2");
                    genericSlugTextureLeft1 = contentManager.Load<Texture2D>("enemies\\FireSlugLeft1");
                    genericSlugTextureLeft2 = contentManager.Load<Texture2D>("enemies\\FireSlugLeft2");

                    source = new Rectangle(0, 0, genericSlugTextureRight1.Width, genericSlugTextureRight1.Height);
                    enemySize = new Rectangle(0, 0, (int)(genericSlugTextureRight1.Width * scale), (int)(genericSlugTextureRight1.Height * scale));
                    
                    // Two fireball shots, both starting in the destroyed state.
                    Enemy_Shot es5 = new Enemy_Shot(Enemy_Shot.ShotType.Fireball, contentManager);
                    es5.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es5);

                    Enemy_Shot es6 = new Enemy_Shot(Enemy_Shot.ShotType.Fireball, contentManager);
                    es6.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es6);

                    break;
                #endregion
                
                #region Mini Cannon Constructor
                // MiniCannon: 200 hit points, 500 points, a horizontal speed of 70, a falling cap
                // of 350 and three frames per side.
                case enemyType.MiniCannon:
                    hitPoints = 200;
                    points = 500;
                    enemySpeed = new Vector2(70.0f, 0.0f);
                    shotSpeed = new Vector2(150.0f, 100.0f); ;
                    maxFallingSpeed = 350;
                    cooldown = 0.0f;
                    shotDirection = new Vector2(1.0f, 0.0f);

                    particles.CreateParticles(contentManager, Particle.ParticleType.MiniCannon);

                    MiniCannonLeft1 = contentManager.Load<Texture2D>("enemies\\MiniCannonLeft1");
                    MiniCannonLeft2 = contentManager.Load<Texture2D>("enemies\\MiniCannonLeft2");
                    MiniCannonLeft3 = contentManager.Load<Texture2D>("enemies\\MiniCannonLeft3");
                    MiniCannonRight1 = contentManager.Load<Texture2D>("enemies\\MiniCannonRight1");
                    MiniCannonRight2 = contentManager.Load<Texture2D>("enemies\\MiniCannonRight2");
                    MiniCannonRight3 = contentManager.Load<Texture2D>("enemies\\MiniCannonRight3");

                    // Unlike the other cases, both rectangles take the first left frame's size as
                    // it is, without multiplying by scale.
                    source = new Rectangle(0, 0, MiniCannonLeft1.Width, MiniCannonLeft1.Height);
                    enemySize = new Rectangle(0, 0, MiniCannonLeft1.Width, MiniCannonLeft1.Height);

                    // This type gets three shot objects instead of two, all starting destroyed.
                    Enemy_Shot es7 = new Enemy_Shot(Enemy_Shot.ShotType.MiniCannon, contentManager);
                    es7.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es7);

                    Enemy_Shot es8 = new Enemy_Shot(Enemy_Shot.ShotType.MiniCannon, contentManager);
                    es8.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es8);

                    Enemy_Shot es9 = new Enemy_Shot(Enemy_Shot.ShotType.MiniCannon, contentManager);
                    es9.CurrentState = Enemy_Shot.shotState.Destroyed;
                    enemyShots.Add(es9);

                    break;
                #endregion
                // Unnamed types leave hit points, speeds, textures and both rectangles as they
                // were before the switch.
                default:
                    break;
            }
            #endregion
            AddItemsToDrop(contentManager);
        }
        /// <summary>
        /// Builds one segment of the snake boss body. This constructor does not set
        /// CurrentDirection, and it loads the boss sprite font, which the first constructor does
        /// not.
        /// </summary>
        public Enemy(enemyType initialEnemyType, ContentManager contentManager, int enemyVersion, int childNumber)
        {
        #region Initialize Variables
            EnemyType = initialEnemyType;
            CreateEnemy = false;

            BlackTexture = contentManager.Load<Texture2D>("level_graphics\\Black");

            bossSpriteFont = contentManager.Load<SpriteFont>("fonts\\bossSpriteFont");

            particles = new Particles();
            warpParticles = new Particles();

            Waypoints = new List<Waypoint>();
            // ChildNumber is stored so that the segment keeps its place in the chain, and the
            // switch below also reads it to pick textures.
            ChildNumber = childNumber;
            IsTail = false;
            leavesItems = true;
            JustDetroyed = false;
        #endregion
            #region Create Enemy
            switch (EnemyType)
            {
                #region SnakeBoss Body
                case enemyType.SnakeBossBody:

                    // The animation timer starts at zero for each new segment.
                    animationTimer = 0;

                    hitPoints = 500;
                    points = 1000;
                    // A body segment has 500 hit points, gives 1000 points and moves at 250 on
                    // both axes; no shot objects are created for it.
                    enemySpeed = new Vector2(250.0f, 250.0f);
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenGhost);

                    // childNumber must be 1, 2 or 3: each value loads its own texture set, always
                    // into the same SnakeBossBody1 fields, so the code after the switch only has
                    // to read one set of names. Any other value leaves these fields without a
                    // texture loaded here, before source reads their width.
                    switch (childNumber)
                    {
                        case 1:
                            SnakeBossBody1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody1");
                            SnakeBossBody1Orange1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody1Orange1");
                            SnakeBossBody1Orange2 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody1Orange2");
                            SnakeBossBody1Orange3 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody1Orange3");
                            break;
                        case 2:
                            SnakeBossBody1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody2");
                            SnakeBossBody1Orange1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody2Orange1");
                            SnakeBossBody1Orange2 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody2Orange2");
                            SnakeBossBody1Orange3 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody2Orange3");
                            break;
                        case 3:
                            SnakeBossBody1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody3");
                            SnakeBossBody1Orange1 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody3Orange1");
                            SnakeBossBody1Orange2 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody3Orange2");
                            SnakeBossBody1Orange3 = contentManager.Load<Texture2D>("enemies\\SnakeBossBody3Orange3");
                            break;
                    }
                        // Sized like the other scaled cases: the texture's width and height times
                        // scale, cut to int.
                        source = new Rectangle(0, 0, SnakeBossBody1.Width, SnakeBossBody1.Height);
                        enemySize = new Rectangle(0, 0, (int)(SnakeBossBody1.Width  * scale), (int)(SnakeBossBody1.Height * scale));
                    
                    break;
                #endregion
                default:
                    break;
            }
           #endregion
            // The drop list comes last, as in the first constructor, so it sees the final
            // EnemyType.
            AddItemsToDrop(contentManager);
        }
        #endregion

        /// <summary>
        /// Replaces ItemsToDrop with a new list on every call. Each gem is a small gem with gravity
        /// and a speed of (100, 100), placed at currentPosition as it is when this runs.
        /// </summary>
        private void AddItemsToDrop(ContentManager contentManager)
        {
            ItemsToDrop = new List<Item>();
            Item blueGem = new Item();
            blueGem.ItemType = Item.itemTypeEnum.Gem_BlueSmall;
            blueGem.LoadContent(contentManager);
            blueGem.CurrentPosition = currentPosition;
            blueGem.HasGravity = true;
            // The three base gems fan out upward: blue to the left (-1, -1), green to the right
            // (1, -1) and red straight up (0, -1).
            blueGem.CurrentDirection = new Vector2(-1.0f, -1.0f);
            blueGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
            ItemsToDrop.Add(blueGem);

            Item greenGem = new Item();
            greenGem.ItemType = Item.itemTypeEnum.Gem_GreenSmall;
            greenGem.LoadContent(contentManager);
            greenGem.CurrentPosition = currentPosition;
            greenGem.HasGravity = true;
            greenGem.CurrentDirection = new Vector2(1.0f, -1.0f);
            greenGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
            ItemsToDrop.Add(greenGem);

            Item redGem = new Item();
            redGem.ItemType = Item.itemTypeEnum.Gem_RedSmall;
            redGem.LoadContent(contentManager);
            redGem.CurrentPosition = currentPosition;
            redGem.HasGravity = true;

            redGem.CurrentDirection = new Vector2(0.0f, -1.0f);
            redGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
            ItemsToDrop.Add(redGem);

            //Add items only for mid-level bosses and BIG BOSSES
            if (EnemyType == enemyType.CannonBoss ||
                EnemyType == enemyType.DoomBoltBoss ||
                EnemyType == enemyType.GhostKing ||
                EnemyType == enemyType.SnakeBossHead)
            {
                // Only the four listed boss types get six more gems, nine in all; the types that
                // the two switches handle end with three. Each extra gem is a new Item, so reusing
                // the local variables leaves the gems already in the list untouched.
                blueGem = new Item();
                blueGem.ItemType = Item.itemTypeEnum.Gem_BlueSmall;
                blueGem.LoadContent(contentManager);
                blueGem.CurrentPosition = currentPosition;
                blueGem.HasGravity = true;
                // The first extra group leans right, with x of 0.25, 0.5 and 0.75, which fills the
                // gap between the straight-up red gem and the green gem at 1.
                blueGem.CurrentDirection = new Vector2(0.25f, -1.0f);
                blueGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(blueGem);

                greenGem = new Item();
                greenGem.ItemType = Item.itemTypeEnum.Gem_GreenSmall;
                greenGem.LoadContent(contentManager);
                greenGem.CurrentPosition = currentPosition;
                greenGem.HasGravity = true;
                greenGem.CurrentDirection = new Vector2(0.5f, -1.0f);
                greenGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(greenGem);

                redGem = new Item();
                redGem.ItemType = Item.itemTypeEnum.Gem_RedSmall;
                redGem.LoadContent(contentManager);
                redGem.CurrentPosition = currentPosition;
                redGem.HasGravity = true;
                redGem.CurrentDirection = new Vector2(0.75f, -1.0f);
                redGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(redGem);



                // The second group mirrors the first with x of -0.25, -0.5 and -0.75, filling the
                // left side toward the blue gem at -1.
                blueGem = new Item();
                blueGem.ItemType = Item.itemTypeEnum.Gem_BlueSmall;
                blueGem.LoadContent(contentManager);
                blueGem.CurrentPosition = currentPosition;
                blueGem.HasGravity = true;
                blueGem.CurrentDirection = new Vector2(-0.25f, -1.0f);
                blueGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(blueGem);

                greenGem = new Item();
                greenGem.ItemType = Item.itemTypeEnum.Gem_GreenSmall;
                greenGem.LoadContent(contentManager);
                greenGem.CurrentPosition = currentPosition;
                greenGem.HasGravity = true;
                greenGem.CurrentDirection = new Vector2(-0.5f, -1.0f);
                greenGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(greenGem);

                redGem = new Item();
                redGem.ItemType = Item.itemTypeEnum.Gem_RedSmall;
                redGem.LoadContent(contentManager);
                redGem.CurrentPosition = currentPosition;
                redGem.HasGravity = true;
                redGem.CurrentDirection = new Vector2(-0.75f, -1.0f);
                redGem.CurrentSpeed = new Vector2(100.0f, 100.0f);
                ItemsToDrop.Add(redGem);
            }
        }
    }
}
