/*
 * Moves, collides and draws one player's projectile in four variants: straight shots, a falling
 * grenade, and a wave shot that zigzags across its path. The constructor builds the
 * player-coloured and grenade explosion particles. LoadContent then loads the textures and sizes
 * that ShotSize, BoundingBox and Draw read, so it must run before them. Fire resets the per-type
 * state and marks the shot Active. Update moves an active shot and destroys it past a 1280x720
 * area or, through checkLevelCollision and DestroyShot, on a level block. Particles are updated
 * and drawn every frame whatever the state, so explosions play out after the shot dies.
 */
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
    public class PlayerShot
    {
        #region Enums
        /// <summary>
        /// Only Active shots move, collide and draw their sprite; Destroyed shots still run their
        /// particles.
        /// </summary>
        public enum shotState
        {
            Active,
            Destroyed,
        };

        /// <summary>
        /// Normal and TriShot move and draw identically here; Grenade and WaveShot add their own
        /// motion.
        /// </summary>
        public enum ShotType
        {
            Normal = 1,
            Grenade = 2,
            TriShot = 3,
            WaveShot = 4
        }
        #endregion

        #region Private
        const int startPositionX = 125;
        const int startPositionY = 500;
        const int shotSpeedMax = 600;
        float scale = 1.0f;
        /// <summary>
        /// Pixels added downward to a grenade each update; Fire sets it to -3.5 so the grenade
        /// rises first, and gravity raises it by 15 per unit of elapsed.
        /// </summary>
        float grenadeVerticleVelocity = 0;
        /// <summary>
        /// True while the wave offset shrinks back toward 0, false while it grows toward
        /// WAVE_MAX_OFFSET.
        /// </summary>
        bool waveCountDown = false;

        /// <summary>
        /// Upper bound of currentWaveOffset; reaching it flips the wave to counting down.
        /// </summary>
        private const float WAVE_MAX_OFFSET = 20f;
        /// <summary>
        /// Offset change and sideways drift per unit of elapsed; at an elapsed of 1/60 that is 5
        /// pixels a frame.
        /// </summary>
        private const float WAVE_SPEED_MULTIPLIER = 300f;
        /// <summary>
        /// Taken off each ShotSpeed component for wave shots, floored at 0, so a speed of 600
        /// becomes 350.
        /// </summary>
        private const float WAVE_SHOT_SLOWDOWN = 250f;

        /// <summary>
        /// Tracks how far through its swing the wave is, between 0 and WAVE_MAX_OFFSET; it only
        /// decides when the drift reverses.
        /// </summary>
        float currentWaveOffset = 0;

        #endregion

        #region Protected Properties
        /// <summary>
        /// Only Y is read, as the grenade's per-update gain in vertical velocity.
        /// </summary>
        Vector2 GERNADE_GRAVITY = new Vector2(0, 15);

        #endregion

        #region Public Properties
        /// <summary>
        /// Power of a grenade shot
        /// </summary>
        public static int GernadeShotPower = 60;
        Vector2 shotstartingPosition = new Vector2(startPositionX, startPositionY);

        /// <summary>
        /// The current position of this shot
        /// </summary>
        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }
        Vector2 currentPosition = new Vector2(0, 0);

        /// <summary>
        /// Size of the shot, the grenade texture size for grenades
        /// </summary>
        public Rectangle ShotSize
        {
            // Grenades take their size from their texture, every other type from the sprite-based
            // shotSize set in LoadContent, so both branches need LoadContent to have run.
            get { return (CurrentShotType == ShotType.Grenade) ? new Rectangle(0, 0, gernadeTexture.Width, gernadeTexture.Height) : shotSize; }
            set { shotSize = value; }
        }


        /// <summary>
        /// Holds current state of the shot
        /// </summary>
        public shotState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }
        shotState currentState = shotState.Active;


        /// <summary>
        /// Holds current type of the shot
        /// </summary>
        public ShotType CurrentShotType
        {
            get;
            set;
        }

        /// <summary>
        /// Stores which player owns this shot
        /// </summary>
        public Player.PlayerNumber currentPlayerNumber
        {
            get;
            set;
        }


        /// <summary>
        /// Direction the shot travels in
        /// </summary>
        public Vector2 ShotDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Speed of the shot
        /// </summary>
        public Vector2 ShotSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// Gernade specific shot power
        /// </summary>
        public Vector2 GernadeShotSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// If this shot is a powershot
        /// </summary>
        public bool PowerShot
        {
            get;
            set;
        }

        /// <summary>
        /// Cooldown of the shot
        /// </summary>
        public float Cooldown
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the texture for each type of shot
        /// </summary>
        Texture2D spriteTexture, gernadeTexture, waveTexture;

        /// <summary>
        /// Returns the grenade texture for grenades and the player's sprite for every other type,
        /// WaveShot included.
        /// </summary>
        public Texture2D LastShotTexture
        {
            get
            {
                if (CurrentShotType == ShotType.Grenade)
                {
                    return gernadeTexture;
                }
                else
                {
                    return spriteTexture;
                }
            }
        }
        #endregion

        #region Rectangles
        /// <summary>
        /// Holds the source position and size of the shot in the spritesheet
        /// </summary>
        Rectangle source;

        /// <summary>
        /// Stores the bounding box height and width for collision checking
        /// </summary>
        Rectangle shotSize;
        /// <summary>
        /// Convert.ToInt32 rounds the position to the nearest integer, while checkLevelCollision
        /// truncates with a cast, so the two boxes can be a pixel apart.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                return new Rectangle(Convert.ToInt32(CurrentPosition.X), Convert.ToInt32(CurrentPosition.Y), ShotSize.Width, ShotSize.Height);
            }
        }
        #endregion

        #region Particle Variables
        /// <summary>
        /// Class that creates and destroys the paritlce when needed
        /// </summary>
        Particles particles, GrenadeParticles;
        #endregion

        /// <summary>
        /// Constructor for the PlayerShot Class
        /// </summary>
        public PlayerShot(Player.PlayerNumber thisPlayerNumber, ContentManager contentManager)
        {
            currentPlayerNumber = thisPlayerNumber;

            //Create the particle class
            particles = new Particles();
            GrenadeParticles = new Particles();
            // Grenade explosions use the same particle type for every player.
            GrenadeParticles.CreateParticles(contentManager, Particle.ParticleType.CannonBossShot);


            // Non-grenade explosions take the owning player's colour.
            switch (currentPlayerNumber)
            {
                case Player.PlayerNumber.PlayerOne:
                    particles.CreateParticles(contentManager, Particle.ParticleType.BlueShot);
                    break;

                case Player.PlayerNumber.PlayerTwo:
                    particles.CreateParticles(contentManager, Particle.ParticleType.RedShot);
                    break;

                case Player.PlayerNumber.PlayerThree:
                    particles.CreateParticles(contentManager, Particle.ParticleType.GreenShot);
                    break;

                case Player.PlayerNumber.PlayerFour:
                    particles.CreateParticles(contentManager, Particle.ParticleType.OrangeShot);
                    break;
            }
        }

        /// <summary>
        /// Loads the Assets for the Shot
        /// </summary>
        public void LoadContent(ContentManager contentManager)
        {
            switch (currentPlayerNumber)
            {
                case Player.PlayerNumber.PlayerOne:
                    spriteTexture = contentManager.Load<Texture2D>(@"player\Player1Shot");
                    break;

                case Player.PlayerNumber.PlayerTwo:
                    spriteTexture = contentManager.Load<Texture2D>(@"player\Player2Shot");
                    break;

                case Player.PlayerNumber.PlayerThree:
                    spriteTexture = contentManager.Load<Texture2D>(@"player\Player3Shot");
                    break;

                case Player.PlayerNumber.PlayerFour:
                    spriteTexture = contentManager.Load<Texture2D>(@"player\Player4Shot");
                    break;
            }

            gernadeTexture = contentManager.Load<Texture2D>(@"player\GrenadeShot");
            waveTexture = contentManager.Load<Texture2D>(@"player\WaveShot");

            // Source covers the whole player sprite; Draw uses it for Normal, TriShot and WaveShot
            // alike.
            source = new Rectangle(0, 0, spriteTexture.Width, spriteTexture.Height);

            // Scales the sprite size by scale; with scale 1 it equals the texture size.
            shotSize = new Rectangle(0, 0, (int)(spriteTexture.Width * scale),
                (int)(spriteTexture.Height * scale));
        }

        /// <summary>
        /// Update the projectile logic
        /// </summary>
        public void Update(GameTime theGameTime, List<Block> levelBlocks, float elapsed)
        {
            // Particles update before the state check, so an explosion started by DestroyShot
            // keeps animating after the shot is Destroyed.
            particles.Update(elapsed);
            GrenadeParticles.Update(elapsed);
            //a power shot that hit an enemy waits before it can hit again
            if (Cooldown > 0)
                Cooldown -= (1f * elapsed);
            if (currentState == shotState.Active)
            {
                //use speed and direction to calculate new position
                switch (CurrentShotType)
                {
                    case ShotType.Normal:
                    case ShotType.TriShot:
                        // Direction and speed multiply per component, then by frame seconds: a
                        // direction of (1,0) and a speed of (600,600) at 1/60 s moves 10 pixels
                        // right.
                        currentPosition += ShotDirection * ShotSpeed * (float)theGameTime.ElapsedGameTime.TotalSeconds;
                        break;

                    case ShotType.Grenade:
                        // The vertical velocity is added as pixels per update, not scaled by frame
                        // seconds. At an elapsed of 1/60 it grows 0.25 a frame, so starting from
                        // -3.5 the grenade peaks after 14 updates.
                        grenadeVerticleVelocity += GERNADE_GRAVITY.Y * elapsed;
                        currentPosition += ShotDirection * GernadeShotSpeed * (float)theGameTime.ElapsedGameTime.TotalSeconds + new Vector2(0, grenadeVerticleVelocity);
                        break;

                    case ShotType.WaveShot:
                        
                        #region Wave Movement
                        Vector2 waveMultiplier = Vector2.Zero;
                        Vector2 waveShotSpeed = Vector2.Zero;

                        float waveX = 0;
                        float waveY = 0;

                        // Each axis is slowed by WAVE_SHOT_SLOWDOWN and clamped at 0, so a speed
                        // of 200 stops forward motion on that axis and leaves only the wave drift.
                        if (ShotSpeed.X - WAVE_SHOT_SLOWDOWN > 0)
                        {
                            waveX = ShotSpeed.X - WAVE_SHOT_SLOWDOWN;
                        }

                        if (ShotSpeed.Y - WAVE_SHOT_SLOWDOWN > 0)
                        {
                            waveY = ShotSpeed.Y - WAVE_SHOT_SLOWDOWN;
                        }

                        waveShotSpeed = new Vector2(waveX, waveY);

                        #region If Count Up
                        // The drift is added on top of forward motion, scaled by elapsed rather
                        // than by frame seconds, and runs across the direction of travel.
                        if (!waveCountDown)
                        {
                            currentWaveOffset += elapsed * WAVE_SPEED_MULTIPLIER;


                            #region Calculate Direction
                            // Exact vector comparisons: horizontal, vertical and the (1,1)/(-1,-1)
                            // diagonal get their own cases, and every other direction, (1,-1) and
                            // (-1,1) among them, falls to the last branch.
                            if (ShotDirection == new Vector2(1, 0) || ShotDirection == new Vector2(-1, 0))
                            {
                                waveMultiplier = new Vector2(0, elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            else if (ShotDirection == new Vector2(0, 1) || ShotDirection == new Vector2(0, -1))
                            {
                                waveMultiplier = new Vector2(elapsed * WAVE_SPEED_MULTIPLIER, 0);
                            }
                            else if (ShotDirection == new Vector2(1, 1) || ShotDirection == new Vector2(-1, -1))
                            {
                                // For the (1,1) diagonal, the (+x, -y) drift is at right angles to
                                // travel.
                                waveMultiplier = new Vector2(elapsed * WAVE_SPEED_MULTIPLIER, -1 * elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            else
                            {
                                waveMultiplier = new Vector2(elapsed * WAVE_SPEED_MULTIPLIER, elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            #endregion


                            currentPosition += ShotDirection * waveShotSpeed * (float)theGameTime.ElapsedGameTime.TotalSeconds + waveMultiplier;


                            // Fire starts at offset 10 counting down. At 5 a frame it goes 5, 0,
                            // -5, resets to 0 and counts up through 25, clamps to 20 and reverses,
                            // so the shot swings back and forth.
                            if (currentWaveOffset > WAVE_MAX_OFFSET)
                            {
                                waveCountDown = true;
                                currentWaveOffset = WAVE_MAX_OFFSET;
                            }
                        }
                        #endregion
                        #region Else Count Down
                        else
                        {
                            // Counting down mirrors counting up with the drift signs flipped,
                            // pulling the shot back across its path.
                            currentWaveOffset -= elapsed * WAVE_SPEED_MULTIPLIER;

                            #region Calculate Direction
                            if (ShotDirection == new Vector2(1, 0) || ShotDirection == new Vector2(-1, 0))
                            {
                                waveMultiplier = new Vector2(0, -1 * elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            else if (ShotDirection == new Vector2(0, 1) || ShotDirection == new Vector2(0, -1))
                            {
                                waveMultiplier = new Vector2(-1 * elapsed * WAVE_SPEED_MULTIPLIER, 0);
                            }
                            else if (ShotDirection == new Vector2(1, 1) || ShotDirection == new Vector2(-1, -1))
                            {
                                waveMultiplier = new Vector2(-1 * elapsed * WAVE_SPEED_MULTIPLIER, 1 * elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            else
                            {
                                waveMultiplier = new Vector2(-1 * elapsed * WAVE_SPEED_MULTIPLIER, -1 * elapsed * WAVE_SPEED_MULTIPLIER);
                            }
                            #endregion


                            currentPosition += ShotDirection * waveShotSpeed * (float)theGameTime.ElapsedGameTime.TotalSeconds + waveMultiplier;


                            // Clamping to 0 keeps each swing the same length, so any overshoot
                            // does not accumulate.
                            if (currentWaveOffset < 0)
                            {
                                waveCountDown = false;
                                currentWaveOffset = 0;
                            }
                        }
                        #endregion
                        #endregion
                        break;


                }

                //check for collision against screen edges, if hit, destroy
                if (CurrentPosition.X < 0 - (ShotSize.Width))
                    currentState = shotState.Destroyed;
                else if (CurrentPosition.X > 1280 + ShotSize.X)
                    currentState = shotState.Destroyed;
                else if (CurrentPosition.Y > 720 + ShotSize.X)
                    currentState = shotState.Destroyed;
                else if (CurrentPosition.Y < 0 - ShotSize.Height)
                    currentState = shotState.Destroyed;

                // checkLevelCollision destroys the shot itself on a hit, so nothing more is done
                // with its result.
                if (checkLevelCollision(levelBlocks))
                {
                }
            }
        }

        /// <summary>
        /// Check collisions on the world
        /// </summary>
        public bool checkLevelCollision(List<Block> levelBlocks)
        {
            // Returns true and destroys the shot at the first block that stops it; otherwise it
            // returns false and leaves the state alone.
            bool collisionFound = false;

            for (int i = 0; i < levelBlocks.Count; i++)
            {
                // Blocks 50 or more pixels left of the shot are skipped. The break below stops at
                // the first block 50 pixels past the sprite's right edge, which assumes
                // levelBlocks is sorted by X; otherwise later blocks go unchecked.
                if (levelBlocks[i].X <= currentPosition.X - 50)
                {
                    continue;
                }
                else
                {
                    if (levelBlocks[i].X >= currentPosition.X + source.Width + 50)
                    {
                        break;
                    }
                }

                // Destroyed blocks and lava never stop a shot.
                if (levelBlocks[i].currentStatus != Block.BlockStatus.Destroyed && levelBlocks[i].BlockType != Block.BlockTypeEnum.Lava)
                {
                    // The shot box is shrunk 2 pixels on every side so grazing contact does not
                    // count; a 16x8 shot tests as 12x4.
                    Rectangle shotRectangle = new Rectangle((int)currentPosition.X + 2, (int)currentPosition.Y + 2, ShotSize.Width - 4, ShotSize.Height - 4);
                    Rectangle blockRectangle;
                    // Blocks that don't stop jumps collide only on a 7-pixel strip along their
                    // top.
                    if (levelBlocks[i].StopsJump)
                    {
                        blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);
                    }
                    else
                    {
                        blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, 7);
                    }

                    if (shotRectangle.Intersects(blockRectangle) == true)
                    {
                        // Destroyable blocks break on contact; a power shot carries on, any other
                        // shot stops.
                        if (levelBlocks[i].BlockType == Block.BlockTypeEnum.Destroyable)
                        {
                            levelBlocks[i].currentStatus = Block.BlockStatus.Destroyed;

                            if (!PowerShot)
                            {
                                collisionFound = true;
                            }
                        }
                        else
                        {
                            collisionFound = true;
                        }
                    }
                }

                // Checked inside the loop so the scan ends at the first stopping hit, while a
                // power shot can break several destroyable blocks in one call.
                if (collisionFound == true)
                {
                    DestroyShot();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Draw the Projectile
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Particles are drawn before the state check, so explosions still show once the shot
            // is Destroyed, and they sit beneath the shot sprite.
            particles.Draw(spriteBatch);
            GrenadeParticles.Draw(spriteBatch);

            if (currentState == shotState.Active)
            {
                if (CurrentState == shotState.Active)
                {

                    switch (CurrentShotType)
                    {
                        case ShotType.Normal:
                        case ShotType.TriShot:
                            spriteBatch.Draw(spriteTexture, currentPosition, source, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            break;

                        case ShotType.Grenade:
                            // The grenade is drawn from its full texture rather than the player
                            // sprite's source rectangle.
                            spriteBatch.Draw(gernadeTexture, currentPosition, new Rectangle(0, 0, gernadeTexture.Width, gernadeTexture.Height), Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            break;

                        case ShotType.WaveShot:
                            // The wave texture is drawn with source, the player sprite's rectangle
                            // from LoadContent.
                            spriteBatch.Draw(waveTexture, currentPosition, source, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Fire does not set position, direction or speed; the shot keeps whatever those properties
        /// already hold.
        /// </summary>
        public void Fire(ShotType initialShotType)
        {
            CurrentState = shotState.Active;

            CurrentShotType = initialShotType;
            if (CurrentShotType == ShotType.Grenade)
            {
                // The negative start velocity makes the grenade rise before gravity pulls it down.
                // Its speed is fixed at 500 per axis, so ShotDirection sets the throw.
                grenadeVerticleVelocity = -3.5f;
                GernadeShotSpeed = new Vector2(500f, 500f);
            }
            else if (CurrentShotType == ShotType.WaveShot)
            {
                // Starting halfway through the 0 to 20 swing and counting down makes the drift
                // range from 10 pixels one side of the firing line to 10 the other.
                waveCountDown = true;
                currentWaveOffset = 10;
            }
        }

        public void DestroyShot()
        {
            // The explosion is centred on the shot using shotSize, the sprite's size, for every
            // type.
            currentState = shotState.Destroyed;
            if (!(CurrentShotType == ShotType.Grenade))
            {
                particles.StartExplosion(new Vector2(currentPosition.X + (shotSize.Width / 2), currentPosition.Y + (shotSize.Height / 2)));

            }
            else
            {
                // Grenades explode with the grenade particles, which are shared by all players.
                GrenadeParticles.StartExplosion(new Vector2(currentPosition.X + (shotSize.Width / 2), currentPosition.Y + (shotSize.Height / 2)));
            }
        }
    }
}
