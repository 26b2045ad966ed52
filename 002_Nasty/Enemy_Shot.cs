/*
 * An enemy projectile that loads its texture and particle effect by ShotType, moves by direction
 * times speed each Update, and is destroyed when it leaves the 1280x720 area or hits a block. Fire
 * places and launches it and makes it Visible. Before that call, position, speed and direction are
 * all zero. Sentinel types record three earlier positions for a trail, SentinelLob falls under
 * gravity with its horizontal speed capped, and Fireball picks a left or right texture by
 * direction. Particles keep updating and drawing after the shot is destroyed, so DestroyShot's
 * explosion can play out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

namespace Nasty
{
    public class Enemy_Shot
    {
        const int startPositionX = 125;
        const int startPositionY = 500;
        const int shotSpeedMax = 600;

        /// <summary>
        /// Amount taken off shotSpeed.Y per unit of elapsed for gravity shots, e.g. elapsed 0.5
        /// lowers it by 100.
        /// </summary>
        const float LOBBER_GRAVITY = 200;

        private Vector2 shotstartingPosition = new Vector2(startPositionX, startPositionY);
        private Vector2 currentPosition = new Vector2(0, 0);
        private Vector2 shotSpeed;
        private Vector2 shotDirection;
        private Texture2D shotTextureRight;
        private Texture2D shotTextureLeft;
        private Rectangle source;
        private Rectangle shotSize;

        /// <summary>
        /// Elapsed time accumulated since the last trail snapshot.
        /// </summary>
        private float previousPositionCount;

        private Particles particles;

        /// <summary>
        /// Trail positions, with 1 the newest and 3 the oldest; all start at (0, 0) and are shifted
        /// only in Update for the two sentinel types.
        /// </summary>
        private Vector2 previousPosition1;
        private Vector2 previousPosition2;
        private Vector2 previousPosition3;

        private shotState currentState = shotState.Active;

        float scale = 1f; 

        /// <summary>
        /// Interval between trail snapshots, in the same units as elapsed.
        /// </summary>
        float DEFAULT_SENTINALSHOT_SAVE_POSITION = 0.05f;

        //Transparent Coloring
        Color transparentColor1 = new Color(255, 255, 255, 75);
        /// <summary>
        /// Alpha falls 75, 50, 25 from the newest trail image to the oldest.
        /// </summary>
        Color transparentColor2 = new Color(255, 255, 255, 50);
        Color transparentColor3 = new Color(255, 255, 255, 25);


        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }
        public Rectangle ShotSize
        {
            get { return shotSize; }
            set { shotSize = value; }
        }
        /// <summary>
        /// Built fresh on each read from the position and ShotSize; Convert.ToInt32 rounds rather
        /// than truncates, so X 10.6 gives 11.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                return new Rectangle(Convert.ToInt32(CurrentPosition.X), Convert.ToInt32(CurrentPosition.Y), ShotSize.Width, ShotSize.Height);
            }
        }

        public enum shotState
        {
            Active = 0,
            Destroyed = 1
        }
        public shotState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public enum ShotType
        {
            LightningBolt = 1,
            SentinelShot = 2,
            CannonBossShot = 3,
            Fireball = 4,
            MiniCannon = 5,
            DoomShot = 6,
            SentinelLob = 7
        }
        public ShotType CurrentShotType { get; set; }
        public Texture2D CurrentShotTexture { get; set; }
        /// <summary>
        /// Always returns the right-facing texture.
        /// </summary>
        public Texture2D LastShotTexture { get { return shotTextureRight; } }
        /// <summary>
        /// The constructor sets this true only for SentinelLob.
        /// </summary>
        public bool HasGravity { get; set; }

        /// <summary>
        /// Loads the texture for the type, sets source to the whole texture and shotSize to that
        /// times scale, and builds matching particles. MiniCannon reuses the CannonBossShot
        /// particles, SentinelLob reuses the sentinel texture and particles, and only Fireball
        /// loads a left-facing texture.
        /// </summary>
        public Enemy_Shot(ShotType initialShotType, ContentManager contentManager)
        {
            CurrentShotType = initialShotType;
            particles = new Particles();
            previousPositionCount = 0;

            previousPosition1 = currentPosition;
            previousPosition2 = currentPosition;
            previousPosition3 = currentPosition;


            HasGravity = false;

            switch (initialShotType)
            {
                case ShotType.LightningBolt:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\bolt");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.LightningBolt);
                    break;
                case ShotType.SentinelShot:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_Sentinel");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.SentinalShot);
                    break;
                case ShotType.CannonBossShot:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_CannonBoss");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.CannonBossShot);
                    break;
                case ShotType.MiniCannon:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_MiniCannon");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.CannonBossShot);
                    break;
                case ShotType.Fireball:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_FireballRight");
                    shotTextureLeft = contentManager.Load<Texture2D>("enemies\\Shot_FireballLeft");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.FireBall);
                    break;
                case ShotType.DoomShot:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_DoomBolt");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.DoomBoltShot);
                    break;
                case ShotType.SentinelLob:
                    shotTextureRight = contentManager.Load<Texture2D>("enemies\\Shot_Sentinel");
                    source = new Rectangle(0, 0, shotTextureRight.Width, shotTextureRight.Height);
                    shotSize = new Rectangle(0, 0, (int)(shotTextureRight.Width * scale), (int)(shotTextureRight.Height * scale));
                    particles.CreateParticles(contentManager, Particle.ParticleType.SentinalShot);
                    HasGravity = true;
                    break;
            }
        }

        public bool Visible = false;
        /// <summary>
        /// Particles update even after destruction. While Active, position advances component-wise
        /// by direction times speed times elapsed, e.g. direction (1, 0), speed (300, 0) and
        /// elapsed 0.5 move the shot 150 px right.
        /// </summary>
        public void Update(float elapsed, List<Block> levelBlocks)
        {
            particles.Update(elapsed);

            if (currentState == shotState.Active)
            {
                if ((CurrentShotType == ShotType.SentinelShot) || (CurrentShotType == ShotType.SentinelLob))
                {
                    previousPositionCount += 1 * elapsed;
                    // Once the interval is passed, the trail shifts by one slot and takes the
                    // current position.
                    if (previousPositionCount > DEFAULT_SENTINALSHOT_SAVE_POSITION)
                    {
                        previousPositionCount = 0;

                        previousPosition3 = previousPosition2;
                        previousPosition2 = previousPosition1;
                        previousPosition1 = currentPosition;
                    }                
                }
                
                currentPosition += shotDirection * shotSpeed * elapsed;

                // Left and top limits let the whole shot go off screen; right and bottom add
                // ShotSize.X, which the constructor sets to 0.
                if (CurrentPosition.X < -ShotSize.Width)
                {
                    currentState = shotState.Destroyed;
                }
                else if (CurrentPosition.X > 1280 + ShotSize.X)
                {
                    currentState = shotState.Destroyed;
                }
                else if (CurrentPosition.Y > 720 + ShotSize.X)
                {
                    currentState = shotState.Destroyed;
                }
                else if (CurrentPosition.Y < -ShotSize.Height)
                {
                    currentState = shotState.Destroyed;
                }


                // Runs even when the bounds test has just destroyed the shot; a hit calls
                // DestroyShot, which also starts the explosion.
                if (checkLevelCollision(levelBlocks,source))
                {
                    DestroyShot();
                }


                // Applied after moving, so it affects the next frame; since movement multiplies by
                // shotDirection, the on-screen effect depends on the Y sign of the direction.
                if (HasGravity == true)
                {
                    shotSpeed.Y -= (elapsed * LOBBER_GRAVITY);
                }
                // Caps a lob's horizontal speed at 400, e.g. a lob fired at 550 moves at 400 from
                // the next frame on.
                if (CurrentShotType == ShotType.SentinelLob)
                {
                    if (shotSpeed.X > 400)
                    {
                        shotSpeed.X = 400;
                    }
                }
            }
        }

        /// <summary>
        /// Particles draw first, beneath the sprite, even when the shot is destroyed; the sprite
        /// draws only while Active and Visible.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
                particles.Draw(spriteBatch);


                if (currentState == shotState.Active)
                {
                    if (Visible == true)
                    {
                        Color aColor = new Color(255, 255, 255, 150);

                        // Fireball uses the right texture only for a positive X direction, and
                        // zero counts as left. SentinelShot draws its trail oldest first so the
                        // newest image lies on top. Cannon shots draw opaque, and other types,
                        // SentinelLob included, draw once at alpha 150 without a trail.
                        switch (CurrentShotType)
                        {
                            case ShotType.Fireball:
                                if (shotDirection.X > 0)
                                {
                                    spriteBatch.Draw(shotTextureRight, currentPosition, source, aColor, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                }
                                else
                                {
                                    spriteBatch.Draw(shotTextureLeft, currentPosition, source, aColor, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                }
                                break;
                            case ShotType.SentinelShot:
                                spriteBatch.Draw(shotTextureRight, previousPosition3, source, transparentColor3, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                spriteBatch.Draw(shotTextureRight, previousPosition2, source, transparentColor2, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                spriteBatch.Draw(shotTextureRight, previousPosition1, source, transparentColor1, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                spriteBatch.Draw(shotTextureRight, currentPosition, source, aColor, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                                break;
                            case ShotType.CannonBossShot:
                            case ShotType.MiniCannon:
                                spriteBatch.Draw(shotTextureRight, currentPosition, source, Color.White, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                             break;
                            default:
                                spriteBatch.Draw(shotTextureRight, currentPosition, source, aColor, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Launches the shot and sets it Active again, so a destroyed instance can be fired anew;
        /// trail positions and the trail timer are left as they were.
        /// </summary>
        public void Fire(Vector2 theStartPosition, Vector2 theSpeed, Vector2 theDirection)
        {
            currentPosition = theStartPosition;
            shotSpeed = theSpeed;
            shotDirection = theDirection;
            Visible = true;
            currentState = shotState.Active;
        }

        /// <summary>
        /// The source parameter hides the field: this.source.Width bounds the X window and the
        /// parameter sizes the test box, which is inset 2 px per side, so a 16x16 source tests a
        /// 12x12 box. Lava and DisplayOnly blocks count here, any Destroyable block that is hit
        /// becomes Destroyed, and blocks past the window's right end are not checked.
        /// </summary>
        public bool checkLevelCollision(List<Block> levelBlocks, Rectangle source)
        {
            for (int i = 0; i < levelBlocks.Count; i++)
            {
                if (levelBlocks[i].X <= currentPosition.X - 50)
                {
                    continue;
                }
                if (levelBlocks[i].X >= currentPosition.X + this.source.Width + 50)
                {
                    break;
                }
                if (levelBlocks[i].currentStatus != Block.BlockStatus.Destroyed)
                {
                    Rectangle shotRectangle = new Rectangle((int)currentPosition.X + 2, (int)currentPosition.Y + 2, source.Width - 4, source.Height - 4);
                    Rectangle blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);

                    if (shotRectangle.Intersects(blockRectangle))
                    {
                        if (levelBlocks[i].BlockType == Block.BlockTypeEnum.Destroyable)
                        {
                            levelBlocks[i].currentStatus = Block.BlockStatus.Destroyed;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
       
        /// <summary>
        /// Marks the shot destroyed and starts the explosion at its centre, which Update and Draw
        /// keep animating.
        /// </summary>
        public void DestroyShot()
        {
            currentState = shotState.Destroyed;
            particles.StartExplosion(new Vector2(currentPosition.X + shotSize.Width / 2, currentPosition.Y + shotSize.Height / 2));
        }



    }
}
