/*
 * Defines scenery sprites that animate and drift, plus a collection that drives them as a group.
 * Each Doodad loads only the textures for its type in the constructor. Update then advances its
 * animation timer and its position from elapsed time, and Draw picks a texture from that timer.
 * Doodads forwards Update and Draw to every item in index order and offers bulk changes to scale
 * and speed that touch only DrSlugShip items.
 */
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Nasty
{
    public class Doodad
    {
        /// <summary>
        /// Numbering starts at 1, so the default enum value matches no case in the constructor or
        /// in Draw.
        /// </summary>
        public enum DoodadTypeEnum { DrSlugShip = 1, Earth, MovingStarfield };
        private const float INITIAL_SCALE = 1.0f;


        #region Texture References/Declaration
        /// <summary>
        /// Only the fields for the constructed type are loaded; the rest stay null.
        /// </summary>
        Texture2D drSlugShip1, drSlugShip2, drSlugShip3;
        Texture2D earth;
        Texture2D starfield;

        #endregion
        #region Doodad Properties
        public Vector2 Position { get; set; }
        public float AnimationTimer { get; set; }
        public DoodadTypeEnum DoodadType { get; set; }
        public float Scale { get; set; }
        public Vector2 Speed { get; set; }
        #endregion
        #region Doodad Variables
        /// <summary>
        /// Length in seconds of one animation cycle; zero or less stops AnimationTimer from ever
        /// advancing.
        /// </summary>
        private float maxAnimationTimer;
        private Rectangle source;
        /// <summary>
        /// Multiplied component-wise with Speed, so a negative component reverses motion on that
        /// axis.
        /// </summary>
        private Vector2 direction;
        #endregion

        public Doodad(DoodadTypeEnum initialType, Vector2 initialPosition, float initialMaxAnimationTimer, ContentManager contentManager)
        {
            DoodadType = initialType;
            Position = initialPosition;
            AnimationTimer = 0.0f;
            maxAnimationTimer = initialMaxAnimationTimer;
            Scale = INITIAL_SCALE;

            switch (DoodadType)
            {
                case DoodadTypeEnum.DrSlugShip:
                    drSlugShip1 = contentManager.Load<Texture2D>(@"doodads\DrSlugShip1");
                    drSlugShip2 = contentManager.Load<Texture2D>(@"doodads\DrSlugShip2");
                    drSlugShip3 = contentManager.Load<Texture2D>(@"doodads\DrSlugShip3");
                    // With Speed (15, 0) this gives a velocity of (-15, 0): the ship drifts left
                    // 15 pixels per second and does not move vertically.
                    direction = new Vector2(-1.0f, 1.0f);
                    Speed = new Vector2(15.0f, 0.0f);
                    // The source covers the whole first frame and is reused for all three ship
                    // textures.
                    source = new Rectangle(0, 0, drSlugShip1.Width, drSlugShip1.Height);
                    break;
                case DoodadTypeEnum.Earth:
                    earth = contentManager.Load<Texture2D>(@"doodads\Earth");
                    direction = new Vector2(1.0f, 1.0f);
                    Speed = new Vector2(15.0f, 0.0f);
                    source = new Rectangle(0, 0, earth.Width, earth.Height);
                    break;
                case DoodadTypeEnum.MovingStarfield:
                    starfield = contentManager.Load<Texture2D>(@"doodads\MovingStarfield");
                    direction = new Vector2(1.0f, 1.0f);
                    Speed = new Vector2(3.0f, 0.0f);
                    source = new Rectangle(0, 0, starfield.Width, starfield.Height);
                    break;
            }
        }


        public void Update(GameTime gameTime)
        {
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;


            // If we have an animation timer, advance it and check that we stay within the max
            if (maxAnimationTimer > 0.0f)
            {
                // The timer is reset only on the update after it passes the maximum, so it can
                // overshoot by one frame's time.
                if (AnimationTimer > maxAnimationTimer)
                {
                    AnimationTimer = 0.0f;
                }
                else
                {
                    AnimationTimer += time;
                }
            }

            // If we have a speed, then this doodad is not stationary; apply current speed in
            // desired direction
            if (Speed != Vector2.Zero)
            {
                // Example: 0.5 s elapsed at a velocity of (-15, 0) moves the ship 7.5 pixels left.
                Position += direction * Speed * time;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            switch (DoodadType)
            {
                case DoodadTypeEnum.DrSlugShip:
                    // Checked from the largest threshold down: above 0.5 s shows the first frame,
                    // above 0.25 s the second, and otherwise the third; with no timer it stays on
                    // the third.
                    if (AnimationTimer > 0.5f)
                    {
                        // A zero origin means Scale shrinks the sprite toward its top-left corner,
                        // which stays at Position.
                        spriteBatch.Draw(drSlugShip1, Position, source, Color.White, 0.0f, Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
                    }
                    else if (AnimationTimer > 0.25f)
                    {
                        spriteBatch.Draw(drSlugShip2, Position, source, Color.White, 0.0f, Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        spriteBatch.Draw(drSlugShip3, Position, source, Color.White, 0.0f, Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
                    }
                    break;
                case DoodadTypeEnum.Earth:
                        spriteBatch.Draw(earth, Position, source, Color.White, 0.0f, Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
                    break;
                case DoodadTypeEnum.MovingStarfield:
                    spriteBatch.Draw(starfield, Position, source, Color.White, 0.0f, Vector2.Zero, Scale, SpriteEffects.None, 0.0f);
                    break;
            }
        }

    }

    public class Doodads : Collection<Doodad>
    {
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Update(gameTime);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Draw(spriteBatch);
            }
        }

        public void UpdateShipScale(float scaleAmount)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].DoodadType == Doodad.DoodadTypeEnum.DrSlugShip)
                {
                    // Ships already outside 0 to 1 are skipped; the others get the change clamped,
                    // so 0.9 plus 0.2 becomes 1.0.
                    if (this[i].Scale >= 0.0f && this[i].Scale <= 1.0f)
                    {
                        this[i].Scale = MathHelper.Clamp(this[i].Scale + scaleAmount, 0.0f, 1.0f);
                    }
                }
            }
        }

        public void UpdateShipSpeed(Vector2 newSpeed)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].DoodadType == Doodad.DoodadTypeEnum.DrSlugShip)
                {
                    // The ship's fixed direction still applies, so a speed of (10, 0) moves it
                    // left, and Vector2.Zero stops Update from moving it.
                    this[i].Speed = newSpeed;
                }
            }
        }
    }
}
