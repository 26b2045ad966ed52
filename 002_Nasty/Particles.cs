/*
 * Manages one burst of particles of a single type as a group. CreateParticles clears the
 * collection and fills it with a type-dependent number of particles, each with a random direction
 * and speed, and records how long the burst lives. StartExplosion places every particle at one
 * point and starts the shared countdown. Update and Draw act only while that countdown is above
 * zero, moving the particles and fading them out together. CreateParticles must run before
 * StartExplosion, because the lifetime it stores is what starts the countdown.
 */
#region Using Statements

using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

#endregion

namespace Nasty
{
    //Allows you to create a collection of particles
    public class Particles : Collection<Particle>
    {
        /// <summary>
        /// Seconds left in the current burst, shared by all particles. A value of zero or below
        /// means the burst is inactive, and Update and Draw then do nothing.
        /// </summary>
        float particleTimer;
        /// <summary>
        /// Set by CreateParticles and read by StartExplosion to restart the countdown.
        /// Particle.Draw divides by it to compute the fade.
        /// </summary>
        float particleTimerStartValue;

        //Constructor
        public Particles()
        {
            // The collection starts inactive, so nothing moves or draws until StartExplosion is
            // called.
            particleTimer = 0.0f;
        }

        //Resets the amount of particles and updates them (type)
        public void CreateParticles(ContentManager contentManager, Particle.ParticleType initialParticleType)
        {
            // Clearing first means repeated calls replace the previous set instead of adding to
            // it.
            Clear();

            int particleAmount;
            // Each type sets how many particles to make and how many seconds they live. Bosses get
            // 500 particles for 1.5 seconds, while shots get 40 for 0.3 seconds. Only Default
            // falls to the last branch.
            switch (initialParticleType)
            {
                case Particle.ParticleType.AngryGuy:
                case Particle.ParticleType.BlueShrub:
                case Particle.ParticleType.GreenShrub:
                case Particle.ParticleType.OrangeShrub:
                case Particle.ParticleType.MostAngryGuy:
                    {
                        particleAmount = 40;
                        particleTimerStartValue = .4f;
                        break;
                    }
                case Particle.ParticleType.Cloud:
                    {
                        particleAmount = 200;
                        particleTimerStartValue = 1.0f;
                        break;
                    }
                case Particle.ParticleType.Player1:
                case Particle.ParticleType.Player2:
                case Particle.ParticleType.Player3:
                case Particle.ParticleType.Player4:
                    {
                        particleAmount = 200;
                        particleTimerStartValue = .75f;
                        break;
                    }
                case Particle.ParticleType.Bug:
                case Particle.ParticleType.GreenGhostSmall:
                    {
                        particleAmount = 25;
                        particleTimerStartValue = .4f;
                        break;
                    }
                case Particle.ParticleType.CannonBossShot:
                    {
                        particleAmount = 100;
                        particleTimerStartValue = .35f;
                        break;
                    }
                case Particle.ParticleType.FireSlug:
                case Particle.ParticleType.Slug:
                case Particle.ParticleType.LandShark:
                    {
                        particleAmount = 50;
                        particleTimerStartValue = .5f;
                        break;
                    }
                case Particle.ParticleType.GoldSmoke:
                    {
                        particleAmount = 150;
                        particleTimerStartValue = 1.0f;
                        break;
                    }
                case Particle.ParticleType.GraySmoke:
                    {
                        particleAmount = 100;
                        particleTimerStartValue = .75f;
                        break;
                    }
                case Particle.ParticleType.EnemyBox:
                    {
                        particleAmount = 100;
                        particleTimerStartValue = .75f;
                        break;
                    }
                case Particle.ParticleType.Ghost:
                case Particle.ParticleType.Sentinal:
                case Particle.ParticleType.GreenGhost:
                case Particle.ParticleType.MiniCannon:
                case Particle.ParticleType.DoomBoltBoss:
                case Particle.ParticleType.RedGhost:
                    {
                        particleAmount = 200;
                        particleTimerStartValue = 1.0f;
                        break;
                    }
                case Particle.ParticleType.CannonBoss:
                case Particle.ParticleType.GhostKing:
                case Particle.ParticleType.DrSlug:
                case Particle.ParticleType.SnakeBoss:
                    {
                        particleAmount = 500;
                        particleTimerStartValue = 1.5f;
                        break;
                    }
                case Particle.ParticleType.BlueShot:
                case Particle.ParticleType.RedShot:
                case Particle.ParticleType.GreenShot:
                case Particle.ParticleType.LightningBolt:
                case Particle.ParticleType.SentinalShot:
                case Particle.ParticleType.FireBall:
                case Particle.ParticleType.DoomBoltShot:
                case Particle.ParticleType.OrangeShot:
                    {
                        particleAmount = 40;
                        particleTimerStartValue = .3f;
                        break;
                    }
                default:
                    {
                        particleAmount = 100;
                        particleTimerStartValue = .35f;
                        break;
                    }
            }

            // Each call creates a new Random, whose seed is taken from the system clock.
            Random randomNumber = new Random();
            //Creates a set amount of particles with random directions (positive and negative), random speed, and sets them to the particle type
            for (int i = 0; i < particleAmount; i++)
            {
                float directionX, directionY;

                double randomDirectionX = randomNumber.NextDouble();
                double randomDirectionY = randomNumber.NextDouble();
                double randomSpeed = randomNumber.NextDouble();

                // Next(2) returns 0 or 1, which chooses the sign of each axis on its own.
                int directionNegativeX = randomNumber.Next(2);
                int directionNegativeY = randomNumber.Next(2);

                // Each axis is a magnitude in [0, 1) with a random sign. For example, 0.6 with a
                // sign roll of 1 gives -0.6. Directions therefore fill a square from -1 to 1
                // rather than a circle.
                if (directionNegativeX == 0)
                {
                    directionX = (float)randomDirectionX;
                }
                else
                {
                    directionX = (float)randomDirectionX * -1;
                }

                if (directionNegativeY == 0)
                {
                    directionY = (float)randomDirectionY;
                }
                else
                {
                    directionY = (float)randomDirectionY * -1;
                }

                Particle particle = new Particle(contentManager, initialParticleType);
                particle.Direction = new Vector2(directionX, directionY);
                // One random factor scales both axes, keeping the type's X:Y speed ratio. For
                // example, Player1's (125, 75) at factor 0.4 becomes (50, 30).
                particle.Speed = particle.Speed * (float)randomSpeed;

                Add(particle);
            }
        }

        //Update Collection
        public void Update(float elapsed)
        {
            // Particles move before the timer is reduced, so the last frame can leave the timer
            // below zero. After that, the burst freezes and stops drawing until the next
            // StartExplosion.
            if (particleTimer > 0.0f)
            {
                foreach (Particle particle in Items)
                {
                    particle.Update(elapsed);
                }

                particleTimer -= 1 * elapsed;
            }
        }

        //Draw Collection
        public void Draw(SpriteBatch spriteBatch)
        {
            // SpriteBatch.Draw requires that the caller has already called Begin on spriteBatch
            // before this method runs.
            if (particleTimer > 0.0f)
            {
                foreach (Particle particle in Items)
                {
                    particle.Draw(spriteBatch, particleTimer, particleTimerStartValue);
                }
            }
        }

        //The start of the death animation for the player
        public void StartExplosion(Vector2 currentLocation)
        {
            // Calling this again restarts the same particles from a new point, with the directions
            // and speeds they already have. If CreateParticles has never run, the start value is 0
            // and the burst never becomes active.
            particleTimer = particleTimerStartValue;
            foreach (Particle particle in Items)
            {
                particle.Position = currentLocation;
            }
        }

    }
}
