/*
 * Builds and animates one particle of an explosion or effect. The constructor reads the chosen
 * ParticleType to set a per-axis base speed, a draw size, an opacity cap and a texture. The owning
 * collection then sets Direction and Position on each particle. Each frame, Update moves the
 * particle by its speed times its direction plus a fixed downward drift. Draw fades the particle
 * by the share of lifetime that remains, caps that at MaxAlphaAmount, and picks a tint by type.
 * The same type value therefore controls both how a particle is set up and how it is coloured when
 * drawn.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

#endregion

namespace Nasty
{
    public class Particle
    {
        /// <summary>
        /// The type chosen here sets this particle's speed, size, texture and draw tint. Particles
        /// also uses it to choose how many particles to create and how long they live. Only the
        /// Default member has no case of its own in the constructor switch.
        /// </summary>
        public enum ParticleType
        {
            AngryGuy,
            Bug,
            CannonBoss,
            Cloud,
            Default,
            EnemyBox,
            FireSlug,
            Ghost,
            GhostKing,
            Player1,
            Player2,
            Player3,
            Player4,
            Sentinal,
            Slug,
            LandShark,
            BlueShot,
            RedShot,
            GreenShot,
            LightningBolt,
            SentinalShot,
            CannonBossShot,
            FireBall,
            GreenGhost,
            GreenGhostSmall,
            BlueShrub,
            GreenShrub,
            OrangeShrub,
            GoldSmoke,
            MiniCannon,
            DoomBoltShot,
            DoomBoltBoss,
            MostAngryGuy,
            OrangeShot,
            RedGhost,
            DrSlug,
            GraySmoke,
            SnakeBoss
        }

        /// <summary>
        /// Update adds this to the vertical velocity as a fixed amount per second, not as an
        /// acceleration that builds up over time. Screen Y grows downward under SpriteBatch, so
        /// particles drift down by 15 units each second.
        /// </summary>
        const float Gravity = 15;

        /// <summary>
        /// Position is the top-left corner of the drawn rectangle. Particles.StartExplosion sets it
        /// to the explosion point, and Update then moves it each frame.
        /// </summary>
        public Vector2 Position
        {
            set;
            get;
        }

        /// <summary>
        /// Width and height in pixels of the drawn rectangle. The texture is stretched to fit, so a
        /// 1x1 white texture becomes a single tinted dot.
        /// </summary>
        Vector2 size;

        /// <summary>
        /// Direction is multiplied component by component with Speed. Each axis holds a value in
        /// [-1, 1] once Particles assigns a random one.
        /// </summary>
        public Vector2 Direction
        {
            set;
            get;
        }

        /// <summary>
        /// Base speed per axis in units per second, set by type. Particles later scales both axes
        /// by one random factor in [0, 1).
        /// </summary>
        public Vector2 Speed
        {
            set;
            get;
        }

        /// <summary>
        /// Upper limit on the alpha value used in Draw. It is 1 for every type except GoldSmoke and
        /// GraySmoke, which are capped at a quarter opacity.
        /// </summary>
        public float MaxAlphaAmount
        {
            set;
            get;
        }

        /// <summary>
        /// ContentManager caches assets by name, so all particles of a type share one loaded
        /// texture even though each constructor calls Load.
        /// </summary>
        Texture2D particleTexture;
        /// <summary>
        /// Fixed at construction. It is read again in Draw to choose the tint, so setup and colour
        /// always agree.
        /// </summary>
        ParticleType currentParticleType;

        //Constructor
        public Particle(ContentManager contentManager, ParticleType initialParticleType)
        {
            // With a zero direction the particle would only drift down under Gravity. Particles
            // replaces this with a random direction right after construction.
            Direction = new Vector2(0, 0);
            currentParticleType = initialParticleType;
            MaxAlphaAmount = 1.0f;

            // Several types share a texture and differ only in speed. For example, AngryGuy, Bug,
            // EnemyBox and OrangeShrub all load the same texture at speed 125.
            switch (currentParticleType)
            {
                case ParticleType.Player1:
                    {
                        Speed = new Vector2(125.0f, 75.0f);
                        size = new Vector2(6.0f, 6.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Player1Death");
                        break;
                    }
                case ParticleType.Player2:
                    {
                        Speed = new Vector2(125.0f, 75.0f);
                        size = new Vector2(6.0f, 6.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Player2Death");
                        break;
                    }
                case ParticleType.Player3:
                    {
                        Speed = new Vector2(125.0f, 75.0f);
                        size = new Vector2(6.0f, 6.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Player3Death");
                        break;
                    }
                case ParticleType.Player4:
                    {
                        Speed = new Vector2(125.0f, 75.0f);
                        size = new Vector2(6.0f, 6.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Player4Death");
                        break;
                    }
                case ParticleType.AngryGuy:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_AngryGuy");
                        break;
                    }
                case ParticleType.MostAngryGuy:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Red");
                        break;
                    }
                case ParticleType.Bug:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_AngryGuy");
                        break;
                    }
                case ParticleType.CannonBoss:
                    {
                        // CannonBoss and DrSlug use the highest base speed, 300, so their
                        // particles spread the farthest. Particles also gives these boss types the
                        // most particles, 500, and the longest life.
                        Speed = new Vector2(300.0f, 300.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_CannonEnemy");
                        break;
                    }
                case ParticleType.DrSlug:
                    {
                        Speed = new Vector2(300.0f, 300.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Cloud");
                        break;
                    }
                // Shot types use a 1x1 white texture, so Draw's tint alone decides their colour.
                case ParticleType.CannonBossShot:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(1.0f, 1.0f);
                        particleTexture = contentManager.Load<Texture2D>("level_graphics\\White");
                        break;
                    }
                case ParticleType.MiniCannon:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_CannonEnemy");
                        break;
                    }
                case ParticleType.Cloud:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Cloud");
                        break;
                    }
                case ParticleType.EnemyBox:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_AngryGuy");
                        break;
                    }
                case ParticleType.FireSlug:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_FireSlug");
                        break;
                    }
                case ParticleType.BlueShrub:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Ghost");
                        break;
                    }
                case ParticleType.GreenShrub:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Green");
                        break;
                    }
                case ParticleType.OrangeShrub:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_AngryGuy");
                        break;
                    }
                case ParticleType.LandShark:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Gray");
                        break;
                    }
                // These shots share one setup. They are told apart only by the tint chosen in
                // Draw, which gives RedShot red, GreenShot green and so on.
                case ParticleType.BlueShot:
                case ParticleType.RedShot:
                case ParticleType.GreenShot:
                case ParticleType.FireBall:
                case ParticleType.OrangeShot:
                    {
                        Speed = new Vector2(120.0f, 120.0f);
                        size = new Vector2(1.0f, 1.0f);
                        particleTexture = contentManager.Load<Texture2D>("level_graphics\\White");
                        break;
                    }
                // LightningBolt and SentinalShot move slightly faster than the other shots, at 150
                // instead of 120. Draw also gives them different tints.
                case ParticleType.LightningBolt:
                case ParticleType.SentinalShot:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(1.0f, 1.0f);
                        particleTexture = contentManager.Load<Texture2D>("level_graphics\\White");
                        break;
                    }
                case ParticleType.Slug:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Slug");
                        break;
                    }
                case ParticleType.DoomBoltBoss:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Purple");
                        break;
                    }
                case ParticleType.GreenGhost:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Green");
                        break;
                    }
                case ParticleType.RedGhost:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Red");
                        break;
                    }
                case ParticleType.Ghost:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Ghost");
                        break;
                    }
                case ParticleType.GhostKing:
                    {
                        Speed = new Vector2(200.0f, 200.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Ghost");
                        break;
                    }
                case ParticleType.GreenGhostSmall:
                    {
                        Speed = new Vector2(125.0f, 125.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Green");
                        break;
                    }
                case ParticleType.SnakeBoss:
                    {
                        Speed = new Vector2(200.0f, 200.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Green");
                        break;
                    }
                case ParticleType.DoomBoltShot:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(1.0f, 1.0f);
                        particleTexture = contentManager.Load<Texture2D>("level_graphics\\White");
                        break;
                    }
                case ParticleType.Sentinal:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(3.0f, 3.0f);
                        particleTexture = contentManager.Load<Texture2D>("Particles\\Particle_Gray");
                        break;
                    }
                // Large 30x30 quads capped at 0.25 opacity. Draw tints GoldSmoke with plain white,
                // so the GoldSmoke texture supplies the colour.
                case ParticleType.GoldSmoke:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(30.0f, 30.0f);
                        MaxAlphaAmount = .25f;
                        particleTexture = contentManager.Load<Texture2D>("Particles\\GoldSmoke");
                        break;
                    }
                // Smaller and slower than GoldSmoke. GraySmoke has no case in Draw and falls to
                // the default white tint, which keeps the texture's own colour.
                case ParticleType.GraySmoke:
                    {
                        Speed = new Vector2(75.0f, 75.0f);
                        size = new Vector2(20.0f, 20.0f);
                        MaxAlphaAmount = .25f;
                        particleTexture = contentManager.Load<Texture2D>("Particles\\GraySmoke");
                        break;
                    }
                // Only ParticleType.Default, or a value outside the enum, reaches this branch. It
                // draws a 1x1 black pixel at speed 150.
                default:
                    {
                        Speed = new Vector2(150.0f, 150.0f);
                        size = new Vector2(1.0f, 1.0f);
                        particleTexture = contentManager.Load<Texture2D>("level_graphics\\Black");
                        break;
                    }
            }
        }

        //Updates Position of particle
        public void Update(float elapsed)
        {
            // Worked example with Speed (125, 75), Direction (0.5, -1) and elapsed 0.1. The
            // velocity is (62.5, -75 + 15) = (62.5, -60), so Position moves by (6.25, -6). Elapsed
            // is expected in seconds.
            Position += ((Speed * Direction) + (new Vector2(0, Gravity))) * elapsed;
        }

        /// <summary>
        /// Particles.Draw passes the collection's remaining lifetime and its starting lifetime
        /// here. It only calls this while the remaining time is above zero, so alpha stays
        /// positive.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float particleTimer, float particleTimerStartValue)
        {
            // The particle fades linearly from opaque to clear. For example, 0.2 seconds left of a
            // 0.4 second life gives alpha 0.5. For GoldSmoke that value would still be cut to the
            // 0.25 cap.
            float alphaAmount = particleTimer / particleTimerStartValue;
            if (alphaAmount > MaxAlphaAmount)
                alphaAmount = MaxAlphaAmount;

            // Channels are floats from 0 to 1, and every colour shares the same alpha. Only one of
            // these colours is used in any one call.
            Color whiteTransparentColor = new Color(1, 1, 1, alphaAmount);
            Color orangeTransparentColor = new Color(.87f, .6f, .13f, alphaAmount);
            Color greenTransparentColor = new Color(.14f, .68f, .27f, alphaAmount);
            Color dgreenTransparentColor = new Color(.14f, .68f, .27f, alphaAmount);
            Color blueTransparentColor = new Color(.12f, .48f, .8f, alphaAmount);
            Color yellowTransparentColor = new Color(.91f, .91f, .2f, alphaAmount);
            Color redTransparentColor = new Color(.8f, .15f, .11f, alphaAmount);
            Color fireTransparentColor = new Color(1, .8f, .27f, alphaAmount);
            Color greySmokeTransparentColor = new Color(1, 1, 1, alphaAmount);
            Color purpleTransparentColor = new Color(.47f, .09f, .56f, alphaAmount);

            // Enemy, shrub, ghost and smoke types have no case here and are tinted white. That
            // leaves their coloured textures unchanged apart from the fade.
            switch (currentParticleType)
            {
                case ParticleType.Player1:
                case ParticleType.Player2:
                case ParticleType.Player3:
                case ParticleType.Player4:
                    {
                        // The float position and size are cast to int, which truncates toward
                        // zero. A particle at (10.7, 5.2) is drawn at (10, 5), so slow particles
                        // move in whole-pixel steps.
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), whiteTransparentColor);
                        break;
                    }
                case ParticleType.BlueShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), blueTransparentColor);
                        break;
                    }
                case ParticleType.CannonBossShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), orangeTransparentColor);
                        break;
                    }
                case ParticleType.DoomBoltShot:
                case ParticleType.DoomBoltBoss:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), purpleTransparentColor);
                        break;
                    }
                case ParticleType.FireBall:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), orangeTransparentColor);
                        break;
                    }
                case ParticleType.GoldSmoke:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), greySmokeTransparentColor);
                        break;
                    }
                case ParticleType.GreenShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), dgreenTransparentColor);
                        break;
                    }
                case ParticleType.LightningBolt:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), yellowTransparentColor);
                        break;
                    }
                case ParticleType.RedShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), redTransparentColor);
                        break;
                    }
                case ParticleType.OrangeShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), fireTransparentColor);
                        break;
                    }
                case ParticleType.SentinalShot:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), greenTransparentColor);
                        break;
                    }
                // White tint means the texture is drawn in its own colours, scaled only by the
                // fade.
                default:
                    {
                        spriteBatch.Draw(particleTexture, new Rectangle((int)Position.X, (int)Position.Y, (int)size.X, (int)size.Y), whiteTransparentColor);

                        break;
                    }
            }
        }
    }
}
