/*
 * Advances one enemy by one frame: it moves it, bounces it off level blocks, chases or aims at
 * players, spawns enemies and fires shots, all according to its EnemyType. A large switch holds
 * one small state machine per type or per group of types. The branches share a few fields:
 * elapsed, animationTimer, cooldown, enemyDirection, enemySpeed, currentPosition, futurePosition
 * and the three-slot position trail. Each branch probes a futurePosition with checkLevelCollision
 * before it commits to CurrentPosition. Spawning and snake waypoints are only requested through
 * the CreateEnemy and AddWaypoint flags. Shots mostly come from the enemyShots pool, and that pool
 * is updated after the switch even when the enemy is Frozen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Nasty;

namespace Nasty
{
    public partial class Enemy
    {
        /// <summary>
        /// Updates movement, attacks and shots for the enemy's type.
        /// </summary>
        /// <param name="gameTime">A snapshot of the game's timing state.</param>
        /// <param name="levelBlocks">List of level blocks.</param>
        /// <param name="soundBank">The sound bank for this level.</param>
        /// <param name="currentPlayers">A list of the current players.</param>
        /// <param name="contentManager">Used to create new shots.</param>
        public virtual void Update(GameTime gameTime, List<Block> levelBlocks, SoundBank soundBank, List<Player> currentPlayers, ContentManager contentManager)
        {
            // The frame time is kept in a field in seconds, so every branch and the shot update at
            // the end use the same step. Most animation timers instead add TotalMilliseconds
            // directly, so their limits such as 150 or 600 are milliseconds.
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Both particle systems sit outside the Frozen check, so their effects keep animating
            // while the enemy is frozen or in any state.
            particles.Update(elapsed);
            warpParticles.Update(elapsed);

            // Frozen skips the whole per-type switch: no movement, timers, spawning or firing. The
            // shot update and UpdateHurtAnimation after the switch still run, so shots already in
            // flight keep moving.
            if (!Frozen)
            {
                // Every case first checks its own state, mostly enemyState.Active, so inactive
                // enemies of those types do nothing here apart from the shared shot and hurt
                // updates below.
                switch (EnemyType)
                {
                    case enemyType.AngryGuy:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // A millisecond cycle for the animation. The timer grows by the
                                // frame time until it is at least 150 and is then reset to 0 on
                                // the following frame. At 16.7 ms frames it reaches 150.3 after
                                // nine frames and drops to 0 on the tenth.
                                if (animationTimer >= 150)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                Vector2 checkPosition;
                                // futurePosition is a probe for the full diagonal step this frame.
                                // Nothing moves until the collision checks below have possibly
                                // flipped the direction.
                                futurePosition = currentPosition;
                                futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;

                                // When the diagonal step would hit a block, each axis is tested on
                                // its own and only the axes that collide alone are reversed.
                                // Moving (1,1) onto a floor, the Y-only probe collides and the
                                // X-only probe does not, so the direction becomes (1,-1). If
                                // neither single-axis probe collides, as on a bare corner, the
                                // direction stays as it was.
                                if (checkLevelCollision(levelBlocks, futurePosition))
                                {
                                    checkPosition = currentPosition;
                                    checkPosition.Y = futurePosition.Y;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.Y = -enemyDirection.Y;
                                    }
                                    checkPosition = currentPosition;
                                    checkPosition.X = futurePosition.X;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;
                                    }
                                }

                                // The step uses the direction after any flips, so a bounce takes
                                // effect in the same frame. Vector2 multiplication is per
                                // component, so X and Y speeds may differ.
                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                            }
                            break;
                        }

                    // Six flying types share one movement block. Their per-type extras (animation
                    // period, red ghost spawning, ghost chasing, snake head rules) run first and
                    // change direction or speed before the shared step.
                    case enemyType.MoreAngryGuy:
                    case enemyType.RedGhost:
                    case enemyType.Ghost:
                    case enemyType.GreenGhost:
                    case enemyType.GhostKing:
                    case enemyType.SnakeBossHead:
                        {
                            if (currentState == enemyState.Active)
                            {
                                if (EnemyType == enemyType.MoreAngryGuy)
                                {
                                    if (animationTimer >= 150)
                                    {
                                        animationTimer = 0;
                                    }
                                    else
                                    {
                                        animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                    }
                                }
                                else
                                {
                                    // The snake head runs a slower 200 ms animation cycle than the
                                    // 150 ms of MoreAngryGuy. The other types in this group
                                    // advance no animation timer here.
                                    if (EnemyType == enemyType.SnakeBossHead)
                                    {
                                        if (animationTimer >= 200)
                                        {
                                            animationTimer = 0;
                                        }
                                        else
                                        {
                                            animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                        }

                                        // BodyDestroyedTimer counts down in milliseconds only
                                        // while it is positive, so it may end slightly below zero.
                                        // Nothing in this method sets it again.
                                        if (BodyDestroyedTimer > 0)
                                        {
                                            BodyDestroyedTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                        }
                                    }
                                }

                                //Red ghost spawns new enemies.
                                if (EnemyType == enemyType.RedGhost)
                                {
                                    // cooldown is in seconds here. When it runs out, CreateEnemy
                                    // is raised for other code to act on and the timer restarts at
                                    // REDGHOST_MULTIPLY_TIME. This method never clears
                                    // CreateEnemy.
                                    if (cooldown > 0)
                                    {
                                        cooldown -= elapsed;
                                    }
                                    else
                                    {
                                        CreateEnemy = true;
                                        cooldown = REDGHOST_MULTIPLY_TIME;
                                    }
                                }

                                //Ghosts save previous positions and chase players in range.
                                if (EnemyType == enemyType.Ghost || EnemyType == enemyType.GreenGhost || EnemyType == enemyType.GreenGhostSmall || EnemyType == enemyType.RedGhost)
                                {
                                    // Position trail: previousPositionCount gathers seconds, and
                                    // each time it passes DEFAULT_GHOST_SAVE_POSITION the samples
                                    // shift by one. Slot 1 then holds the current position and
                                    // slot 3 the oldest, giving three positions sampled at that
                                    // interval.
                                    previousPositionCount += 1 * elapsed;
                                    if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                    {
                                        previousPositionCount = 0;
                                        // The shift must run from oldest to newest. Assigning slot
                                        // 1 first would copy the current position into all three
                                        // slots.
                                        previousPosition3 = previousPosition2;
                                        previousPosition2 = previousPosition1;
                                        previousPosition1 = currentPosition;
                                    }

                                    //Ghost does not see players unless they are within its range.
                                    inPursuit = false;
                                    // A 400 by 400 sight box whose corner is 200 up and left of
                                    // currentPosition, so it is centred on the position point
                                    // rather than on the sprite. At (500,300) it spans x 300 to
                                    // 700 and y 100 to 500.
                                    ghostRectangle = new Rectangle((int)currentPosition.X - 200, (int)currentPosition.Y - 200, 400, 400);
                                    // The first player with Normal status whose bounding box meets
                                    // the sight box is chased. Players in any other status are
                                    // invisible to the ghost.
                                    foreach (Player playerFound in currentPlayers)
                                    {
                                        if (playerFound.CurrentStatus == Player.Status.Normal && playerFound.BoundingBox.Intersects(ghostRectangle))
                                        {
                                            inPursuit = true;
                                            // Only the vertical direction is steered toward the
                                            // player, so horizontal drift and wall bounces stay as
                                            // they were. A player at exactly the same Y makes the
                                            // ghost head up (-1).
                                            if (playerFound.CurrentPosition.Y > currentPosition.Y)
                                            {
                                                enemyDirection.Y = 1;
                                            }
                                            else
                                            {
                                                enemyDirection.Y = -1;
                                            }
                                            break;
                                        }
                                    }
                                    // Speed is assigned on every frame, so the ghost drops back to
                                    // DEFAULT_GHOST_SPEED on the first frame no player is in the
                                    // box.
                                    if (inPursuit)
                                    {
                                        enemySpeed = PURSUING_GHOST_SPEED;
                                    }
                                    else
                                    {
                                        enemySpeed = DEFAULT_GHOST_SPEED;
                                    }
                                }
                                else
                                {
                                    //Ghost king only saves previous positions.
                                    if (EnemyType == enemyType.GhostKing)
                                    {
                                        // Same three-slot trail and interval as the ghosts above,
                                        // but the king never looks for players.
                                        previousPositionCount += 1 * elapsed;
                                        if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                        {
                                            previousPositionCount = 0;
                                            previousPosition3 = previousPosition2;
                                            previousPosition2 = previousPosition1;
                                            previousPosition1 = currentPosition;
                                        }
                                    }
                                }

                                Vector2 checkPosition;
                                futurePosition = currentPosition;
                                // A tail-marked snake head moves 1.5 times faster. The probe here
                                // and the real step at the later IsTail check use the same factor,
                                // so the collision test matches the distance actually moved. With
                                // enemySpeed (100,100) and a 1/60 s frame, each axis moves 2.5
                                // instead of 1.67.
                                if (IsTail && EnemyType == enemyType.SnakeBossHead)
                                {
                                    futurePosition.Y += enemyDirection.Y * (enemySpeed.Y * 1.5f) * elapsed;
                                    futurePosition.X += enemyDirection.X * (enemySpeed.X * 1.5f) * elapsed;
                                }
                                else
                                {
                                    futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                    futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;
                                }

                                // Same per-axis bounce as AngryGuy. It runs before the snake
                                // head's wait check, so a waiting head can still reverse
                                // direction.
                                if (checkLevelCollision(levelBlocks, futurePosition))
                                {
                                    checkPosition = currentPosition;
                                    checkPosition.Y = futurePosition.Y;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.Y = -enemyDirection.Y;
                                    }
                                    checkPosition = currentPosition;
                                    checkPosition.X = futurePosition.X;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;
                                    }
                                    // For the snake head any blocked probe raises AddWaypoint,
                                    // even if neither axis ended up reversed. This method never
                                    // clears the flag.
                                    if (EnemyType == enemyType.SnakeBossHead)
                                    {
                                        AddWaypoint = true;
                                    }
                                }

                                if (IsTail && EnemyType == enemyType.SnakeBossHead)
                                {
                                    CurrentPosition = CurrentPosition + (enemyDirection * (enemySpeed * 1.5f) * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                }
                                else
                                {
                                    //Head waits when its nearest child is too far behind. It will
                                    //catch up eventually.
                                    if (!(EnemyType == enemyType.SnakeBossHead && NearestChild > 150))
                                    {
                                        CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                    }
                                }

                                //Snake head does not wrap around the screen.
                                if (EnemyType != enemyType.SnakeBossHead)
                                {
                                    // Screen wrap for every type in this group except the snake
                                    // head: an enemy more than its own width past the left bound
                                    // reappears at the right bound. Leaving on the right puts it
                                    // one width left of the left bound, so it slides back in from
                                    // off screen.
                                    if (CurrentPosition.X < GameObject.MinScreenSize.X - enemySize.X)
                                    {
                                        currentPosition.X = GameObject.MaxScreenSize.X;
                                    }
                                    else if (CurrentPosition.X > GameObject.MaxScreenSize.X + enemySize.X)
                                    {
                                        currentPosition.X = GameObject.MinScreenSize.X - enemySize.X;
                                    }

                                    // Vertical wrap uses the same rule with enemySize.Y, moving an
                                    // enemy from below the bottom to the top bound and the
                                    // reverse.
                                    if (CurrentPosition.Y > GameObject.MaxScreenSize.Y + enemySize.Y)
                                    {
                                        currentPosition.Y = GameObject.MinScreenSize.Y;
                                    }
                                    else if (CurrentPosition.Y < GameObject.MinScreenSize.Y - enemySize.Y)
                                    {
                                        currentPosition.Y = GameObject.MaxScreenSize.Y;
                                    }

                                    // Facing follows the sign of the horizontal direction. Zero
                                    // counts as Left. The snake head never updates facing here.
                                    if (enemyDirection.X > 0)
                                    {
                                        CurrentDirection = Direction.Right;
                                    }
                                    else
                                    {
                                        CurrentDirection = Direction.Left;
                                    }
                                }
                            }
                            break;
                        }

                    //Beam enemy.
                    case enemyType.Cloud:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The cloud uses a slow 600 ms animation cycle.
                                if (animationTimer >= 600)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                // ShotTimer holds the seconds since the last beam. It keeps
                                // counting while the cloud moves and is compared with shotTime
                                // below.
                                ShotTimer = ShotTimer + elapsed;
                                futurePosition = currentPosition;
                                futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;

                                // Any blocked probe reverses only the horizontal direction,
                                // whatever the cloud actually hit. The vertical direction is never
                                // flipped for clouds.
                                if (checkLevelCollision(levelBlocks, futurePosition))
                                    enemyDirection.X = -enemyDirection.X;

                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);

                                // Clouds wrap only horizontally. Vertical position is left to
                                // enemyDirection.Y and the collision check above.
                                if (CurrentPosition.X < GameObject.MinScreenSize.X - enemySize.X)
                                {
                                    currentPosition.X = GameObject.MaxScreenSize.X;
                                }
                                else if (CurrentPosition.X > GameObject.MaxScreenSize.X + enemySize.X)
                                {
                                    currentPosition.X = GameObject.MinScreenSize.X - enemySize.X;
                                }

                                //Fire a beam.
                                if (ShotTimer > shotTime)
                                {
                                    soundBank.PlayCue("Zap");
                                    foreach (Enemy_Shot shot in enemyShots)
                                    {
                                        if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                        {
                                            // Each beam uses the first Destroyed shot in the pool,
                                            // launched from 25 right and 20 below the cloud's
                                            // position, with the stored shotSpeed and
                                            // shotDirection.
                                            shot.Fire(new Vector2(CurrentPosition.X + 25, CurrentPosition.Y + 20), shotSpeed, shotDirection);
                                            break;
                                        }
                                    }
                                    ShotTimer = 0;
                                }
                            }

                            break;
                        }

                    // Ground-walking types share one block: gravity with push-out from blocks,
                    // walking with reversal at walls, screen wrap per texture, and then per-type
                    // attacks for FireSlug, LandShark and MiniCannon.
                    case enemyType.MiniCannon:
                    case enemyType.Slug:
                    case enemyType.FireSlug:
                    case enemyType.BlueSlug:
                    case enemyType.LandShark:
                        {
                            // Declared outside the Active check so the blue slug's nested player
                            // and shot loops can both break once a shot is seen.
                            bool shotDetected = false;
                            if (currentState == enemyState.Active)
                            {
                                if (EnemyType == enemyType.MiniCannon)
                                {
                                    if (animationTimer >= 150)
                                    {
                                        animationTimer = 0;
                                    }
                                    else
                                    {
                                        animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                    }
                                }
                                else
                                {
                                    // Slugs use a 200 ms animation cycle. LandShark advances no
                                    // animation timer here.
                                    if (EnemyType == enemyType.Slug || EnemyType == enemyType.FireSlug || EnemyType == enemyType.BlueSlug)
                                    {
                                        if (animationTimer >= 200)
                                        {
                                            animationTimer = 0;
                                        }
                                        else
                                        {
                                            animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                        }
                                    }
                                }

                                //Facing direction.
                                if (enemyDirection.X > 0)
                                {
                                    CurrentDirection = Direction.Right;
                                }
                                else
                                {
                                    CurrentDirection = Direction.Left;
                                }

                                futurePosition = CurrentPosition;
                                // The airborne branch adds gravity. The grounded branch zeroes
                                // vertical speed and handles landing or blue slug dodging.
                                if (!IsOnGround(levelBlocks))
                                {
                                    //A rising blue slug stops when it hits a ceiling.
                                    if (EnemyType == enemyType.BlueSlug && enemySpeed.Y < 0)
                                    {
                                        // A rising blue slug with a block 2 pixels above its
                                        // position loses its upward speed. That speed becomes a
                                        // small downward value, 1200 times the frame time (20 at
                                        // 60 fps), so it starts to fall at once.
                                        if (checkLevelCollision(levelBlocks, new Vector2(currentPosition.X, currentPosition.Y - 2)))
                                        {
                                            enemySpeed.Y = 1200 * elapsed;
                                        }
                                    }
                                    // ENEMY_GRAVITY is added per second and the result is clamped
                                    // to maxFallingSpeed. The vertical step below uses this
                                    // updated speed.
                                    enemySpeed.Y += ENEMY_GRAVITY * elapsed;
                                    if (enemySpeed.Y > maxFallingSpeed)
                                    {
                                        enemySpeed.Y = maxFallingSpeed;
                                    }

                                    // Mode is Falling for this frame. PreviousMode is copied from
                                    // CurrentMode at the end of the block, so the landing check
                                    // below sees Falling on the first grounded frame.
                                    CurrentMode = enemyMode.Falling;
                                }
                                else
                                {
                                    enemySpeed.Y = 0;
                                    CurrentMode = enemyMode.Normal;
                                    // Landing frame, when the previous mode was Falling and the
                                    // slug is now grounded: every type here except the blue slug
                                    // reverses with a 50% chance, because Random.Next(2) returns 0
                                    // or 1 and only 1 turns it.
                                    if (PreviousMode == enemyMode.Falling && EnemyType != enemyType.BlueSlug)
                                    {
                                        Random rng = new Random();
                                        int chance = rng.Next(2);

                                        if (chance == 1)
                                        {
                                            enemyDirection.X = enemyDirection.X * -1;
                                        }
                                    }
                                    else
                                    {
                                        // The blue slug only looks for shots while grounded and
                                        // not on its landing frame, so it cannot re-jump the
                                        // moment it lands.
                                        if (EnemyType == enemyType.BlueSlug)
                                        {
                                            //Blue slugs jump when a player shot comes at the face of the slug.
                                            if (CurrentDirection != Direction.Left)
                                            {
                                                // Detection box of 400 by 100, from 50 above the
                                                // position down to 50 below. Facing right it starts
                                                // at the slug's X. Facing left it is moved 400 minus
                                                // 32 to the left, so it ends 32 to the right of X.
                                                // At X 600 that is x 600 to 1000 facing right and x
                                                // 232 to 632 facing left.
                                                shotDetectionRectangle = new Rectangle(Convert.ToInt32(currentPosition.X), Convert.ToInt32(currentPosition.Y - 50), 400, 100);
                                            }
                                            else
                                            {
                                                shotDetectionRectangle = new Rectangle(Convert.ToInt32(currentPosition.X - 400 + 32), Convert.ToInt32(currentPosition.Y - 50), 400, 100);
                                            }
                                            foreach (Player playerFound in currentPlayers)
                                            {
                                                foreach (PlayerShot shot in playerFound.PlayerShots)
                                                {
                                                    // The first Active player shot inside the box
                                                    // triggers a jump. Vertical speed becomes -325
                                                    // (upward) and horizontal speed is kept. The mode is
                                                    // set to Falling now, and shotDetected ends both
                                                    // loops.
                                                    if (shot.CurrentState == PlayerShot.shotState.Active && shot.BoundingBox.Intersects(shotDetectionRectangle))
                                                    {
                                                        enemySpeed = new Vector2(enemySpeed.X, -325);
                                                        CurrentMode = enemyMode.Falling;
                                                        shotDetected = true;
                                                        break;
                                                    }
                                                }
                                                if (shotDetected)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Vertical step, followed by push-out: while the probe overlaps a
                                // block it moves up one pixel at a time. A slug that falls 3
                                // pixels into a floor is lifted by 3 iterations. After 101 pixels
                                // the loop gives up and leaves the probe where it is.
                                futurePosition.Y += enemySpeed.Y * elapsed;
                                int pushCount = 0;
                                while (checkLevelCollision(levelBlocks, futurePosition))
                                {
                                    futurePosition.Y += -1;
                                    pushCount += 1;
                                    if (pushCount > 100)
                                    {
                                        break;
                                    }
                                }

                                // Walking happens when grounded (vertical speed 0) or always for
                                // the blue slug. A blocked horizontal step reverses the slug and
                                // cancels its horizontal movement for this frame.
                                if (enemySpeed.Y == 0 || EnemyType == enemyType.BlueSlug)
                                {
                                    futurePosition.X += enemySpeed.X * enemyDirection.X * elapsed;
                                    if (checkLevelCollision(levelBlocks, futurePosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;
                                        futurePosition.X = CurrentPosition.X;
                                    }
                                }
                                else
                                {
                                    // In the air, other types drift horizontally by only the
                                    // direction value times elapsed, 1 pixel per second per unit
                                    // of direction. Both branches apply this same expression.
                                    if (enemyDirection.X > 0)
                                    {
                                        futurePosition.X += enemyDirection.X * elapsed;
                                    }
                                    else
                                    {
                                        futurePosition.X += enemyDirection.X * elapsed;
                                    }

                                    // Hitting a wall in mid-air reverses and cancels the drift as
                                    // on the ground, and also sets cooldown to 0.
                                    if (checkLevelCollision(levelBlocks, futurePosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;
                                        futurePosition.X = CurrentPosition.X;
                                        cooldown = 0;
                                    }
                                }
                                // The committed position combines the pushed-out Y with the X that
                                // passed the wall check.
                                CurrentPosition = futurePosition;

                                //Screen wrap.
                                if (EnemyType == enemyType.Slug)
                                {
                                    // Wrap limits are fixed numbers adjusted by the slug texture
                                    // size. Below 128 minus the texture width plus 1 the slug
                                    // jumps to 1151, and past 1151 it returns to that left limit.
                                    // With a 32-pixel texture the left limit is 97.
                                    if (CurrentPosition.X < 128 - SlugTextureLeft1.Width + 1)
                                    {
                                        currentPosition.X = 1151;
                                    }
                                    else if (CurrentPosition.X > 1151)
                                    {
                                        currentPosition.X = 128 - SlugTextureLeft1.Width + 1;
                                    }

                                    // Below Y 640 the slug reappears at 80 minus its texture
                                    // height, and above that height it goes back to 640.
                                    if (CurrentPosition.Y > 640)
                                    {
                                        currentPosition.Y = 80 - SlugTextureLeft1.Height;
                                    }
                                    else if (CurrentPosition.Y < 80 - SlugTextureLeft1.Height)
                                    {
                                        currentPosition.Y = 640;
                                    }
                                }
                                else
                                {
                                    if (EnemyType == enemyType.FireSlug || EnemyType == enemyType.BlueSlug)
                                    {
                                        // Fire and blue slugs use the same wrap limits, based on
                                        // the shared generic slug texture.
                                        if (CurrentPosition.X < 128 - genericSlugTextureLeft1.Width + 1)
                                        {
                                            currentPosition.X = 1151;
                                        }
                                        else if (CurrentPosition.X > 1151)
                                        {
                                            currentPosition.X = 128 - genericSlugTextureLeft1.Width + 1;
                                        }

                                        if (CurrentPosition.Y > 640)
                                        {
                                            currentPosition.Y = 80 - genericSlugTextureLeft1.Height;
                                        }
                                        else if (CurrentPosition.Y < 80 - genericSlugTextureLeft1.Height)
                                        {
                                            currentPosition.Y = 640;
                                        }
                                    }
                                    else
                                    {
                                        if (EnemyType == enemyType.MiniCannon)
                                        {
                                            // The mini cannon wraps by its own texture size.
                                            // LandShark has no wrap branch, so it stays wherever
                                            // its walking takes it.
                                            if (CurrentPosition.X < 128 - MiniCannonLeft1.Width + 1)
                                            {
                                                currentPosition.X = 1151;
                                            }
                                            else if (CurrentPosition.X > 1151)
                                            {
                                                currentPosition.X = 128 - MiniCannonLeft1.Width + 1;
                                            }

                                            if (CurrentPosition.Y > 640)
                                            {
                                                currentPosition.Y = 80 - MiniCannonLeft1.Height;
                                            }
                                            else if (CurrentPosition.Y < 80 - MiniCannonLeft1.Height)
                                            {
                                                currentPosition.Y = 640;
                                            }
                                        }
                                    }
                                }

                                if (EnemyType == enemyType.FireSlug)
                                {
                                    bool playerInRange = false;
                                    if (CurrentDirection == Direction.Right)
                                    {
                                        // Sight box of 400 by 50 in front of the fire slug, level
                                        // with its position. Facing right it starts at its right
                                        // edge (X plus source.Width). Facing left it ends at X.
                                        slugRectange = new Rectangle((int)currentPosition.X + source.Width, (int)currentPosition.Y, 400, 50);
                                    }
                                    else
                                    {
                                        slugRectange = new Rectangle((int)(currentPosition.X) - 400, (int)currentPosition.Y, 400, 50);
                                    }

                                    //Look for player so fire in that direction.
                                    foreach (Player playerFound in currentPlayers)
                                    {
                                        // Any player not Dead counts. The loop does not stop at
                                        // the first match, but the flag only ever becomes true.
                                        if (playerFound.CurrentStatus != Player.Status.Dead && slugRectange.Intersects(playerFound.BoundingBox))
                                        {
                                            playerInRange = true;
                                        }
                                    }

                                    // rampUp holds the seconds a player has been continuously in
                                    // sight. It must exceed 0.75 before the slug roars and fires.
                                    // At 60 fps that is the 46th frame (46/60 = 0.767). Losing
                                    // sight for one frame resets it to 0.
                                    if (playerInRange)
                                    {
                                        rampUp = rampUp + 1f * elapsed;
                                        if (rampUp > .75)
                                        {
                                            soundBank.PlayCue("FireSlugRoar");
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    // Facing right, the flame starts 5 pixels inside the
                                                    // right edge and 12 down. Facing left it starts at X
                                                    // with shotDirection mirrored horizontally, so the
                                                    // stored direction is used as a rightward one.
                                                    if (CurrentDirection == Direction.Right)
                                                    {
                                                        shot.Fire(new Vector2(CurrentPosition.X + enemySize.Width - 5, CurrentPosition.Y + 12), shotSpeed, shotDirection);
                                                    }
                                                    else
                                                    {
                                                        shot.Fire(new Vector2(CurrentPosition.X, CurrentPosition.Y + 12), shotSpeed, new Vector2(-1 * shotDirection.X, shotDirection.Y));
                                                    }
                                                    break;
                                                }
                                            }
                                            // rampUp resets even when no pooled shot was free, so
                                            // each volley needs another 0.75 seconds of sight.
                                            rampUp = 0;
                                        }
                                    }
                                    else
                                    {
                                        rampUp = 0;
                                    }
                                }

                                //LandShark turn around when no more onground.
                                if (EnemyType == enemyType.LandShark)
                                {
                                    Rectangle checkCordinates;
                                    if (CurrentDirection == Direction.Left)
                                    {
                                        // A 16 by 16 probe just past the leading edge and directly
                                        // under the feet. Facing right at X 400 and Y 500, with a
                                        // 64 by 32 size, it is the rectangle (464, 532, 16, 16).
                                        // If no block is there the shark reverses, so it turns at
                                        // ledges instead of walking off.
                                        checkCordinates = new Rectangle((int)currentPosition.X - 16, (int)(CurrentPosition.Y) + enemySize.Height, 16, 16);
                                    }
                                    else
                                    {
                                        checkCordinates = new Rectangle((int)currentPosition.X + enemySize.Width, (int)(CurrentPosition.Y) + enemySize.Height, 16, 16);
                                    }
                                    if (!checkLevelCollision(levelBlocks, checkCordinates))
                                    {
                                        enemyDirection.X = -1 * enemyDirection.X;
                                    }
                                }

                                // The volley check reads the CoolDown property and resets it to 3.
                                // The else branch decreases the cooldown field by the frame time.
                                if (EnemyType == enemyType.MiniCannon)
                                {
                                    if (CoolDown <= 0)
                                    {
                                        // shotCount chooses which direction the next free pooled
                                        // shot gets: 1 straight, 2 up, 3 down. The loop stops
                                        // after the third, and fewer shots fire if the pool has
                                        // fewer than three Destroyed entries.
                                        int shotCount = 1;
                                        soundBank.PlayCue("MiniCannonShot");
                                        CoolDown = 3f;
                                        foreach (Enemy_Shot shot in enemyShots)
                                        {
                                            if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                            {
                                                Vector2 upShotDirection;
                                                Vector2 downShotDirection;
                                                if (CurrentDirection == Direction.Right)
                                                {
                                                    // Facing right the diagonals climb or drop half a
                                                    // unit per unit forward. Muzzle is 5 pixels inside
                                                    // the right edge and 30 down.
                                                    upShotDirection = new Vector2(1, -.5f);
                                                    downShotDirection = new Vector2(1, .5f);
                                                    switch (shotCount)
                                                    {
                                                        case 1: shot.Fire(new Vector2(CurrentPosition.X + enemySize.Width - 5, CurrentPosition.Y + 30), shotSpeed, shotDirection); shotCount += 1; break;
                                                        case 2: shot.Fire(new Vector2(CurrentPosition.X + enemySize.Width - 5, CurrentPosition.Y + 30), shotSpeed, upShotDirection); shotCount += 1; break;
                                                        case 3: shot.Fire(new Vector2(CurrentPosition.X + enemySize.Width - 5, CurrentPosition.Y + 30), shotSpeed, downShotDirection); shotCount += 1; break;
                                                    }
                                                }
                                                else
                                                {
                                                    // Facing left only the Y parts of these vectors are
                                                    // used, with X taken from the mirrored
                                                    // shotDirection. The left-facing spread therefore
                                                    // uses a vertical part of 1 instead of 0.5. Muzzle
                                                    // is 5 right of X and 30 down.
                                                    upShotDirection = new Vector2(-1, -1);
                                                    downShotDirection = new Vector2(-1, 1);
                                                    switch (shotCount)
                                                    {
                                                        case 1: shot.Fire(new Vector2(CurrentPosition.X + 5, CurrentPosition.Y + 30), shotSpeed, new Vector2(-1 * shotDirection.X, shotDirection.Y)); shotCount += 1; break;
                                                        case 2: shot.Fire(new Vector2(CurrentPosition.X + 5, CurrentPosition.Y + 30), shotSpeed, new Vector2(-1 * shotDirection.X, upShotDirection.Y)); shotCount += 1; break;
                                                        case 3: shot.Fire(new Vector2(CurrentPosition.X + 5, CurrentPosition.Y + 30), shotSpeed, new Vector2(-1 * shotDirection.X, downShotDirection.Y)); shotCount += 1; break;
                                                    }
                                                }
                                                if (shotCount > 3)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        cooldown -= elapsed;
                                    }
                                }
                                // The mode is saved only at the end of an Active frame, so the
                                // next frame can detect the change from Falling to Normal that
                                // marks a landing.
                                PreviousMode = CurrentMode;
                            }

                            break;
                        }

                    //Crabwalk.
                    case enemyType.Bug:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // Unlike the other types, this animation timer counts seconds,
                                // with a 0.5 second cycle.
                                if (animationTimer >= .5f)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += elapsed;
                                }
                                // Vertical direction is cleared every frame and set again only on
                                // a scan frame. The bug therefore moves sideways and lunges
                                // vertically only on frames where the scan below finds a player.
                                enemyDirection.Y = 0;

                                futurePosition = currentPosition;
                                futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;

                                // Scans happen when cooldown is used up, then it is set to 0.0065
                                // seconds. That is less than one 1/60 s frame, so the next frame
                                // drives it below zero and the frame after scans again: a scan
                                // every second frame.
                                if (cooldown > 0)
                                {
                                    cooldown -= elapsed;
                                }
                                else
                                {
                                    cooldown = 0.0065f;
                                    foreach (Player playerFound in currentPlayers)
                                    {
                                        // A player is seen when not Dead, strictly within 200
                                        // pixels vertically, and on the side the bug faces. The
                                        // first such player decides whether it lunges down (player
                                        // lower) or up.
                                        if (playerFound.CurrentStatus != Player.Status.Dead && playerFound.CurrentPosition.Y - 200 < CurrentPosition.Y && playerFound.CurrentPosition.Y + 200 > CurrentPosition.Y && ((playerFound.CurrentPosition.X > CurrentPosition.X && CurrentDirection == Direction.Right) || (playerFound.CurrentPosition.X < CurrentPosition.X && CurrentDirection == Direction.Left)))
                                        {
                                            if (playerFound.CurrentPosition.Y > currentPosition.Y)
                                            {
                                                enemyDirection.Y = 1;
                                            }
                                            else
                                            {
                                                enemyDirection.Y = -1;
                                            }
                                            break;
                                        }
                                    }
                                }

                                // X was stepped before the scan and Y is added now, so the probe
                                // covers the full step. Bounce resolution is per axis as for
                                // AngryGuy, but a horizontal flip also updates facing at once,
                                // which decides the side the next scan looks at.
                                futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                if (checkLevelCollision(levelBlocks, futurePosition))
                                {
                                    Vector2 checkPosition = currentPosition;
                                    checkPosition.Y = futurePosition.Y;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.Y = -enemyDirection.Y;
                                    }
                                    checkPosition = currentPosition;
                                    checkPosition.X = futurePosition.X;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;

                                        if (enemyDirection.X > 0)
                                        {
                                            CurrentDirection = Direction.Right;
                                        }
                                        else
                                        {
                                            CurrentDirection = Direction.Left;
                                        }
                                    }
                                }

                                // The move uses the flipped direction and the vertical value set
                                // by the scan, or zero on frames without a scan.
                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);

                                // Full screen wrap on both axes, using the enemy's size as the
                                // margin.
                                if (CurrentPosition.X < GameObject.MinScreenSize.X - enemySize.X)
                                {
                                    currentPosition.X = GameObject.MaxScreenSize.X;
                                }
                                else if (CurrentPosition.X > GameObject.MaxScreenSize.X + enemySize.X)
                                {
                                    currentPosition.X = GameObject.MinScreenSize.X - enemySize.X;
                                }

                                if (CurrentPosition.Y > GameObject.MaxScreenSize.Y + enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MinScreenSize.Y;
                                }
                                else if (CurrentPosition.Y < GameObject.MinScreenSize.Y - enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MaxScreenSize.Y;
                                }
                            }
                            break;
                        }

                    //Shoots at players on its level.
                    case enemyType.Sentinel:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The sentinel never moves. cooldown (seconds) only paces its
                                // shots and is checked against zero before any scan.
                                if (cooldown > 0)
                                {
                                    cooldown -= elapsed;
                                }
                                else
                                {
                                    foreach (Player playerFound in currentPlayers)
                                    {
                                        // Target rule: a player not Dead, strictly within 150
                                        // pixels vertically, on the side the sentinel faces.
                                        // Facing is not changed here, so the sentinel only shoots
                                        // one way.
                                        if (playerFound.CurrentStatus != Player.Status.Dead && playerFound.CurrentPosition.Y - 150 < CurrentPosition.Y && playerFound.CurrentPosition.Y + 150 > CurrentPosition.Y && ((playerFound.CurrentPosition.X > CurrentPosition.X && CurrentDirection == Direction.Right) || (playerFound.CurrentPosition.X < CurrentPosition.X && CurrentDirection == Direction.Left)))
                                        {
                                            // The sound plays as soon as a target is found, before
                                            // a free pooled shot is looked for.
                                            soundBank.PlayCue("GunShotDeep");
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    if (CurrentDirection == Direction.Right)
                                                    {
                                                        // The muzzle offset depends on facing (55 or 10 to
                                                        // the right, 20 down). Both sides pass shotDirection
                                                        // unchanged, so its sign sets the direction of
                                                        // travel.
                                                        shot.Fire(new Vector2(CurrentPosition.X + 55, CurrentPosition.Y + 20), shotSpeed, shotDirection);
                                                    }
                                                    else
                                                    {
                                                        shot.Fire(new Vector2(CurrentPosition.X + 10, CurrentPosition.Y + 20), shotSpeed, shotDirection);
                                                    }
                                                    break;
                                                }
                                            }
                                            // One shot per volley: cooldown becomes 1.5 seconds
                                            // and the loop ends even if a second player also
                                            // qualifies.
                                            cooldown = 1.5f;
                                            break;
                                        }
                                    }
                                }
                            }

                            break;
                        }

                    //Spawns enemies and falls to the ground.
                    case enemyType.EnemyBox:
                    case enemyType.EnemyBoxFire:
                        {
                            if (currentState == enemyState.Active)
                            {
                                if (animationTimer >= 150)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                // Boxes run their hurt animation here as well as in the call at
                                // the end of Update, so an active, unfrozen box advances it twice
                                // per frame.
                                UpdateHurtAnimation(gameTime);

                                // A new enemy is requested every 3 seconds through CreateEnemy,
                                // with the Warp sound. When the first one comes depends on the
                                // starting value of cooldown.
                                if (cooldown > 0)
                                {
                                    cooldown -= elapsed;
                                }
                                else
                                {
                                    CreateEnemy = true;
                                    cooldown = 3;
                                    soundBank.PlayCue("Warp");
                                }

                                // Boxes fall at a constant maxFallingSpeed, with no acceleration
                                // and no push-out. They stop on the first frame IsOnGround reports
                                // ground.
                                if (!IsOnGround(levelBlocks))
                                {
                                    enemySpeed.Y = maxFallingSpeed;
                                    currentPosition.Y += enemySpeed.Y * elapsed;
                                }

                                // Only vertical wrap applies, so a box that falls out the bottom
                                // re-enters from the top.
                                if (CurrentPosition.Y > GameObject.MaxScreenSize.Y + enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MinScreenSize.Y;
                                }
                                else if (CurrentPosition.Y < GameObject.MinScreenSize.Y - enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MaxScreenSize.Y;
                                }
                            }
                            break;
                        }

                    //Boss 1: Paces and fires cannon volleys.
                    case enemyType.CannonBoss:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The cannon boss uses a 250 ms animation cycle.
                                if (animationTimer >= 250)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                //Pace between volleys.
                                if (cooldown > 0)
                                {
                                    // After a volley, cooldown starts at 3.5 seconds. The boss
                                    // stands for its first 0.5 seconds (above 3), walks while it
                                    // is between 3 and 0.5, and stands again for the last 0.5
                                    // seconds. That is 2.5 seconds of pacing per 3.5 second cycle.
                                    cooldown = cooldown - elapsed;
                                    if (cooldown > .5f && cooldown < 3)
                                    {
                                        movementState = Movement.Moving;

                                        //Turn around too close to the edge or after a couple of turns.
                                        if (currentPosition.X < 160 || currentPosition.X > 870 || TurnAroundCounter > 2)
                                        {
                                            TurnAroundCounter = 0;
                                            enemyDirection.X = -enemyDirection.X;

                                            if (enemyDirection.X > 0)
                                            {
                                                CurrentDirection = Direction.Right;
                                            }
                                            else
                                            {
                                                CurrentDirection = Direction.Left;
                                            }
                                        }
                                        currentPosition.X += enemyDirection.X * enemySpeed.X * elapsed;
                                    }
                                    else
                                    {
                                        // While standing, Stopped is set only on a frame where the
                                        // animation timer is past 200 ms, so the walk animation
                                        // can finish part of its cycle first.
                                        if (animationTimer > 200)
                                        {
                                            movementState = Movement.Stopped;
                                        }
                                    }
                                }
                                else
                                {
                                    // Each volley builds six new CannonBossShot shots instead of
                                    // reusing Destroyed ones, and appends them to enemyShots after
                                    // firing, so the pool grows by six per volley.
                                    soundBank.PlayCue("CannonShot");
                                    Enemy_Shot e1 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    Enemy_Shot e2 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    Enemy_Shot e3 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    Enemy_Shot e4 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    Enemy_Shot e5 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    Enemy_Shot e6 = new Enemy_Shot(Enemy_Shot.ShotType.CannonBossShot, contentManager);
                                    if (CurrentDirection == Direction.Right)
                                    {
                                        // Facing right the spread aims 10 units forward with
                                        // vertical parts 2, -2, 6, -6, 10 and -10, fanning up and
                                        // down. The first direction also overwrites the
                                        // shotDirection field, which stays changed after the
                                        // volley.
                                        shotDirection = new Vector2(10, 2);
                                        Vector2 shotDirection1 = new Vector2(10, -2);
                                        Vector2 shotDirection2 = new Vector2(10, 6);
                                        Vector2 shotDirection3 = new Vector2(10, -6);
                                        Vector2 shotDirection4 = new Vector2(10, 10);
                                        Vector2 shotDirection5 = new Vector2(10, -10);

                                        // Shot speed keeps the stored X and uses a fixed 30 for Y.
                                        // Facing right the shots start 150 right and 100 below the
                                        // boss.
                                        Vector2 bossShotSpeed = new Vector2(shotSpeed.X, 30);
                                        e1.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection);
                                        e2.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection1);
                                        e3.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection2);
                                        e4.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection3);
                                        e5.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection4);
                                        e6.Fire(new Vector2(CurrentPosition.X + 150, CurrentPosition.Y + 100), bossShotSpeed, shotDirection5);
                                    }
                                    else
                                    {
                                        // Facing left, every vector is mirrored except the first,
                                        // whose vertical part is 1 instead of 2. The shots start
                                        // at the boss's X, 100 down.
                                        shotDirection = new Vector2(-10, 1);
                                        Vector2 shotDirection1 = new Vector2(-10, -2);
                                        Vector2 shotDirection2 = new Vector2(-10, 6);
                                        Vector2 shotDirection3 = new Vector2(-10, -6);
                                        Vector2 shotDirection4 = new Vector2(-10, 10);
                                        Vector2 shotDirection5 = new Vector2(-10, -10);

                                        Vector2 bossShotSpeed = new Vector2(shotSpeed.X, 30);
                                        e1.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection);
                                        e2.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection1);
                                        e3.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection2);
                                        e4.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection3);
                                        e5.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection4);
                                        e6.Fire(new Vector2(CurrentPosition.X , CurrentPosition.Y + 100), bossShotSpeed, shotDirection5);
                                    }

                                    enemyShots.Add(e1);
                                    enemyShots.Add(e2);
                                    enemyShots.Add(e3);
                                    enemyShots.Add(e4);
                                    enemyShots.Add(e5);
                                    enemyShots.Add(e6);

                                    // 3.5 seconds until the next volley, which restarts the stand,
                                    // walk, stand pacing above.
                                    cooldown = 3.5f;
                                }
                            }
                            break;
                        }

                    //Chases its target, warps out when the target is gone.
                    case enemyType.DoomBolt:
                        {
                            if (currentState == enemyState.Active)
                            {
                                if (animationTimer >= 300)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                // The bolt's cooldown runs in a repeating 4 second cycle: it
                                // counts down and is set back to 4 whenever it reaches zero or
                                // below.
                                if (cooldown > 0)
                                {
                                    cooldown -= 1 * elapsed;
                                }
                                else
                                {
                                    cooldown = 4;
                                }

                                // The chase direction is refreshed only every 0.25 seconds, so
                                // between refreshes the bolt flies straight and can overshoot its
                                // target.
                                if (chaseTimer > 0)
                                {
                                    chaseTimer -= 1 * elapsed;
                                }
                                else
                                {
                                    chaseTimer = .25f;
                                    foreach (Player player in currentPlayers)
                                    {
                                        if (player.playerIndex == CurrentTarget)
                                        {
                                            // A target that is Dead, Dying or in NewLife sends the
                                            // bolt into WarpOut. It still moves for the rest of
                                            // this frame, and the warp branch below takes over
                                            // from the next frame.
                                            if (player.CurrentStatus == Player.Status.Dead || player.CurrentStatus == Player.Status.Dying || player.CurrentStatus == Player.Status.NewLife)
                                            {
                                                CurrentState = enemyState.WarpOut;
                                            }
                                            else
                                            {
                                                // Both axes are set to plus or minus 1 toward the
                                                // target, so the bolt always flies diagonally. At
                                                // equal X or Y it picks -1 on that axis.
                                                if (player.CurrentPosition.Y > currentPosition.Y)
                                                {
                                                    enemyDirection.Y = 1;
                                                }
                                                else
                                                {
                                                    enemyDirection.Y = -1;
                                                }

                                                if (player.CurrentPosition.X > currentPosition.X)
                                                {
                                                    enemyDirection.X = 1;
                                                }
                                                else
                                                {
                                                    enemyDirection.X = -1;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Same three-slot position trail as the ghosts.
                                previousPositionCount += 1 * elapsed;
                                if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                {
                                    previousPositionCount = 0;
                                    previousPosition3 = previousPosition2;
                                    previousPosition2 = previousPosition1;
                                    previousPosition1 = currentPosition;
                                }

                                //Stand still for a second before attacking.
                                if (cooldown > 1)
                                {
                                    enemySpeed = DEFAULT_DOOM_BOLT_SPEED;
                                }
                                else
                                {
                                    enemySpeed = Vector2.Zero;
                                }
                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                            }
                            else
                            {
                                //Animate the warp/enemy thingy.
                                if (CurrentState == enemyState.WarpIn)
                                {
                                    // While warping in, the bolt only animates. warpInTimer counts
                                    // seconds down and the bolt becomes Active once it is below
                                    // zero.
                                    if (animationTimer >= 300)
                                    {
                                        animationTimer = 0;
                                    }
                                    else
                                    {
                                        animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                    }
                                    warpInTimer -= 1 * elapsed;
                                    if (warpInTimer < 0)
                                    {
                                        CurrentState = enemyState.Active;
                                    }
                                }
                                else
                                {
                                    if (CurrentState == enemyState.WarpOut)
                                    {
                                        if (animationTimer >= 300)
                                        {
                                            animationTimer = 0;
                                        }
                                        else
                                        {
                                            animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                        }
                                        // WarpOut counts warpOutTimer down the same way and ends
                                        // in Destroyed. In any other non-Active state this case
                                        // does nothing.
                                        warpOutTimer -= 1 * elapsed;
                                        if (warpOutTimer < 0)
                                        {
                                            CurrentState = enemyState.Destroyed;
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    //Boss 3: Chases its target, then rises and fires a spread downward.
                    case enemyType.DoomBoltBoss:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The boss uses the same 300 ms animation cycle as the small bolt.
                                if (animationTimer >= 300)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                //After enough shots, rise to the top and fire.
                                if (ShotCount > 5)
                                {
                                    // Attack phase, entered while ShotCount is above 5, which is
                                    // set outside this method. Until the boss is at Y 200 or above
                                    // it rises with the default speed. Each frame cooldown is
                                    // pinned to 1 and shotFired cleared, so the 1 second hover and
                                    // the single volley start fresh at the top.
                                    if (CurrentPosition.Y > 200)
                                    {
                                        cooldown = 1;
                                        shotFired = false;
                                        enemySpeed = DEFAULT_DOOM_BOLT_SPEED;
                                        enemyDirection.Y = -1;
                                        // While rising the boss also drifts sideways at half speed
                                        // toward a middle band. Left of X 400 it moves right,
                                        // right of X 752 it moves left, and in between it rises
                                        // straight up.
                                        if (CurrentPosition.X < 400)
                                        {
                                            enemyDirection.X = .5f;
                                        }
                                        else
                                        {
                                            if (CurrentPosition.X > 752)
                                            {
                                                enemyDirection.X = -.5f;
                                            }
                                            else
                                            {
                                                enemyDirection.X = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //Fire a spread from the middle of the enemy.
                                        if (!shotFired)
                                        {
                                            // The spread starts from the boss's middle: position
                                            // plus half its width and height.
                                            soundBank.PlayCue("GunShotDeep");
                                            Vector2 shotPosition = new Vector2(currentPosition.X + enemySize.Width / 2, currentPosition.Y + enemySize.Height / 2);

                                            // Seven pooled shots fan downward: horizontal parts
                                            // 1.5, 1, 0.5, 0, -0.5, -1 and -1.5 with vertical
                                            // parts between 0.85 and 1. Each of the seven loops
                                            // searches the pool from the start for a Destroyed
                                            // shot.
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(1.5f, .85f));
                                                    break;
                                                }
                                            }

                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(1, .9f));
                                                    break;
                                                }
                                            }

                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(.5f, .95f));
                                                    break;
                                                }
                                            }

                                            //Middle.
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(0, 1));
                                                    break;
                                                }
                                            }

                                            //Center-Left diagonal.
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(-.5f, .95f));
                                                    break;
                                                }
                                            }

                                            //Left.
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(-1, .9f));
                                                    break;
                                                }
                                            }

                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, new Vector2(-1.5f, .85f));
                                                    break;
                                                }
                                            }

                                            // shotFired keeps the spread to one volley per attack
                                            // phase.
                                            shotFired = true;
                                        }
                                        // After firing, the boss hovers with zero direction, and
                                        // cooldown counts the 1 second that was pinned while it
                                        // rose.
                                        enemyDirection = Vector2.Zero;
                                        if (cooldown > 0)
                                        {
                                            cooldown -= 1 * elapsed;
                                        }
                                        else
                                        {
                                            // When the hover ends the attack phase closes:
                                            // ShotCount drops to 0, which returns the boss to
                                            // chasing, and noShotCounter starts a 3 second window.
                                            ShotCount = 0;
                                            shotFired = false;
                                            noShotCounter = 3;

                                            // pccount counts players who are Normal or in NewLife.
                                            // With two or more, the target switches to the first
                                            // such player who is not the current target. With
                                            // players 1 and 2 both Normal and player 1 targeted,
                                            // player 2 becomes the target.
                                            int pccount = 0;
                                            foreach (Player player in currentPlayers)
                                            {
                                                if (player.CurrentStatus == Player.Status.Normal || player.CurrentStatus == Player.Status.NewLife)
                                                    pccount++;
                                            }

                                            if (pccount > 1)
                                            {
                                                foreach (Player player in currentPlayers)
                                                {
                                                    if ((player.CurrentStatus == Player.Status.Normal || player.CurrentStatus == Player.Status.NewLife) && player.playerIndex != CurrentTarget)
                                                    {
                                                        CurrentTarget = (PlayerIndex)player.playerIndex;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Chasing.
                                    if (cooldown > 0)
                                    {
                                        // While chasing, cooldown repeats a 4 second cycle like
                                        // the small bolt's.
                                        cooldown -= 1 * elapsed;
                                    }
                                    else
                                    {
                                        cooldown = 4;
                                    }
                                    if (noShotCounter > 0)
                                    {
                                        // During the 3 seconds after an attack, ShotCount is
                                        // forced to 0 every frame, so another attack cannot start
                                        // in that window.
                                        noShotCounter -= 1 * elapsed;
                                        ShotCount = 0;
                                    }

                                    //Change target.
                                    bool playerFound = false;
                                    // playerNormal starts true, so a target that is missing from
                                    // the list counts as not found rather than as not normal.
                                    // Either way the next check picks a new target.
                                    bool playerNormal = true;
                                    foreach (Player player in currentPlayers)
                                    {
                                        if (player.playerIndex == CurrentTarget)
                                        {
                                            if (player.CurrentStatus != Player.Status.Normal)
                                            {
                                                playerNormal = false;
                                            }
                                            playerFound = true;
                                            break;
                                        }
                                    }

                                    //Retarget when the current target is missing or not normal.
                                    if (!(playerNormal && playerFound))
                                    {
                                        // The new target is the first Normal player in the list.
                                        // If none is Normal, cooldown is set to 0.25 on every
                                        // frame. That is below the 0.5 movement threshold, so the
                                        // boss holds still until a Normal player exists.
                                        bool foundTarget = false;
                                        foreach (Player player in currentPlayers)
                                        {
                                            if (player.CurrentStatus == Player.Status.Normal)
                                            {
                                                CurrentTarget = (PlayerIndex)player.playerIndex;
                                                foundTarget = true;
                                                break;
                                            }
                                        }

                                        if (!foundTarget)
                                        {
                                            cooldown = .25f;
                                        }
                                    }

                                    if (chaseTimer > 0)
                                    {
                                        chaseTimer -= 1 * elapsed;
                                    }
                                    else
                                    {
                                        // The direction is refreshed toward the target every 0.5
                                        // seconds, twice the interval of the small bolt. Both axes
                                        // are plus or minus 1, so it moves diagonally.
                                        chaseTimer = .5f;
                                        foreach (Player player in currentPlayers)
                                        {
                                            if (player.playerIndex == CurrentTarget)
                                            {
                                                if (player.CurrentPosition.Y > currentPosition.Y)
                                                {
                                                    enemyDirection.Y = 1;
                                                }
                                                else
                                                {
                                                    enemyDirection.Y = -1;
                                                }

                                                if (player.CurrentPosition.X > currentPosition.X)
                                                {
                                                    enemyDirection.X = 1;
                                                }
                                                else
                                                {
                                                    enemyDirection.X = -1;
                                                }
                                            }
                                        }
                                    }

                                    //Stand still for a second before attacking.
                                    if (cooldown > .5f)
                                    {
                                        enemySpeed = DEFAULT_DOOM_BOLT_SPEED;
                                    }
                                    else
                                    {
                                        enemySpeed = Vector2.Zero;
                                    }
                                }
                                // One movement step serves both phases: the rise, the hover with
                                // zero direction, and the chase.
                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);

                                // The position trail is sampled after moving, unlike the small
                                // bolt, which samples before its step.
                                previousPositionCount += 1 * elapsed;
                                if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                {
                                    previousPositionCount = 0;
                                    previousPosition3 = previousPosition2;
                                    previousPosition2 = previousPosition1;
                                    previousPosition1 = currentPosition;
                                }

                            }
                            else
                            {
                                //Animate the warp/enemy thingy.
                                if (CurrentState == enemyState.WarpIn)
                                {
                                    // The boss handles only WarpIn when not Active. It becomes
                                    // Active when warpInTimer drops below zero, and any other
                                    // state leaves it idle.
                                    if (animationTimer >= 300)
                                    {
                                        animationTimer = 0;
                                    }
                                    else
                                    {
                                        animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                    }
                                    warpInTimer -= 1 * elapsed;
                                    if (warpInTimer < 0)
                                    {
                                        CurrentState = enemyState.Active;
                                    }
                                }
                            }
                            break;
                        }

                    //Chases the current target; dies on hitting a wall.
                    case enemyType.GreenGhostSmall:
                    case enemyType.SlugShot:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The start delay counts down to zero or below and is never set
                                // again here. Once it has run out, the enemy re-steers toward its
                                // target on every frame.
                                if (cooldown > 0)
                                {
                                    cooldown -= elapsed;
                                }

                                previousPositionCount += 1 * elapsed;
                                if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                {
                                    previousPositionCount = 0;
                                    previousPosition3 = previousPosition2;
                                    previousPosition2 = previousPosition1;
                                    previousPosition1 = currentPosition;
                                }

                                ghostRectangle = new Rectangle((int)currentPosition.X - 200, (int)currentPosition.Y - 200, 400, 400);
                                foreach (Player playerFound in currentPlayers)
                                {
                                    // Only the player matching CurrentTarget is followed, and only
                                    // while that player is Normal. Otherwise the enemy keeps its
                                    // last direction.
                                    if (playerFound.CurrentStatus == Player.Status.Normal && playerFound.playerIndex == CurrentTarget && cooldown <= 0)
                                    {
                                        //Slug shot always moves down.
                                        if (EnemyType == enemyType.SlugShot)
                                        {
                                            enemyDirection.Y = 1;
                                        }
                                        else
                                        {
                                            if (playerFound.CurrentPosition.Y > currentPosition.Y)
                                            {
                                                enemyDirection.Y = 1;
                                            }
                                            else
                                            {
                                                enemyDirection.Y = -1;
                                            }
                                        }

                                        // Facing and horizontal direction both point at the
                                        // target. At equal X the enemy faces left.
                                        if (playerFound.CurrentPosition.X > currentPosition.X)
                                        {
                                            CurrentDirection = Direction.Right;
                                            enemyDirection.X = 1;
                                        }
                                        else
                                        {
                                            CurrentDirection = Direction.Left;
                                            enemyDirection.X = -1;
                                        }
                                        break;
                                    }
                                }

                                // GreenGhostSmall is forced to the pursuit speed each frame.
                                // SlugShot keeps whatever enemySpeed it already has.
                                if (EnemyType == enemyType.GreenGhostSmall)
                                {
                                    enemySpeed = PURSUING_GHOST_SPEED;
                                }

                                Vector2 checkPosition;
                                futurePosition = currentPosition;
                                futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;

                                // Unlike the bouncing types, a blocked axis here also calls Killed
                                // with the sound bank and a null second argument. The reversal and
                                // the movement step below still run in that same frame.
                                if (checkLevelCollision(levelBlocks, futurePosition))
                                {
                                    checkPosition = currentPosition;
                                    checkPosition.Y = futurePosition.Y;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.Y = -enemyDirection.Y;
                                        Killed(soundBank, null);
                                    }
                                    checkPosition = currentPosition;
                                    checkPosition.X = futurePosition.X;
                                    if (checkLevelCollision(levelBlocks, checkPosition))
                                    {
                                        enemyDirection.X = -enemyDirection.X;
                                        Killed(soundBank, null);
                                    }
                                }

                                CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);

                                // Full screen wrap on both axes, as for the bug.
                                if (CurrentPosition.X < GameObject.MinScreenSize.X - enemySize.X)
                                {
                                    currentPosition.X = GameObject.MaxScreenSize.X;
                                }
                                else if (CurrentPosition.X > GameObject.MaxScreenSize.X + enemySize.X)
                                {
                                    currentPosition.X = GameObject.MinScreenSize.X - enemySize.X;
                                }

                                if (CurrentPosition.Y > GameObject.MaxScreenSize.Y + enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MinScreenSize.Y;
                                }
                                else if (CurrentPosition.Y < GameObject.MinScreenSize.Y - enemySize.Y)
                                {
                                    currentPosition.Y = GameObject.MaxScreenSize.Y;
                                }
                            }
                            break;
                        }

                    //Shrub - Jumps around the level.
                    case enemyType.Shrub:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The movement state from the start of the frame is kept so the
                                // grounded branch can tell the first grounded frame (the landing)
                                // from later ones.
                                Enemy.Movement previousMovementState = movementState;
                                UpdateHurtAnimation(gameTime);

                                if (!IsOnGround(levelBlocks))
                                {

                                    // Gravity of 1200 per second is added only while speed is
                                    // below maxFallingSpeed. The last addition can overshoot the
                                    // cap by up to one frame's worth, 20 at 60 fps.
                                    if (enemySpeed.Y < maxFallingSpeed)
                                    {
                                        enemySpeed.Y += 1200 * elapsed;
                                    }

                                    //Stop rising when hitting a ceiling.
                                    if (enemySpeed.Y < 0)
                                    {
                                        // Same ceiling rule as the blue slug: a block 2 pixels
                                        // above a rising shrub replaces its upward speed with a
                                        // small downward one.
                                        if (checkLevelCollision(levelBlocks, new Vector2(currentPosition.X, currentPosition.Y - 2)))
                                        {
                                            enemySpeed.Y = 1200 * elapsed;
                                        }
                                    }

                                    // The vertical step is applied straight to the position, with
                                    // no push-out. Horizontal movement is then tried from the new
                                    // position.
                                    currentPosition.Y += enemySpeed.Y * elapsed;

                                    futurePosition = currentPosition;
                                    // Horizontal movement is tried only if the shrub's new spot is
                                    // free. The X step is tested on its own, and a blocked step
                                    // reverses the shrub and leaves X where it was.
                                    if (!checkLevelCollision(levelBlocks, futurePosition))
                                    {
                                        futurePosition.X = currentPosition.X + (enemySpeed.X * enemyDirection.X * elapsed);
                                        futurePosition.Y = currentPosition.Y;

                                        if (checkLevelCollision(levelBlocks, futurePosition))
                                        {
                                            enemyDirection.X = -enemyDirection.X;
                                            futurePosition.X = CurrentPosition.X;
                                        }
                                        else
                                        {
                                            currentPosition.X = futurePosition.X;
                                        }
                                    }
                                }
                                else
                                {
                                    // On the ground the shrub stops and its vertical speed is
                                    // cleared.
                                    movementState = Movement.Stopped;
                                    enemySpeed.Y = 0;
                                    if (previousMovementState != movementState)
                                    {
                                        // On the landing frame the shrub is snapped to sit one
                                        // pixel above lastCollision.Y, using its own height. This
                                        // method never sets lastCollision.
                                        currentPosition.Y = lastCollision.Y - enemySize.Height - 1;
                                    }

                                    // While grounded the shrub waits out cooldown (seconds), then
                                    // jumps every 1 second.
                                    if (cooldown > 0)
                                    {
                                        cooldown -= elapsed;
                                    }
                                    else
                                    {
                                        soundBank.PlayCue("Boing");
                                        cooldown = 1;
                                        movementState = Movement.Jumping;
                                        // A jump launches at 400 upward and 100 sideways in the
                                        // current direction. The first upward step is applied at
                                        // once, lifting the shrub by about 6.7 pixels at 60 fps
                                        // before the next frame.
                                        enemySpeed.Y = -400;
                                        enemySpeed.X = 100;
                                        currentPosition.Y += enemySpeed.Y * elapsed;
                                    }
                                }

                                // Fixed wrap limits adjusted by the jumping texture. With a
                                // 48-pixel wide texture the left limit is 82 and the shrub jumps
                                // to 1150. Vertically it goes from past 640 to 80 minus its height
                                // plus 2, and from above 80 minus its height back to 638.
                                if (CurrentPosition.X < 128 - ShrubJumping.Width + 2)
                                {
                                    currentPosition.X = 1150;
                                }
                                else if (CurrentPosition.X > 1150)
                                {
                                    currentPosition.X = 128 - ShrubJumping.Width + 2;
                                }

                                if (CurrentPosition.Y > 640)
                                {
                                    currentPosition.Y = 80 - ShrubJumping.Height + 2;
                                }
                                else if (CurrentPosition.Y < 80 - ShrubJumping.Height)
                                {
                                    currentPosition.Y = 640 - 2;
                                }
                            }
                            break;
                        }

                    //Bounces around, then stops and fires in several directions.
                    case enemyType.MostAngryGuy:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // 150 ms animation cycle, as for the other angry guys.
                                if (animationTimer >= 150)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                // movementTimer drives a 9 second cycle: bouncing for the first 6
                                // seconds, standing and shooting from 6 to 9, then a reset.
                                movementTimer = movementTimer + elapsed;
                                if (movementTimer < 6)
                                {
                                    Vector2 checkPosition;

                                    // The bouncing phase uses the same per-axis bounce and full
                                    // screen wrap as AngryGuy.
                                    futurePosition = currentPosition;
                                    futurePosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                    futurePosition.X += enemyDirection.X * enemySpeed.X * elapsed;

                                    if (checkLevelCollision(levelBlocks, futurePosition))
                                    {
                                        checkPosition = currentPosition;
                                        checkPosition.Y = futurePosition.Y;
                                        if (checkLevelCollision(levelBlocks, checkPosition))
                                        {
                                            enemyDirection.Y = -enemyDirection.Y;
                                        }
                                        checkPosition = currentPosition;
                                        checkPosition.X = futurePosition.X;
                                        if (checkLevelCollision(levelBlocks, checkPosition))
                                        {
                                            enemyDirection.X = -enemyDirection.X;
                                        }
                                    }

                                    CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);

                                    if (CurrentPosition.X < GameObject.MinScreenSize.X - enemySize.X)
                                    {
                                        currentPosition.X = GameObject.MaxScreenSize.X;
                                    }
                                    else if (CurrentPosition.X > GameObject.MaxScreenSize.X + enemySize.X)
                                    {
                                        currentPosition.X = GameObject.MinScreenSize.X - enemySize.X;
                                    }

                                    if (CurrentPosition.Y > GameObject.MaxScreenSize.Y + enemySize.Y)
                                    {
                                        currentPosition.Y = GameObject.MinScreenSize.Y;
                                    }
                                    else if (CurrentPosition.Y < GameObject.MinScreenSize.Y - enemySize.Y)
                                    {
                                        currentPosition.Y = GameObject.MaxScreenSize.Y;
                                    }
                                }
                                else if (movementTimer >= 6 && movementTimer < 9)
                                {
                                    // A burst fires whenever cooldown is used up, then cooldown is
                                    // set to 1 second. It is decreased only on frames that do not
                                    // fire. This gives bursts at about 6, 7 and 8 seconds into the
                                    // cycle.
                                    if (cooldown <= 0)
                                    {
                                        Vector2 shotPosition = new Vector2(currentPosition.X + enemySize.Width / 2, currentPosition.Y + enemySize.Height / 2);
                                        soundBank.PlayCue("GunShotDeep");

                                        Vector2[] directions;
                                        // Bursts with movementTimer strictly between 7 and 8 go in
                                        // the four straight directions. Others go diagonally with
                                        // 0.75 on each axis. The usual pattern is diagonal,
                                        // straight, diagonal.
                                        if (movementTimer > 7 && movementTimer < 8)
                                        {
                                            directions = new Vector2[] { new Vector2(1, 0), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(0, -1) };
                                        }
                                        else
                                        {
                                            directions = new Vector2[] { new Vector2(.75f, .75f), new Vector2(.75f, -.75f), new Vector2(-.75f, .75f), new Vector2(-.75f, -.75f) };
                                        }

                                        // Each of the four directions takes the first Destroyed
                                        // shot in the pool, all from the enemy's middle. A
                                        // direction with no free shot is skipped.
                                        foreach (Vector2 direction in directions)
                                        {
                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    shot.Fire(shotPosition, shotSpeed, direction);
                                                    break;
                                                }
                                            }
                                        }
                                        cooldown = 1;
                                    }
                                    else
                                    {
                                        cooldown -= elapsed;
                                    }
                                }
                                else
                                {
                                    // At 9 seconds the cycle restarts with cooldown at 0, so the
                                    // next shooting phase fires on its first frame.
                                    movementTimer = 0;
                                    cooldown = 0;
                                }

                                // Facing follows horizontal direction and is set every Active
                                // frame, even while standing and shooting.
                                if (enemyDirection.X > 0)
                                {
                                    CurrentDirection = Direction.Right;
                                }
                                else
                                {
                                    CurrentDirection = Direction.Left;
                                }
                            }

                            break;
                        }

                    //Follows the waypoints left by the snake head.
                    case enemyType.SnakeBossBody:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // 150 ms animation cycle for each body segment.
                                if (animationTimer >= 150)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                if (Waypoints.Count > 0)
                                {
                                    // Each branch matches one exact diagonal direction. Once
                                    // Middle has reached or passed the first waypoint on both axes
                                    // in the direction of travel, NextWayPoint is called instead
                                    // of moving this frame. Heading (1,-1) with a waypoint at
                                    // (400,300), a middle at (401,299) counts as passed.
                                    if (enemyDirection == new Vector2(1, 1))
                                    {
                                        if (Middle.X >= Waypoints[0].Position.X && Middle.Y >= Waypoints[0].Position.Y)
                                        {
                                            NextWayPoint();
                                        }
                                        else
                                        {
                                            CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                        }
                                    }
                                    else if (enemyDirection == new Vector2(1, -1))
                                    {
                                        if (Middle.X >= Waypoints[0].Position.X && Middle.Y <= Waypoints[0].Position.Y)
                                        {
                                            NextWayPoint();
                                        }
                                        else
                                        {
                                            CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                        }
                                    }
                                    else if (enemyDirection == new Vector2(-1, 1))
                                    {
                                        if (Middle.X <= Waypoints[0].Position.X && Middle.Y >= Waypoints[0].Position.Y)
                                        {
                                            NextWayPoint();
                                        }
                                        else
                                        {
                                            CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                        }
                                    }
                                    else if (enemyDirection == new Vector2(-1, -1))
                                    {
                                        if (Middle.X <= Waypoints[0].Position.X && Middle.Y <= Waypoints[0].Position.Y)
                                        {
                                            NextWayPoint();
                                        }
                                        else
                                        {
                                            CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no waypoints queued the segment keeps moving along its
                                    // current direction. A direction that is not exactly one of
                                    // the four unit diagonals matches no branch above, so the
                                    // segment does not move while waypoints remain.
                                    CurrentPosition = CurrentPosition + (enemyDirection * enemySpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                }
                            }
                            break;
                        }

                    //Lobs shots at players in range.
                    case enemyType.SentinelLobber:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // The lobber does not move. cooldown (seconds) only paces its
                                // lobs.
                                if (cooldown > 0)
                                {
                                    cooldown -= elapsed;
                                }
                                else
                                {
                                    int playersInRange = 0;
                                    foreach (Player player in currentPlayers)
                                    {
                                        float xDistance = player.CurrentPosition.X - currentPosition.X;
                                        if (xDistance < 0)
                                        {
                                            xDistance = xDistance * -1;
                                        }
                                        if (player.CurrentStatus != Player.Status.Dead && player.CurrentPosition.Y > CurrentPosition.Y - 150 && xDistance < 600)
                                        {
                                            playersInRange++;
                                        }
                                    }

                                    foreach (Player player in currentPlayers)
                                    {
                                        //With two players in range, do not aim at the same player twice.
                                        if (playersInRange >= 2 && player.CurrentPlayerNumber == lastPlayerTarget)
                                        {
                                            continue;
                                        }

                                        // Only the size of the horizontal gap is kept. The lob's
                                        // left or right direction comes from shotDirection, not
                                        // from where the player stands.
                                        float xDistance = player.CurrentPosition.X - currentPosition.X;
                                        float yDistance = player.CurrentPosition.Y - currentPosition.Y;
                                        if (xDistance < 0)
                                        {
                                            xDistance = xDistance * -1;
                                        }
                                        // A player level with or above the lobber gets a vertical
                                        // drop of 0.5, which keeps the flight time below positive
                                        // and above zero.
                                        if (yDistance <= 0)
                                        {
                                            yDistance = .5f;
                                        }

                                        if (player.CurrentStatus != Player.Status.Dead && player.CurrentPosition.Y > CurrentPosition.Y - 150 && xDistance < 600)
                                        {
                                            soundBank.PlayCue("GunShotDeep");
                                            lastPlayerTarget = player.CurrentPlayerNumber;
                                            Random rng = new Random();
                                            // Random aim error: Random.Next(-50, 50) returns -50
                                            // to 49, added to the gap.
                                            xDistance = xDistance + rng.Next(-50, 50);

                                            // The flight time is the time to fall yDistance from
                                            // rest under LOBBER_GRAVITY, t = sqrt(2y/g). The
                                            // horizontal speed that covers the gap in that time is
                                            // gap/t. A 300 pixel gap with a 0.5 second fall needs
                                            // 600, which is capped at 400.
                                            double flightTime = Math.Sqrt(2d * yDistance / LOBBER_GRAVITY);
                                            float lobSpeed = xDistance / (float)flightTime;
                                            if (lobSpeed > 400)
                                            {
                                                lobSpeed = 400;
                                            }

                                            foreach (Enemy_Shot shot in enemyShots)
                                            {
                                                // The stored shotSpeed is overwritten with the lob
                                                // speed and zero vertical speed, so the shot leaves
                                                // horizontally. The value stays in the field after
                                                // the volley.
                                                shotSpeed.X = lobSpeed;
                                                shotSpeed.Y = 0;
                                                if (shot.CurrentState == Enemy_Shot.shotState.Destroyed)
                                                {
                                                    if (CurrentDirection == Direction.Right)
                                                    {
                                                        // Muzzle is 55 right and 20 down facing right, or at
                                                        // the lobber's X and 20 down facing left. Both use
                                                        // the stored shotDirection.
                                                        shot.Fire(new Vector2(CurrentPosition.X + 55, CurrentPosition.Y + 20), shotSpeed, shotDirection);
                                                    }
                                                    else
                                                    {
                                                        shot.Fire(new Vector2(CurrentPosition.X, CurrentPosition.Y + 20), shotSpeed, shotDirection);
                                                    }
                                                    break;
                                                }
                                            }
                                            // One lob per volley, then 2 seconds of cooldown.
                                            cooldown = 2;
                                            break;
                                        }
                                    }
                                }
                            }

                            break;
                        }

                    //Boss 9: Dr. Slug - Flies around spawning enemies, floats away and charges along the bottom.
                    case enemyType.DrSlug:
                        {
                            if (currentState == enemyState.Active)
                            {
                                // Slow 600 ms animation cycle.
                                if (animationTimer >= 600)
                                {
                                    animationTimer = 0;
                                }
                                else
                                {
                                    animationTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                                }

                                // Same three-slot position trail as the ghosts.
                                previousPositionCount += 1 * elapsed;
                                if (previousPositionCount > DEFAULT_GHOST_SAVE_POSITION)
                                {
                                    previousPositionCount = 0;
                                    previousPosition3 = previousPosition2;
                                    previousPosition2 = previousPosition1;
                                    previousPosition1 = currentPosition;
                                }

                                // Dr. Slug's phases: Flying bounces in a band near the top and
                                // requests enemies between flights. CreateEnemies hovers for a
                                // while, and after enough spawns leads to Flee, which climbs and
                                // returns to Flying. Float climbs off screen and starts a Charge
                                // along the bottom, and a finished Charge returns to Float.
                                switch (movementState)
                                {
                                    case Movement.Flying:

                                        if (cooldown > 0)
                                        {
                                            cooldown -= elapsed;
                                        }
                                        else
                                        {
                                            // The first five requests happen as soon as the flying
                                            // time ends. The sixth, at a count of 5, waits until
                                            // the boss is between X 850 and 900 or between X 250
                                            // and 300.
                                            if (createEnemyCount != 5)
                                            {
                                                CreateEnemy = true;
                                                createEnemyCount += 1;
                                                movementState = Movement.CreateEnemies;
                                                cooldown = DR_SLUG_CREATE_ENEMY_TIME;
                                            }
                                            else
                                            {
                                                if ((currentPosition.X > 850 && currentPosition.X < 900) || (currentPosition.X > 250 && currentPosition.X < 300))
                                                {
                                                    CreateEnemy = true;
                                                    createEnemyCount += 1;
                                                    movementState = Movement.CreateEnemies;
                                                    cooldown = DR_SLUG_CREATE_ENEMY_TIME;
                                                }
                                            }
                                        }

                                        //Bounce around screen.
                                        if (currentPosition.X < 144 || currentPosition.X > 1136 - enemySize.Width)
                                        {
                                            enemyDirection.X = -1 * enemyDirection.X;
                                        }

                                        if (currentPosition.Y < 125 || currentPosition.Y > 175)
                                        {
                                            enemyDirection.Y = -1 * enemyDirection.Y;
                                        }
                                        currentPosition = currentPosition + (enemyDirection * enemySpeed * elapsed);
                                        break;

                                    case Movement.CreateEnemies:

                                        // The boss stands still during this phase. When the wait
                                        // ends, a count above 5 (after the sixth request) resets
                                        // the count, sends it to Flee at charging speed and
                                        // requests one more enemy. Otherwise it returns to Flying
                                        // for DR_SLUG_FLYING_TIMER.
                                        if (cooldown > 0)
                                        {
                                            cooldown -= elapsed;
                                        }
                                        else
                                        {
                                            if (createEnemyCount > 5)
                                            {
                                                createEnemyCount = 0;
                                                movementState = Movement.Flee;
                                                enemySpeed = DR_SLUG_CHARGING_SPEED;
                                                cooldown = DR_SLUG_FLYING_TIMER;
                                                CreateEnemy = true;
                                            }
                                            else
                                            {
                                                movementState = Movement.Flying;
                                                cooldown = DR_SLUG_FLYING_TIMER;
                                            }
                                        }
                                        break;

                                    case Movement.Float:

                                        //Once off the top of the screen, start a charge from one side.
                                        if (currentPosition.Y < -100)
                                        {
                                            // Once the boss is more than 100 above the top, it
                                            // reappears on the row Y = 620 minus its height. If it
                                            // floated off between X 850 and 900 it enters from X
                                            // 1280 heading left. From anywhere else it enters from
                                            // X 10 heading right.
                                            if (currentPosition.X > 850 && currentPosition.X < 900)
                                            {
                                                movementState = Movement.Charge;
                                                currentPosition = new Vector2(1280, 620 - enemySize.Height);
                                                CurrentDirection = Direction.Left;
                                                enemyDirection = new Vector2(-1, 0);
                                            }
                                            else
                                            {
                                                movementState = Movement.Charge;
                                                currentPosition = new Vector2(10, 620 - enemySize.Height);
                                                CurrentDirection = Direction.Right;
                                                enemyDirection = new Vector2(1, 0);
                                            }

                                            cooldown = DR_SLUG_CHARGE_TIME;
                                        }
                                        else
                                        {
                                            enemyDirection.Y = -1;
                                            // Float rises at the vertical speed only, and X stays
                                            // put, so the X where it leaves decides the side the
                                            // charge starts from.
                                            currentPosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                        }

                                        break;

                                    case Movement.Charge:

                                        // The charge lasts at least DR_SLUG_CHARGE_TIME. After
                                        // that it ends only on a frame where X is between 620 and
                                        // 660, switching to Float and requesting an enemy.
                                        if (cooldown > 0)
                                        {
                                            cooldown -= elapsed;
                                        }
                                        else
                                        {
                                            if (currentPosition.X > 620 && currentPosition.X < 660)
                                            {
                                                movementState = Movement.Float;
                                                CreateEnemy = true;
                                            }
                                        }

                                        //Bounce off Left and Right of screen.
                                        if (currentPosition.X < 0 || currentPosition.X > 1280)
                                        {
                                            // Reversing outside X 0 to 1280 keeps the charge going
                                            // back and forth until the 620 to 660 window is hit
                                            // after the timer.
                                            enemyDirection.X = -1 * enemyDirection.X;
                                        }

                                        //Charge faster when badly hurt.
                                        if (hitPoints > 750)
                                        {
                                            currentPosition.X += enemyDirection.X * enemySpeed.X * elapsed;
                                        }
                                        else
                                        {
                                            // At 750 hit points or fewer the charge is 1.5 times
                                            // faster: an X speed of 400 becomes 600.
                                            currentPosition.X += enemyDirection.X * (enemySpeed.X * 1.5f) * elapsed;
                                        }
                                        break;

                                    case Movement.Flee:

                                        //Hit top.
                                        if (currentPosition.Y < 150)
                                        {
                                            movementState = Movement.Flying;
                                            enemySpeed = DR_SLUG_NORMAL_SPEED;
                                            cooldown = DR_SLUG_FLYING_TIMER;
                                            enemyDirection.X = -1;
                                        }
                                        else
                                        {
                                            enemyDirection.Y = -1;
                                            currentPosition.Y += enemyDirection.Y * enemySpeed.Y * elapsed;
                                        }
                                        break;
                                }
                            }
                            break;
                        }
                }
            }

            //Process shots.
            foreach (Enemy_Shot shot in enemyShots)
            {
                // Every pooled shot is updated every frame with the same elapsed and blocks,
                // including shots appended by the cannon boss, whether the enemy is frozen, active
                // or warping.
                shot.Update(elapsed, levelBlocks);
            }
            // This runs after the switch on every frame. Enemy boxes and shrubs have already
            // called it inside their cases, so for them it runs twice in an active, unfrozen
            // frame.
            UpdateHurtAnimation(gameTime);
        }
    }
}
