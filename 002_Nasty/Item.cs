/*
 * Models one collectible in the level, either a scoring pickup or a named power-up, chosen by
 * ItemType. After ItemType is set, LoadContent must run once to pick the texture, collision size,
 * score and lifetime; Update and Draw then share the state fields every frame. While Active, an
 * item either bobs in place or, when HasGravity is set, falls and slides through the level blocks
 * and wraps at fixed coordinates. Calling Destroyed switches it to a fading floating label. In
 * battle mode an item never times out and instead comes back after a respawn delay.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    public class Item
    {
        /// <summary>
        /// Seconds the floating label stays visible after pickup; Draw also divides by it to turn
        /// the remaining animationTimer into an alpha that goes from 1 down to 0.
        /// </summary>
        private const float INITIAL_ANIMATION_TIMER = 0.85f;
        /// <summary>
        /// Amount subtracted from currentSpeed.Y per second while airborne. Scaled by one frame's
        /// elapsed time, it is also the speed Update resets to after touching a block just above.
        /// </summary>
        private const float ITEM_FALLING_SPEED = 300;
        private const int MOVE_DOWN = 1;
        /// <summary>
        /// Limit on the falling speed's magnitude. The check runs before each subtraction, so the
        /// speed can pass -700 by at most one frame's step.
        /// </summary>
        private const float MAX_FALLING_SPEED = 700;

        /// <summary>
        /// Drives only the idle bobbing in Update; it is separate from the CurrentDirection vector
        /// used for gravity movement.
        /// </summary>
        public enum Direction
        {
            Up = 0,
            Down = 1
        }

        /// <summary>
        /// Active items are drawn and move; Destroyed items show only the fading label and, in
        /// battle mode, count down to respawn.
        /// </summary>
        public enum itemState
        {
            Active = 0,
            Destroyed = 1
        }

        /// <summary>
        /// LoadContent maps each of these values to a texture, score and lifetime. Types scoring
        /// zero get an itemName instead, which Draw shows on pickup.
        /// </summary>
        public enum itemTypeEnum
        {
            Orange = 1,
            Apple = 2,
            PowerMultiplier2x = 3,
            PowerMultiplier3x = 4,
            FiveShot = 5,
            Jump = 6,
            Lemon = 7,
            Grapes = 8,
            Cherries = 9,
            Gem_Red = 10,
            Gem_Blue = 11,
            Gem_Green = 12,
            WaterMelon = 13,
            StopWatch = 14,
            Speed = 15,
            ShotSpeed = 16,
            Pineapple = 17,
            Invinsible = 18,
            PowerShot = 19,
            Gem_GreenSmall = 20,
            Gem_RedSmall = 21,
            Gem_BlueSmall = 22,
            GrenadeShot = 23,
            TriShot = 24,
            WaveShot = 25
        }

        private itemTypeEnum itemType;
        private itemState currentState;

        private Texture2D itemTexture;
        private SpriteFont scoreSpriteFont;
        /// <summary>
        /// Counts down from INITIAL_ANIMATION_TIMER after Destroyed; the label is drawn only while
        /// it stays above zero.
        /// </summary>
        private float animationTimer;
        /// <summary>
        /// Remaining lifetime in seconds, set per type in LoadContent. Only non-battle Update
        /// decreases it, and Draw turns the sprite translucent once it is under 5.
        /// </summary>
        private float itemTimer;
        private int scoreValue = 0;
        /// <summary>
        /// Grows during the Up half of the bob and drains during the Down half, so it stays roughly
        /// between 0 and 1.25.
        /// </summary>
        private float movementTimer;
        private float scale = 1;
        /// <summary>
        /// Seconds until a destroyed item becomes Active again; it is only counted down in battle
        /// mode.
        /// </summary>
        private float respawnTimer;
        /// <summary>
        /// Respawn delay in seconds, fixed at 10 by the constructor and copied into respawnTimer by
        /// Destroyed.
        /// </summary>
        private float intitialRespawnAmount;

        private Color scoreColorWhite;
        private Color scoreColorBlack;
        /// <summary>
        /// Set when the lifetime runs out, so Draw skips the pickup label after an expiry.
        /// </summary>
        private bool timedOut;

        

        private Direction currentDirection;

        /// <summary>
        /// Full-texture rectangle from LoadContent; it is both the draw source and the collision
        /// size.
        /// </summary>
        Rectangle source;
        Vector2 currentPosition;
        private string itemName;
        /// <summary>
        /// Copy of currentPosition taken by Destroyed; Update lowers its Y by 20 per second while
        /// the label fades.
        /// </summary>
        private Vector2 floatingTextPosition;

        /// <summary>
        /// Per-axis speeds; the sign of each step comes from multiplying by CurrentDirection.
        /// </summary>
        private Vector2 currentSpeed;

        public int ScoreValue { get { return scoreValue; } }
        public itemTypeEnum ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        public itemState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        /// <summary>
        /// Empty until LoadContent has run, so collision and wrap checks need LoadContent first.
        /// </summary>
        public Rectangle ItemSize
        {
            get { return source; }
        }

        public bool HasGravity { get; set; }
        /// <summary>
        /// Sign multipliers for gravity movement; Update negates X when a sideways step would hit a
        /// block.
        /// </summary>
        public Vector2 CurrentDirection { get; set; }
        public Vector2 CurrentSpeed
        {
            get { return currentSpeed; }
            set { currentSpeed = value; }
        }

        /// <summary>
        /// Starts with a full label timer and a zero respawn timer. The item bobs without gravity
        /// until HasGravity is set.
        /// </summary>
        public Item()
        {
            currentState = itemState.Active;
            animationTimer = INITIAL_ANIMATION_TIMER;
            timedOut = false;
            movementTimer = 0;
            currentDirection = Direction.Up;
            intitialRespawnAmount = 10;
            respawnTimer = 0;
            this.HasGravity = false;
            this.CurrentSpeed = Vector2.Zero;
        }

        /// <summary>
        /// Reads ItemType, so ItemType must be assigned first. Calling it again reloads the assets
        /// and also resets the lifetime to the type's starting value.
        /// </summary>
        public void LoadContent(ContentManager contentManager)
        {
            scoreSpriteFont = contentManager.Load<SpriteFont>(@"fonts/Score");

            // Every case sets the source to the whole texture. Scoring types set only the score,
            // while zero-score power-ups also set the label text Draw needs.
            switch (itemType)
            {
                case itemTypeEnum.Orange:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Orange");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.Apple:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Apple");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.Grapes:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Grapes");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.Lemon:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Lemon");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.Cherries:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Cherries");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;

                // Power-ups score 0, which makes Draw show itemName instead of a number.
                case itemTypeEnum.PowerMultiplier2x:
                    itemName = "Shot 2X Damage";
                    itemTexture = contentManager.Load<Texture2D>(@"items/2x");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.PowerMultiplier3x:
                    itemName = "Shot 3X Damage";
                    itemTexture = contentManager.Load<Texture2D>(@"items/3x");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.FiveShot:
                    itemName = "9 Shots";
                    itemTexture = contentManager.Load<Texture2D>(@"items/FiveShot");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.Jump:
                    itemName = "Super Jump";
                    itemTexture = contentManager.Load<Texture2D>(@"items/Jump");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;

                // Large gems are worth 500 and last 45 seconds; the small ones further down are
                // worth 50 and last 25.
                case itemTypeEnum.Gem_Red:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_Red");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 500;
                    itemTimer = 45;
                    break;
                case itemTypeEnum.Gem_Blue:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_Blue");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 500;
                    itemTimer = 45;
                    break;
                case itemTypeEnum.Gem_Green:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_Green");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 500;
                    itemTimer = 45;
                    break;
                case itemTypeEnum.Gem_RedSmall:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_RedSmall");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 50;
                    itemTimer = 25;
                    break;
                case itemTypeEnum.Gem_BlueSmall:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_BlueSmall");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 50;
                    itemTimer = 25;
                    break;
                case itemTypeEnum.Gem_GreenSmall:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Gem_GreenSmall");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 50;
                    itemTimer = 25;
                    break;
                case itemTypeEnum.WaterMelon:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Watermelon");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.StopWatch:
                    itemName = "Stop Time";
                    itemTexture = contentManager.Load<Texture2D>(@"items/StopWatch");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.Speed:
                    itemName = "Super Speed";
                    itemTexture = contentManager.Load<Texture2D>(@"items/Speed");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.ShotSpeed:
                    itemName = "Super Shot Speed";
                    itemTexture = contentManager.Load<Texture2D>(@"items/ShotSpeed");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 40;
                    break;
                case itemTypeEnum.Pineapple:
                    itemTexture = contentManager.Load<Texture2D>(@"items/Pineapple");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 100;
                    itemTimer = 50;
                    break;
                case itemTypeEnum.Invinsible:
                    itemName = "Invincibility";
                    itemTexture = contentManager.Load<Texture2D>(@"items/Invinsible");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 30;
                    break;
                case itemTypeEnum.PowerShot:
                    itemName = "Power Shot";
                    itemTexture = contentManager.Load<Texture2D>(@"items/PowerShot");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 30;
                    break;

                case itemTypeEnum.GrenadeShot:
                    itemName = "Grenade Shot";
                    itemTexture = contentManager.Load<Texture2D>(@"items/GrenadeShot");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 25;
                    break;
                case itemTypeEnum.TriShot:
                    itemName = "Tri Shot";
                    itemTexture = contentManager.Load<Texture2D>(@"items/TriShot");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 25;
                    break;
                case itemTypeEnum.WaveShot:
                    itemName = "Wave Shot";
                    itemTexture = contentManager.Load<Texture2D>(@"items/WaveShot");
                    source = new Rectangle(0, 0, itemTexture.Width, itemTexture.Height);
                    scoreValue = 0;
                    itemTimer = 25;
                    break;
            }


        }

        /// <summary>
        /// Advances one frame. The pickup label animates in every mode; then either the battle-mode
        /// respawn runs or, outside battle mode, the lifetime and movement of active items.
        /// levelBlocks feeds the collision probes and must be ordered by X, because
        /// checkLevelCollision stops at the first block past the item.
        /// </summary>
        public void Update(GameTime gameTime, bool isBattleMode, List<Block> levelBlocks)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Runs before the mode split so the label finishes fading in both modes.
            if (currentState == itemState.Destroyed && animationTimer > 0)
            {
                animationTimer -= elapsed;
                floatingTextPosition.Y -= elapsed * 20;
            }

            Vector2 nextPosition;

            if (isBattleMode)
            {
                // respawnTimer starts at the delay Destroyed set. When it reaches zero the item is
                // reactivated and the timer is refilled for the next pickup.
                if (currentState == itemState.Destroyed && respawnTimer > 0)
                {
                    respawnTimer -= elapsed;
                    if (respawnTimer <= 0)
                    {
                        respawnTimer = this.intitialRespawnAmount;
                        currentState = itemState.Active;
                    }
                }
            }
            else
            {
                if (currentState == itemState.Active)
                {
                    // On expiry the item is destroyed and flagged as timed out. The movement below
                    // still runs for this one frame, because the state was checked before the
                    // call.
                    if (this.itemTimer > 0)
                        this.itemTimer -= elapsed;
                    else
                    {
                        this.Destroyed();
                        this.timedOut = true;
                    }

                    // Gravity movement runs only while the item is not resting on a block.
                    // Sideways travel sits inside that branch too, so a landed item stops sliding.
                    if (HasGravity)
                    {
                        if (!isOnGround(levelBlocks))
                        {
                            nextPosition = new Vector2();

                            // Example at 60 frames per second: each frame subtracts about 5, so
                            // from zero the -700 cap is reached after roughly 2.3 seconds.
                            if (currentSpeed.Y > -MAX_FALLING_SPEED)
                                currentSpeed.Y = CurrentSpeed.Y - ITEM_FALLING_SPEED * elapsed;

                            // A block one pixel lower in Y resets the speed to a single frame's
                            // worth, dropping the built-up speed.
                            if (checkLevelCollision(levelBlocks, new Vector2(currentPosition.X, currentPosition.Y - 1)))
                                currentSpeed.Y = -ITEM_FALLING_SPEED * elapsed;

                            // The vertical step is applied first. If the move went toward positive
                            // Y and ended inside a block, the item is pushed back one pixel at a
                            // time until it is clear.
                            currentPosition.Y += (CurrentDirection.Y * currentSpeed.Y) * elapsed;
                            while (CurrentDirection.Y * currentSpeed.Y > 0 && checkLevelCollision(levelBlocks, currentPosition))
                                currentPosition.Y -= 1;

                            nextPosition = currentPosition;

                            // The horizontal step is tried only from a clear spot. If the trial
                            // position overlaps a block, the X direction is reversed and X is left
                            // unchanged this frame.
                            if (!checkLevelCollision(levelBlocks, nextPosition))
                            {
                                nextPosition.X = currentPosition.X + (currentSpeed.X * CurrentDirection.X) * elapsed;
                             
                                nextPosition.Y = currentPosition.Y;

                                if (checkLevelCollision(levelBlocks, nextPosition))
                                {
                                    CurrentDirection = new Vector2(-CurrentDirection.X, CurrentDirection.Y);
                                    nextPosition.X = CurrentPosition.X;
                                }
                                else
                                {
                                    currentPosition.X = nextPosition.X;
                                }
                            }
                        }

                        // Horizontal wrap: passing below 128 minus width plus 1 places the item at
                        // 1151, and passing 1151 places it at that low bound. For a sprite 32 wide
                        // the low bound is 97.
                        if (CurrentPosition.X < 128 - source.Width + 1)
                        {
                            currentPosition.X = 1151;
                        }
                        else if (CurrentPosition.X > 1151)
                        {
                            currentPosition.X = 128 - source.Width + 1;
                        }

                        // Vertical wrap works the same way between 80 minus height and 640. Both
                        // wraps run even while the item rests on the ground.
                        if (CurrentPosition.Y > 640)
                        {
                            currentPosition.Y = 80 - source.Height;
                        }
                        else if (CurrentPosition.Y < 80 - source.Height)
                        {
                            currentPosition.Y = 640;
                        }
                    }
                    else
                    {
                        // Bobbing: Y increases by 12 per second until movementTimer passes 1.25,
                        // then decreases at the same rate until the timer drops below zero. That
                        // gives about 15 pixels of travel each way.
                        if (currentDirection == Direction.Up)
                        {
                            currentPosition.Y += elapsed * 12;
                            movementTimer += elapsed;
                            if (movementTimer > 1.25f)
                            {
                                currentDirection = Direction.Down;
                            }
                        }
                        else
                        {
                            currentPosition.Y -= elapsed * 12;
                            movementTimer -= elapsed;
                            if (movementTimer < 0)
                            {
                                currentDirection = Direction.Up;
                            }
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Splits the draw into two big parts:
            // One for when the item is active and drawable
            // One for when the item has been destroyed and we want to show the animation for adding the score

            Color drawColor;
            // Below 5 seconds of lifetime the sprite is drawn with alpha 100 of 255. In battle
            // mode itemTimer is never decreased, so the sprite stays opaque.
            if (this.itemTimer < 5)
            {
                drawColor = new Color(255, 255, 255, 100);
            }
            else
            {
                drawColor = Color.White;
            }

            // The sprite is drawn from its top-left position with no rotation or origin offset, at
            // a fixed scale of 1.
            if (currentState == itemState.Active)
            {
                Vector2 textOrigin = new Vector2(CurrentPosition.X, CurrentPosition.Y - 30);
                spriteBatch.Draw(itemTexture, CurrentPosition, source, drawColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            }
            else if (currentState == itemState.
            Destroyed && animationTimer > 0 && !timedOut)
            {
                // Both branches draw a black copy first, then a white copy 2 pixels up and to the
                // left over it. The text is centred horizontally on the X the item had when
                // destroyed. Alpha is animationTimer / 0.85, so the text fades out over 0.85
                // seconds.
                if (this.ScoreValue > 0)
                {
                    Vector2 textSize = scoreSpriteFont.MeasureString("+" + scoreValue.ToString());
                    scoreColorWhite = new Color(255f, 255f, 255f, animationTimer / INITIAL_ANIMATION_TIMER);
                    scoreColorBlack = new Color(0f, 0f, 0f, animationTimer / INITIAL_ANIMATION_TIMER);
                    spriteBatch.DrawString(
                        scoreSpriteFont,
                        "+" + scoreValue.ToString(),
                        new Vector2((floatingTextPosition.X - (textSize.X / 2)), floatingTextPosition.Y),
                        scoreColorBlack);

                    spriteBatch.DrawString(
                        scoreSpriteFont,
                        "+" + scoreValue.ToString(),
                        new Vector2((floatingTextPosition.X - (textSize.X / 2)) - 2, floatingTextPosition.Y - 2),
                        scoreColorWhite);
                }
                else
                {
                    // Used for zero-score power-ups, whose label text comes from itemName.
                    Vector2 textSize = scoreSpriteFont.MeasureString(itemName);
                    scoreColorWhite = new Color(255f, 255f, 255f, animationTimer / INITIAL_ANIMATION_TIMER);
                    scoreColorBlack = new Color(0f, 0f, 0f, animationTimer / INITIAL_ANIMATION_TIMER);
                    spriteBatch.DrawString(
                        scoreSpriteFont,
                        itemName,
                        new Vector2((floatingTextPosition.X - (textSize.X / 2)), floatingTextPosition.Y),
                        scoreColorBlack);
                    spriteBatch.DrawString(
                        scoreSpriteFont,
                        itemName,
                        new Vector2((floatingTextPosition.X - (textSize.X / 2)) - 2, floatingTextPosition.Y - 2),
                        scoreColorWhite);
                }
            }
        }


        /// <summary>
        /// Starts the pickup sequence: it arms the respawn delay, switches to Destroyed, refills
        /// the label timer and anchors the label at the item's current position. timedOut is left
        /// unchanged.
        /// </summary>
        public void Destroyed()
        {
            this.respawnTimer = this.intitialRespawnAmount;
            currentState = itemState.Destroyed;
            animationTimer = INITIAL_ANIMATION_TIMER;
            this.floatingTextPosition = this.currentPosition;
        }

        /// <summary>
        /// Probes the spot one pixel further along positive Y.
        /// </summary>
        private bool isOnGround(List<Block> levelBlocks)
        {
            Vector2 tmpPosition = this.CurrentPosition;

            tmpPosition.Y += 1;

            if (this.checkLevelCollision(levelBlocks, tmpPosition))
                return true;

            return false;
        }

        /// <summary>
        /// Reports whether the item's rectangle placed at position would overlap any solid block.
        /// Destroyed, Lava and DisplayOnly blocks never collide.
        /// </summary>
        public bool checkLevelCollision(List<Block> levelBlocks, Vector2 position)
        {
            // The skip and break below bound a 50-pixel window using the item's current X, not
            // position, and the break assumes blocks are sorted by X. Example: at X 300 with width
            // 32, only blocks with X strictly between 250 and 382 are examined.
            for (int i = 0; i < levelBlocks.Count; i++)
            {
                if (levelBlocks[i].X <= this.currentPosition.X - 50)
                    continue;

                if (levelBlocks[i].X >= this.currentPosition.X + this.source.Width + 50)
                    break;

                if (levelBlocks[i].currentStatus == Block.BlockStatus.Destroyed || levelBlocks[i].BlockType == Block.BlockTypeEnum.Lava || levelBlocks[i].BlockType == Block.BlockTypeEnum.DisplayOnly)
                    continue;

                // A cheap 50-pixel box test around position runs before any rectangles are built.
                if (levelBlocks[i].X > position.X - 50 &&
                    levelBlocks[i].X < position.X + source.Width + 50 &&
                    levelBlocks[i].Y > position.Y - 50 &&
                    levelBlocks[i].Y < position.Y + source.Height + 50)
                {
                    // Position is cast to int, so fractional coordinates are truncated toward zero
                    // before the intersection test.
                    Rectangle itemRectangle = new Rectangle((int)position.X, (int)position.Y, source.Width, source.Height);
                    Rectangle blockRectangle = new Rectangle(levelBlocks[i].X, levelBlocks[i].Y, levelBlocks[i].TileWidth, levelBlocks[i].TileHeight);

                    if (itemRectangle.Intersects(blockRectangle))
                        return true;
                }
            }

            return false;
        }

    }
}
