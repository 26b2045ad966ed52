/*
 * Enemy behaviour helpers, plus the enums that classify an enemy's kind, life state, facing,
 * movement and mode. Create spawns one child enemy and advances currentCount on each call. The
 * child's kind, start position and direction depend on this enemy's type and on currentCount, and
 * the box types call Killed on themselves once enemyCount is reached. Killed marks the enemy
 * Destroyed, starts its explosion and hit sound, sets CreateEnemy for GreenGhost and
 * SnakeBossBody, and decides DropItems. IsOnGround and both checkLevelCollision overloads test
 * against level blocks and store the hit block in lastCollision, while IsShot and
 * UpdateHurtAnimation start and run down the hurt timer.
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
    public partial class Enemy
    {
        /// <summary>
        /// Enemy kinds with explicit values 1 to 28; Create, Killed, IsBoss, DrawHealthMeter and
        /// checkLevelCollision branch on several of these members by name.
        /// </summary>
        public enum enemyType
        {
            AngryGuy = 1,
            Ghost = 2,
            Cloud = 3,
            Slug = 4,
            GhostKing = 5,
            Bug = 6,
            Sentinel = 7,
            EnemyBox = 8,
            MoreAngryGuy = 9,
            CannonBoss = 10,
            LandShark = 11,
            FireSlug = 12,
            DoomBolt = 13,
            GreenGhost = 14,
            GreenGhostSmall = 15,
            MostAngryGuy = 16,
            Shrub = 17,
            MiniCannon = 18,
            DoomBoltBoss = 19,
            EnemyBoxFire = 20,
            SnakeBossHead = 21,
            SnakeBossBody = 22,
            RedGhost = 23,
            SentinelLobber = 24,
            DrSlug = 25,
            SlugShot = 26,
            BlueSlug = 27,
            GreenCloud = 28
        }

        /// <summary>
        /// Life state of an enemy; Killed sets Destroyed.
        /// </summary>
        public enum enemyState
        {
            Active = 0,
            Destroyed = 1,
            WarpIn = 2,
            WarpOut = 3
        }

        /// <summary>
        /// Facing value; the Enemy constructor overload used for FireSlug spawns in Create takes
        /// one of these.
        /// </summary>
        public enum Direction
        {
            Left = 0,
            Right = 1,
            NA = 2,
        }

        /// <summary>
        /// Movement states; Create checks CreateEnemies to decide whether a DrSlug fires SlugShots
        /// or warps in slugs.
        /// </summary>
        public enum Movement
        {
            Moving = 0,
            Stopped = 1,
            Jumping = 2,
            Flying = 3,
            CreateEnemies = 4,
            Flee = 5,
            Charge = 6,
            Float = 7
        }

        public enum enemyMode
        {
            Normal = 0,
            Falling = 1
        }

        /// <summary>
        /// Draws a boss-style bar at the fixed screen point (450, 170) and cuts its width from the
        /// HealthMeter texture as hit points divided by 10, so 300 points show 30 px and, with
        /// integer division, 9 or fewer show nothing.
        /// </summary>
        private void DrawHealthMeter(SpriteBatch spriteBatch)
        {
            //Callculate HitPoints
            if (EnemyType == enemyType.SnakeBossHead)
            {
                // The snake head's bar is sized from TotalHitPoints rather than from its own
                // hitPoints.
                spriteBatch.Draw(HealthMeter, new Vector2(450, 170), new Rectangle(0, 0, TotalHitPoints / 10, 30), transparentColor1, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);             
            }
            else
            {
                spriteBatch.Draw(HealthMeter, new Vector2(450, 170), new Rectangle(0, 0, hitPoints/10, 30), transparentColor1, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            }
            // The name is offset 5 px right and 3 px down from the bar's corner, so it is drawn
            // over the bar.
            spriteBatch.DrawString(bossSpriteFont, name, new Vector2(455, 173), Color.White);
        }


        /// <summary>
        /// Restarts the hurt timer at its full length; UpdateHurtAnimation then counts it down.
        /// </summary>
        public void IsShot()
        {
            hurtAnimationTimer = hurtAnimationTime;
        }


        /// <summary>
        /// Subtracts elapsed milliseconds only while the timer is positive and clamps any
        /// overshoot, e.g. 10 left with a 16 ms frame gives -6, which becomes 0.
        /// </summary>
        protected void UpdateHurtAnimation(GameTime gameTime)
        {
            if (hurtAnimationTimer > 0f)
            {
                hurtAnimationTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (hurtAnimationTimer < 0f)
                {
                    hurtAnimationTimer = 0f;
                }
            }
        }


        /// <summary>
        /// Builds and returns one new enemy without adding it anywhere here, and clears CreateEnemy
        /// first. player chooses the SlugShot target and difficultyLevel chooses FireSlug over Slug
        /// for DrSlug. Types without a branch get a plain AngryGuy with no position or direction
        /// set here.
        /// </summary>
        public Enemy Create(ContentManager contentManager, SoundBank soundBank, int player, int difficultyLevel)
        {
            CreateEnemy = false;
            Enemy enemy;

            // Box spawners emit a Slug at their own position, moving right, and count each spawn
            // against enemyCount.
            if (EnemyType == enemyType.EnemyBox)
            {
                enemy = new Enemy(enemyType.Slug, contentManager,0);
                enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y);
                enemy.EnemyDirection = new Vector2(1, 0);

                //Create boss count
                currentCount++;
                // With enemyCount 3, the first two spawns leave the box alone and the third makes
                // currentCount 3, so the box kills itself with no killing player.
                if (currentCount >= enemyCount)
                {
                    Killed(soundBank, null);
                }

                // The warp burst is centred on the child: its position plus half its size.
                enemy.warpParticles.StartExplosion(new Vector2(enemy.currentPosition.X + enemy.enemySize.Width/2, enemy.currentPosition.Y + enemy.enemySize.Height/2));
            }
            else if (EnemyType == enemyType.EnemyBoxFire)
            {
                enemy = new Enemy(enemyType.FireSlug, contentManager, Direction.Left);
                enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y);
                enemy.EnemyDirection = new Vector2(1, 0);

                //Create boss count
                currentCount++;
                if (currentCount >= enemyCount)
                {
                    Killed(soundBank, null);
                }

                enemy.warpParticles.StartExplosion(new Vector2(enemy.currentPosition.X + enemy.enemySize.Width / 2, enemy.currentPosition.Y + enemy.enemySize.Height / 2));
            }
            else if (EnemyType == enemyType.GreenGhost)
            {
                enemy = new Enemy(enemyType.GreenGhostSmall, contentManager,0);
                enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y);
                enemy.EnemyDirection = new Vector2(1, 0);
                // Small ghosts inherit this ghost's target, which Killed may have just set to the
                // killing player.
                enemy.CurrentTarget = CurrentTarget;

                // Counts 0 to 2 pick the three diagonal-ish directions; any later count keeps the
                // (1, 0) set above.
                switch (currentCount)
                {
                    case 0:
                        enemy.EnemyDirection = new Vector2(1, 1);
                        break;
                    case 1:
                        enemy.EnemyDirection = new Vector2(-1, -1);
                        break;
                    case 2:
                        enemy.EnemyDirection = new Vector2(-1, 1);
                        break;
                }
                currentCount++;              
            }
            else if (EnemyType == enemyType.SnakeBossBody)
            {

                enemy = new Enemy(enemyType.MoreAngryGuy, contentManager,0);
                // The child appears at the centre of this body segment.
                enemy.CurrentPosition = new Vector2(CurrentPosition.X + EnemySize.Width / 2, CurrentPosition.Y + EnemySize.Height / 2);

                // Counts 0 to 3 give the four diagonals; beyond that no direction is set here, so
                // the constructor's value stays.
                switch (currentCount)
                {
                    case 0:
                        enemy.EnemyDirection = new Vector2(1, 1);
                        break;
                    case 1:
                        enemy.EnemyDirection = new Vector2(-1, -1);
                        break;
                    case 2:
                        enemy.EnemyDirection = new Vector2(-1, 1);
                        break;
                    case 3:
                        enemy.EnemyDirection = new Vector2(1, -1);
                        break;
                }

                currentCount++;
            }
            else if (EnemyType == enemyType.DrSlug)
            {
                // In CreateEnemies movement a DrSlug fires SlugShots aimed at a player: 1 targets
                // PlayerIndex.One and any other value targets Two.
                if (movementState == Movement.CreateEnemies)
                {
                    enemy = new Enemy(enemyType.SlugShot, contentManager,0);
                    enemy.EnemyDirection = new Vector2(1, 0);

                    if (player == 1)
                    {
                        enemy.CurrentTarget = PlayerIndex.One;
                    }
                    else
                    {
                        enemy.CurrentTarget = PlayerIndex.Two;
                    }

                    soundBank.PlayCue("FlameOn");

                    // Six launch slots, all 50 px below the top: counts 0 to 2 start at the left
                    // edge (count 1 is 20 px further left) and counts 3 to 5 at the right edge via
                    // enemySize.Width.
                    switch (currentCount)
                    {
                        case 0:
                            enemy.EnemyDirection = new Vector2(1, 1);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y + 50);
                            break;
                        case 1:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X - 20, CurrentPosition.Y + 50);
                            break;
                        case 2:
                            enemy.EnemyDirection = new Vector2(-1, 1);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y + 50);
                            break;
                        case 3:
                            enemy.EnemyDirection = new Vector2(1, 1);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X + enemySize.Width, CurrentPosition.Y + 50);
                            break;
                        case 4:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X + enemySize.Width + 20, CurrentPosition.Y + 50);
                            break;
                        case 5:
                            enemy.EnemyDirection = new Vector2(-1, 1);
                            enemy.CurrentPosition = new Vector2(CurrentPosition.X + enemySize.Width, CurrentPosition.Y + 50);
                            break;
                    }
                }
                else //Create slugs
                {
                    // Otherwise one slug warps in per call on row Y 100, at X positions 146 px
                    // apart from 274 to 1004, and it targets this enemy's current target.
                    soundBank.PlayCue("Warp");

                    if (difficultyLevel == (int)GameObject.DifficultyLevels.Hard)
                    {
                        enemy = new Enemy(enemyType.FireSlug, contentManager, Direction.Left); //Create one slug and warp at point
                    }
                    else
                    {
                        enemy = new Enemy(enemyType.Slug, contentManager,0); //Create one slug and warp at point
                    }

                    enemy.EnemyDirection = new Vector2(1, 0);

                    enemy.CurrentTarget = CurrentTarget;


                    // For example, count 2 places the slug at (566, 100), moving left.
                    switch (currentCount)
                    {
                        case 0:
                            enemy.EnemyDirection = new Vector2(1, 0);
                            enemy.CurrentPosition = new Vector2(274, 100);
                            break;
                        case 1:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(420, 100);
                            break;
                        case 2:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(566, 100);
                            break;
                        case 3:
                            enemy.EnemyDirection = new Vector2(1, 0);
                            enemy.CurrentPosition = new Vector2(712, 100);
                            break;
                        case 4:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(858, 100);
                            break;
                        case 5:
                            enemy.EnemyDirection = new Vector2(-1, 0);
                            enemy.CurrentPosition = new Vector2(1004, 100);
                            break;
                    }


                    enemy.warpParticles.StartExplosion(new Vector2(enemy.currentPosition.X + enemy.enemySize.Width / 2, enemy.currentPosition.Y + enemy.enemySize.Height / 2));
                }

                // Both DrSlug modes share currentCount, which cycles 0 to 5: the sixth spawn takes
                // it to 6, and it resets to 0.
                currentCount++;
                if (currentCount > 5)
                {
                    currentCount = 0;
                }
            }
            else if (EnemyType == enemyType.RedGhost)
            {
                // A RedGhost clones itself in place, moving the opposite way, so direction (1, 0)
                // yields a copy moving (-1, 0).
                soundBank.PlayCue("Warp");
                enemy = new Enemy(EnemyType, contentManager,0);
                enemy.CurrentPosition = new Vector2(CurrentPosition.X, CurrentPosition.Y);
                enemy.EnemyDirection = enemyDirection * -1;
            }
            else
            {
                enemy = new Enemy(enemyType.AngryGuy, contentManager,0);
            }

            return enemy;
        }

        /// <summary>
        /// Probes a position one pixel below the current one, so on a hit lastCollision holds the
        /// supporting block.
        /// </summary>
        public virtual bool IsOnGround(List<Block> levelBlocks)
        {

            Vector2 position = CurrentPosition;
            position.Y += 1;

            if (checkLevelCollision(levelBlocks, position))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Tests a source-sized rectangle at position against blocks, scanning only a window of 50
        /// px either side of currentPosition, not of position. The break stops at the first block
        /// past the window, so later blocks are never checked, and results are complete only when
        /// levelBlocks is ordered by X.
        /// </summary>
        public bool checkLevelCollision(List<Block> levelBlocks, Vector2 position)
        {
            for (int i = 0; i < levelBlocks.Count; i++)
            {
                if (levelBlocks[i].X <= currentPosition.X - 50)
                {
                    continue;
                }
                if (levelBlocks[i].X >= currentPosition.X + source.Width + 50)
                {
                    break;
                }
                // Destroyed, Lava and DisplayOnly blocks never count as a collision.
                if (levelBlocks[i].currentStatus != Block.BlockStatus.Destroyed && levelBlocks[i].BlockType != Block.BlockTypeEnum.Lava &&
                    levelBlocks[i].BlockType != Block.BlockTypeEnum.DisplayOnly)
                {
                    // A cheap 50 px proximity test around position runs before any rectangles are
                    // built.
                    if (levelBlocks[i].X > position.X - 50 && levelBlocks[i].X < position.X + source.Width + 50 &&
                        levelBlocks[i].Y > position.Y - 50 && levelBlocks[i].Y < position.Y + source.Height + 50)
                    {
                        Rectangle enemyRectangle = new Rectangle((int)position.X, (int)position.Y, source.Width, source.Height);

                        if (EnemyType == enemyType.SnakeBossHead)
                        {
                            // The snake head's box is inset 100 px on every side, so a 400x400
                            // source collides as a 200x200 square.
                            enemyRectangle = new Rectangle((int)position.X + 100, (int)position.Y + 100, source.Width - 200, source.Height - 200);
                        }

                        Rectangle blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);

                        if (enemyRectangle.Intersects(blockRectangle))
                        {
                            // Stores the hit block's top-left corner and stops at the first hit
                            // found.
                            lastCollision = new Vector2(blockRectangle.X, blockRectangle.Y);
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Same block filtering and X window around currentPosition, but the caller supplies the
        /// rectangle and there is no 50 px proximity test.
        /// </summary>
        public bool checkLevelCollision(List<Block> levelBlocks, Rectangle enemyRectangle)
        {
            for (int i = 0; i < levelBlocks.Count; i++)
            {
                if (levelBlocks[i].X <= currentPosition.X - 50)
                {
                    continue;
                }
                if (levelBlocks[i].X >= currentPosition.X + source.Width + 50)
                {
                    break;
                }
                if (levelBlocks[i].currentStatus != Block.BlockStatus.Destroyed && levelBlocks[i].BlockType != Block.BlockTypeEnum.Lava && 
                    levelBlocks[i].BlockType != Block.BlockTypeEnum.DisplayOnly)
                {
                    
                    Rectangle blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);

                    if (enemyRectangle.Intersects(blockRectangle))
                    {
                        lastCollision = new Vector2(blockRectangle.X, blockRectangle.Y);
                        return true;
                    }
                }
            
            }
            return false;
        }


        /// <summary>
        /// Sets CreateEnemy for GreenGhost and SnakeBossBody, marks the enemy Destroyed, flags
        /// JustDetroyed, plays the explosion and hit sound, and may set DropItems.
        /// </summary>
        public void Killed(SoundBank soundBank, PlayerIndex? killedByPlayer)
        {
            if (EnemyType == enemyType.GreenGhost)
            {
                CreateEnemy = true;
                // A null killer, as passed by the box spawners, keeps the existing target.
                if (killedByPlayer != null)
                {
                    CurrentTarget = (PlayerIndex)killedByPlayer;
                }
            }
            else if (EnemyType == enemyType.SnakeBossBody)
            {
                CreateEnemy = true;
            }
            
            CurrentState = enemyState.Destroyed;

            JustDetroyed = true;

            particles.StartExplosion(new Vector2(currentPosition.X + enemySize.Width / 2, currentPosition.Y + enemySize.Height / 2));
            soundBank.PlayCue("EnemyHit");


            Random rand = new Random();

            // rand.Next(0, 10) returns 0 to 9, so a non-boss with leavesItems drops items one time
            // in ten, and a boss always does.
            if (IsBoss() || ((rand.Next(0, 10) == 2) && leavesItems))
            {
                DropItems = true;
            }

        }


        /// <summary>
        /// True only for GhostKing, SnakeBossHead, CannonBoss and DoomBoltBoss; Killed uses it to
        /// force item drops.
        /// </summary>
        public bool IsBoss()
        {
            if (EnemyType == enemyType.GhostKing || EnemyType == enemyType.SnakeBossHead || EnemyType == enemyType.CannonBoss || EnemyType == enemyType.DoomBoltBoss)
            {
                return true;
            }

            return false;
        }


    }
}
