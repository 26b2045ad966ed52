using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Nasty
{
    /// <summary>
    /// A level door with a closed texture, six opening frames, an open texture and gold smoke
    /// particles. LoadContent must run before Draw, since every texture starts null.
    /// </summary>
    public class Door
    {
        /// <summary>
        /// Enum of various states that the door can currently be in
        /// </summary>
        public enum state
        {
            /// <summary>
            /// Door is currently open
            /// </summary>
            Open,

            Opening,

            /// <summary>
            /// Door is closed
            /// </summary>
            Closed,

            Closing
        }

        public enum animationDirection
        {
            Up,

            Down
        }

        public enum doorType
        {
            Enter,

            Exit
        }

        /// <summary>
        /// Drawn in 0.03 s bands: from 0.21 down to 0.18 shows frame 1, and so on to frame 6 at
        /// 0.06..0.03. At 0.03 or less the open texture is shown, so 0.21 / 0.03 = 7 bands.
        /// </summary>
        private const float DOOR_OPENING_TIME = 0.21f;
        /// <summary>
        /// Green channel for the exit door's pulse, stepping between 199 and 255.
        /// </summary>
        private int doorAnimationColor;

        /// <summary>
        /// Certain tiles will have a scale attached to them, which is how much they are scaled when drawn to the screen
        /// </summary>
        private float scale = 1.0f;

        /// <summary>
        /// Current graphical position of the tile, updated also by the perturbed position
        /// </summary>
        private Vector2 currentPosition = new Vector2(0f, 0f);

        /// <summary>
        /// Timer specifying how much longer we should animate for while we are in a certain state
        /// </summary>
        private float animationTimer = 0f;

        /// <summary>
        /// Attached particles to the door
        /// </summary>
        private Particles particles = new Particles();
        private animationDirection doorAnimationDirection;
        private state currentState;
        /// <summary>
        /// Current graphical state of the tile
        /// </summary>
        public state CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        private doorType currentType;
        public doorType CurrentType
        {
            get { return currentType; }
            set { currentType = value; }
        }

        /// <summary>
        /// Get or set the particles attached to the door
        /// </summary>
        public Particles CurrentParticles
        {
            get { return particles; }
            set { particles = value; }
        }
        /// <summary>
        /// Size of our door texture
        /// </summary>
        private Rectangle doorSize;
        public Rectangle DoorSize { get { return doorSize; } }


        /// <summary>
        /// Get or set the visual position of the door
        /// </summary>
        public Vector2 CurrentPosition { get { return currentPosition; } set { currentPosition = value; } }

        /// <summary>
        /// Constructor method allowing us to specify an initial in game state for the door
        /// </summary>
        /// <param name="initialState"></param>
        /// <param name="initialPosition">Initial position on screen</param>
        public Door(state initialState, Vector2 initialPosition, doorType initialType)
        {
            currentState = initialState;
            currentPosition = initialPosition;
            currentType = initialType;
            // The pulse starts at the bottom of its range and rises first.
            doorAnimationColor = 200;
            doorAnimationDirection = animationDirection.Up;
        }

        private Texture2D openTexture = null;
        private Texture2D closedTexture = null;
        
        private Texture2D doorOpening1;
        private Texture2D doorOpening2;
        private Texture2D doorOpening3;
        private Texture2D doorOpening4;
        private Texture2D doorOpening5;
        private Texture2D doorOpening6;


        private Rectangle source;
        /// <summary>
        /// Load the various image files for the tile states
        /// </summary>
        /// <param name="contentManager">ContentManager</param>
        public virtual void LoadContent(Microsoft.Xna.Framework.Content.ContentManager contentManager)
        {
            openTexture = contentManager.Load<Texture2D>("level_graphics\\DoorOpen");
            doorOpening1 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening1");
            doorOpening2 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening2");
            doorOpening3 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening3");
            doorOpening4 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening4");
            doorOpening5 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening5");
            doorOpening6 = contentManager.Load<Texture2D>("level_graphics\\DoorOpening6");
            closedTexture = contentManager.Load<Texture2D>("level_graphics\\DoorClosed");

            // Every door texture is drawn with this source, which is sized from the open texture,
            // so all of them must share that size.
            source = new Rectangle(0, 0,
                openTexture.Width, openTexture.Height);

            // Computed once at load; with scale at 1 it equals the open texture's size.
            doorSize = new Rectangle(0, 0, (int)(openTexture.Width * scale), (int)(openTexture.Height * scale));

            particles.CreateParticles(contentManager, Particle.ParticleType.GoldSmoke);
        }

        /// <summary>
        /// Update method controls our animation timer countdown and updates the particles
        /// </summary>
        /// <param name="elapsed">The elapsed time since the last frame</param>
        /// <param name="gameTime">The current GameTime offering the elapsed time of the current frame</param>
        public void Update(float elapsed, GameTime gameTime)
        {
            // Particles and the opening timer advance only while the door is Open. In any other
            // state the timer is frozen.
            if (currentState == state.Open)
            {
                particles.Update(elapsed);

                // The timer can end up to one frame below zero, which Draw treats the same as any
                // value at or below 0.03.
                if (animationTimer > 0)
                {
                    animationTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
        }

        /// <summary>
        /// Does not change state. The countdown only runs while the door is Open, so call this when
        /// it is Open or about to be.
        /// </summary>
        public void StartOpenAnimation()
        {
            animationTimer = DOOR_OPENING_TIME;
        }

        /// <summary>
        /// Draw the tile to the SpriteBatch
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch</param>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // Particles are drawn in every state, although Update moves them only while the door
            // is Open.
            CurrentParticles.Draw(spriteBatch);

            switch (currentState)
            {
                case state.Open:
                    if (animationTimer > 0.18f)
                    {
                        spriteBatch.Draw(doorOpening1, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale,SpriteEffects.None, 0.0f);
                    }
                    else if (animationTimer > 0.15f)
                    {
                        spriteBatch.Draw(doorOpening2, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (animationTimer > 0.12f)
                    {
                        spriteBatch.Draw(doorOpening3, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (animationTimer > 0.09f)
                    {
                        spriteBatch.Draw(doorOpening4, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (animationTimer > 0.06f)
                    {
                        spriteBatch.Draw(doorOpening5, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (animationTimer > 0.03f)
                    {
                        spriteBatch.Draw(doorOpening6, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        // Only exit doors pulse; enter doors stay untinted.
                        if (CurrentType == doorType.Exit)
                        {
                            Color doorColourAnimation = new Color(255, 255, 255, 255);
                            doorColourAnimation.G = (byte)doorAnimationColor;
                            spriteBatch.Draw(openTexture, CurrentPosition, source, doorColourAnimation,
                            0.0f, Vector2.Zero, scale,SpriteEffects.None, 0.0f);

                            // The step happens once per Draw call, not per second: 56 steps each
                            // way, about 0.93 s per half cycle at 60 frames per second.
                            if(doorAnimationDirection == animationDirection.Up)
                                doorAnimationColor++;
                            else
                            doorAnimationColor--;

                            // The turns happen at 255 and 199, both within byte range, so the cast
                            // above never wraps.
                            if (doorAnimationColor > (254))
                                doorAnimationDirection = animationDirection.Down;
                            if (doorAnimationColor < (200))
                                doorAnimationDirection = animationDirection.Up;
                        }
                        else
                        {
                            spriteBatch.Draw(openTexture, CurrentPosition, source, Color.White,
                            0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
                        }
                    }
                    break;

                // Opening and Closing draw no door sprite, only the particles above.
                case state.Opening:
                    break;

                case state.Closed:
                spriteBatch.Draw(closedTexture, CurrentPosition, source, Color.White,
                        0.0f, Vector2.Zero, scale,SpriteEffects.None, 0.0f);
                    break;

                case state.Closing:
                    break;
            }
            
        }
    }
}
