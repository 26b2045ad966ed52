/*
 * Builds a level from a character map and resets every player for it, prerenders the decorative
 * tiles into one texture and picks the music track. It also holds the collision tests between
 * players, enemies, shots, items and doors, and edge-triggered input checks over the keyboard and
 * four gamepads. LoadLevel reads shared fields such as currentLevel, mapTileCount, mapTileSize and
 * mapDisplayOffset, and fills levelBlocks, displayBlocks and displayBlockTexture for use
 * elsewhere. Each collision test first rejects on rectangle overlap; the player, enemy and shot
 * hit tests then compare the alpha of the textures last drawn, pixel by pixel. The input checks
 * compare this frame's states with the previous frame's, so both must be refreshed once per frame
 * before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Nasty
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Level Stuff

        /// <summary>
        /// Rebuilds all per-level state from currentLevel, so currentLevel, its map offsets and the
        /// map tile fields must be set before this is called.
        /// </summary>
        private void LoadLevel(ContentManager theContentManager, GameTime gameTime)
        {
            // Zeroing levelTime makes the level clock count from this load rather than carry over
            // from the previous level.
            levelTime = 0f;

            //Make the Background the selected image
            currentLevel.BackgroundImage = Content.Load<Texture2D>(currentLevel.BackgroundFile);
            // The item time limit is cleared and the status set to Starting, so the level begins
            // in its opening phase each time it is loaded.
            currentLevel.LevelItemTimeLimit = 0.0f;
            currentLevel.LevelStatus = Level.LevelStatusEnum.Starting;

            foreach (Player thisPlayer in currentPlayers)
            {
                // Every player in currentPlayers takes the same Player1 start and end positions,
                // so in multiplayer all players spawn on one spot.
                thisPlayer.StartingPosition = new Vector2(currentLevel.Player1StartPosition.X, currentLevel.Player1StartPosition.Y);
                thisPlayer.EndingPosition = new Vector2(currentLevel.Player1EndPosition.X, currentLevel.Player1EndPosition.Y);
                // Vector2 is a struct, so this copies the start position and later movement does
                // not change StartingPosition.
                thisPlayer.CurrentPosition = thisPlayer.StartingPosition;
                // A new shot list drops any shots still in flight from the previous level.
                thisPlayer.PlayerShots = new List<PlayerShot>();
                // Shot, item and kill counters restart at zero, so these figures cover only the
                // current level.
                thisPlayer.ShotsFired = 0;
                thisPlayer.ShotsHit = 0;
                thisPlayer.CurrentItemCount = 0;
                thisPlayer.HighKillCounter = 0;
                thisPlayer.CurrentKillCounter = 0;
                // Bonuses and the facing state are reset so no pickup effect or pose carries over
                // between levels.
                thisPlayer.Bonuses.ResetBonuses();
                thisPlayer.MovementState = Player.MovementStateEnum.StandingRight;
            }
            

            //LevelItems
            //display blocks are environment blocks, like trees
            levelBlocks = new List<Block>(); //List of Level blocks
            // Blocks of type DisplayOnly go into displayBlocks and are drawn once into a texture
            // below; every other block type goes into levelBlocks.
            displayBlocks = new List<Block>(); //List of Display blocks

            //http://forums.create.msdn.com/forums/t/62027.aspx
            for (int iMapY = 0; iMapY < Convert.ToInt32(mapTileCount.Y); iMapY++)
            {
                // The loops walk a window of mapTileCount tiles. Convert.ToInt32 rounds the float
                // counts to the nearest integer, with halves going to the even value.
                for (int iMapX = 0; iMapX < Convert.ToInt32(mapTileCount.X); iMapX++)
                {
                    // iMap is indexed [row, column], and the window is shifted by IMapY and IMapX.
                    // For example, with IMapX = 10 and iMapX = 3 the cell read is column 13. A '0'
                    // marks an empty cell and creates no block.
                    if (currentLevel.iMap[iMapY + currentLevel.IMapY, iMapX + currentLevel.IMapX].ToString() != "0")
                    {
                        // The raw map character is handed to the Block constructor, which takes
                        // the block code along with the content manager.
                        char currentBlock = currentLevel.iMap[iMapY + currentLevel.IMapY, iMapX + currentLevel.IMapX];

                        //create a block, pass in a block type and the content manager to load it
                        Block newBlock = new Block(currentBlock, theContentManager);

                        //use the mapTitle positions to determine X and Y placement of this block, moved by map offset
                        newBlock.X = iMapX * (int)mapTileSize.X + Convert.ToInt32(mapDisplayOffset.X);
                        // Screen placement uses the window index, not the map index, so the
                        // window's first column lands at the display offset. With a tile width of
                        // 32, an offset X of 40 and iMapX 3, X = 3*32 + 40 = 136.
                        newBlock.Y = iMapY * (int)mapTileSize.Y + Convert.ToInt32(mapDisplayOffset.Y);

                        //give the block its tile height and widths
                        newBlock.TileHeight = (int)mapTileSize.Y;
                        // Each block keeps its own copy of the tile size.
                        newBlock.TileWidth = (int)mapTileSize.X;

                        //add the level block or display block
                        if (newBlock.BlockType != Block.BlockTypeEnum.DisplayOnly)
                        {
                            // Both lists are rebuilt here on every load, so blocks from the
                            // previous level are dropped.
                            levelBlocks.Add(newBlock);
                        }
                        else
                        {
                            displayBlocks.Add(newBlock);
                        }
                    }
                }
            }

            //sort the lists from top to bottom
            levelBlocks.Sort(new BlockComparer());
            // Both lists are put in the order BlockComparer defines, so any code that relies on
            // block order in these lists depends on that comparer.
            displayBlocks.Sort(new BlockComparer());

            // A new 1280 by 720 target is created on each load, and any display block drawn past
            // those bounds is clipped.
            RenderTarget2D renderTarget = new RenderTarget2D(graphics.GraphicsDevice, 1280, 720);
            // The current render targets are saved so drawing can return to them once the display
            // blocks are baked.
            RenderTargetBinding[] oldTarget = graphics.GraphicsDevice.GetRenderTargets();

            graphics.GraphicsDevice.SetRenderTarget(renderTarget);
            // Clearing to white with zero alpha keeps the areas that have no display block
            // transparent when this texture is drawn over the background.
            graphics.GraphicsDevice.Clear(ClearOptions.Target, new Color(255, 255, 255, 0), 0.0f, 0);

            //draw all the display blocks to our display texture
            spriteBatch.Begin();
            foreach (Block displayBlock in displayBlocks)
            {
                // Every display block is drawn at layer depth 0.0f into the offscreen target.
                displayBlock.Draw(spriteBatch, 0.0f); //0.0f is LayerBack, we dont want the enemies running over the display blocks
            }
            spriteBatch.End();

            // The saved targets must be restored before the render target is used as a texture;
            // drawing would otherwise keep going into it.
            graphics.GraphicsDevice.SetRenderTargets(oldTarget);
            // The previous level's baked texture is disposed before being replaced. On the first
            // load the field is null and nothing is disposed.
            if (displayBlockTexture != null)
                displayBlockTexture.Dispose();
            // RenderTarget2D derives from Texture2D, so the target itself serves as the display
            // texture.
            displayBlockTexture = renderTarget;

            foreach (Player thisPlayer in currentPlayers)
            {
                // Content for players and items is loaded after their positions and state have
                // been reset above.
                thisPlayer.LoadContent(Content);
            }

            foreach (Item thisItem in currentLevel.items)
            {
                thisItem.LoadContent(Content);
            }

            // In trial mode, level 10 switches to boss music. This branch stops and restarts the
            // track even when boss music is already playing.
            if (Guide.IsTrialMode && currentLevel.LevelNumber == 10)
            {
                gameMusic.Stop();
                gameMusic.BossLevel = true;
                gameMusic.Play();
            }
            else
            {
                // Outside trial level 10, levels 29, 49, 69, 89, 99 and 100 get boss music, set
                // between Stop and Play just as in the trial branch.
                if (currentLevel.LevelNumber == 29 || currentLevel.LevelNumber == 49 || currentLevel.LevelNumber == 69 ||
                    currentLevel.LevelNumber == 89 || currentLevel.LevelNumber == 99 || currentLevel.LevelNumber == 100)
                {
                    gameMusic.Stop();
                    gameMusic.BossLevel = true;
                    gameMusic.Play();
                }
                else
                {
                    // The track is restarted only when leaving boss music, so loading a normal
                    // level after another normal level leaves the current track playing untouched.
                    if (gameMusic != null && gameMusic.BossLevel == true)
                    {
                        gameMusic.Stop();
                        gameMusic.BossLevel = false;
                        gameMusic.Play();
                    }
                }
            }

            // changes enemies states to battle mode
            if (thisGameObject.GameState == GameStates.BattleMode && !thisGameObject.CurrentBattle.BattleHasEnemies)
            {
                // In battle mode with no enemies, every enemy of the level is set to Destroyed as
                // soon as the level loads.
                foreach (Enemy enemy in currentLevel.Enemies)
                {
                    enemy.CurrentState = Enemy.enemyState.Destroyed;
                }
            }
        }

        #endregion

        #region Checking Collisions

        /// <summary>
        /// Returns true only when a Normal player's opaque pixels overlap the enemy's. An
        /// Invinsible player kills any enemy it touches and gets false, and every other status
        /// returns false.
        /// </summary>
        private bool CheckEnemyCollision(Player thisPlayer, Enemy thisEnemy)
        {
            if (thisPlayer.CurrentStatus == Player.Status.Normal)
            {
                // The player box is built from the current position and PlayerSize, with the
                // position truncated to whole pixels.
                Rectangle playerRectangle = new Rectangle((int)thisPlayer.CurrentPosition.X, (int)thisPlayer.CurrentPosition.Y, thisPlayer.PlayerSize.Width,
                            thisPlayer.PlayerSize.Height);

                // The cheap rectangle test runs first, because GetData below copies whole textures
                // into new arrays on every call.
                if (playerRectangle.Intersects(thisEnemy.BoundingBox))
                {
                    /* Fetch the pixel data of both objects into arrays. */
                    uint[] topPixels = new uint[thisPlayer.LastPlayerTexture.Width * thisPlayer.LastPlayerTexture.Height];
                    // Each uint holds one packed pixel with alpha in the top byte, which the mask
                    // 0xFF000000 and the shift by 24 pull out.
                    thisPlayer.LastPlayerTexture.GetData(topPixels);
                    uint[] bottomPixels = new uint[thisEnemy.LastEnemyTexture.Width * thisEnemy.LastEnemyTexture.Height];
                    thisEnemy.LastEnemyTexture.GetData(bottomPixels);

                    // Calculate the intersecting rectangle
                    int x1 = Math.Max(playerRectangle.X, thisEnemy.BoundingBox.X);
                    // The overlap spans from the larger left edge to the smaller right edge. With
                    // the player at X 100, width 40, and the enemy box at X 120, width 50, x1 =
                    // 120 and x2 = min(140, 170) = 140, so 20 columns are scanned.
                    int x2 = Math.Min(playerRectangle.X + playerRectangle.Width, thisEnemy.BoundingBox.X + thisEnemy.BoundingBox.Width);

                    int y1 = Math.Max(playerRectangle.Y, thisEnemy.BoundingBox.Y);
                    int y2 = Math.Min(playerRectangle.Y + playerRectangle.Height, thisEnemy.BoundingBox.Y + thisEnemy.BoundingBox.Height);


                    // For each single pixel in the intersecting rectangle
                    for (int y = y1; y < y2; ++y)
                    {
                        // Inside the overlap, the player pixel index is the offset from the player
                        // box origin, with the player texture width as the row stride. At x = 125
                        // with the player at X 100, the column is 25.
                        for (int x = x1; x < x2; ++x)
                        {

                            // Get the color of both pixels at this point
                            uint topPixel = topPixels[(x - playerRectangle.X) + (y - playerRectangle.Y) * thisPlayer.LastPlayerTexture.Width];
                            // The enemy pixel index is taken from the BoundingBox position, with
                            // BoundingBox.Width as the row stride. A pixel counts as solid only if
                            // its alpha is above 20 of 255, so alpha 20 is ignored and 21 counts,
                            // which skips faint edges on both sprites.
                            uint bottomPixel = bottomPixels[(x - thisEnemy.BoundingBox.X) + (y - thisEnemy.BoundingBox.Y) * thisEnemy.BoundingBox.Width];

                            // If both pixels are not completely transparent,
                            if ((topPixel & 0xFF000000) >> 24 > 20 &&
                                (bottomPixel & 0xFF000000) >> 24 > 20)
                            {
                                // then an intersection has been found
                                return true;
                            }
                        }
                    }

                    // No intersection found
                    return false;
                }
                // No rectangle overlap means no hit, and no pixel data is fetched.
                return false;
            }
            // Under Invinsible status only boxes are compared, and the player cannot be reported
            // hit.
            if (thisPlayer.CurrentStatus == Player.Status.Invinsible)
            {
                Rectangle playerRectangle = new Rectangle((int)thisPlayer.CurrentPosition.X, (int)thisPlayer.CurrentPosition.Y, thisPlayer.PlayerSize.Width,
                            thisPlayer.PlayerSize.Height);

                if (playerRectangle.Intersects(thisEnemy.BoundingBox))
                {
                    // Touching an enemy kills it, passing the sound bank and the player's index so
                    // that player is named in the kill.
                    thisEnemy.Killed(soundBank, thisPlayer.playerIndex);
                }

                // False is returned even after a kill, because the contact did not harm the
                // player.
                return false;
            }
            else
            {
                // Any status other than Normal or Invinsible, such as Dying, ignores enemy
                // contact.
                return false;
            }
        }

        #region Items

        /// <summary>
        /// Picks up every active item the player's box overlaps, using box overlap only with no
        /// pixel test. Several items touched in the same frame are all applied in list order.
        /// </summary>
        private void CheckItemCollision(Player player)
        {
            // The player box is built the same way as in the other collision checks.
            Rectangle playerRectangle = new Rectangle((int)player.CurrentPosition.X, (int)player.CurrentPosition.Y, player.PlayerSize.Width,
                        player.PlayerSize.Height);

            //we can pick up items since the player is not exploding
            if (player.CurrentStatus != Player.Status.Dying)
            {
                // Items are walked by index, and their effects go straight onto the player or the
                // game's shared fields.
                for (int itemIndex = 0; itemIndex < currentLevel.items.Count; itemIndex++)
                {
                    // Only Active items can be collected.
                    if (currentLevel.items[itemIndex].CurrentState == Item.itemState.Active)
                    {
                        Rectangle itemRectangle = new Rectangle((int)currentLevel.items[itemIndex].CurrentPosition.X,
                            (int)currentLevel.items[itemIndex].CurrentPosition.Y,
                            currentLevel.items[itemIndex].ItemSize.Width,
                            currentLevel.items[itemIndex].ItemSize.Height);

                        if (playerRectangle.Intersects(itemRectangle))
                        {

                            // The pickup sound plays, the item count and score rise, and the item
                            // is destroyed before its type is read; the switch reads ItemType from
                            // the same entry.
                            soundBank.PlayCue("GetItem");

                            //added item count
                            player.CurrentItemCount += 1;

                            player.Score += currentLevel.items[itemIndex].ScoreValue;

                            //destroy the item
                            currentLevel.items[itemIndex].Destroyed();

                            switch (currentLevel.items[itemIndex].ItemType)
                            {
                                // The power multipliers only raise power. With a default of 10
                                // after a 3x pickup, power is 30; a later 2x pickup tests 30 < 20,
                                // which is false, so power stays at 30.
                                case Item.itemTypeEnum.PowerMultiplier2x:
                                    if (player.CurrentShotPower < (player.DefaultShotPower * 2))
                                    {
                                        player.CurrentShotPower = player.DefaultShotPower * 2;
                                    }
                                    break;
                                // A 3x pickup raises power to three times the default unless power
                                // is already at or above that.
                                case Item.itemTypeEnum.PowerMultiplier3x:
                                    if (player.CurrentShotPower < (player.DefaultShotPower * 3))
                                    {
                                        player.CurrentShotPower = player.DefaultShotPower * 3;
                                    }
                                    break;
                                case Item.itemTypeEnum.FiveShot:
                                    // FiveShot sets the shot limit to 9.
                                    player.CurrentMaxShots = 9;
                                    break;
                                case Item.itemTypeEnum.Jump:
                                    // Jump loads the player's jump timer with the shared
                                    // SuperJumpTimer value.
                                    player.CurrentJumpTimer = Player.SuperJumpTimer;
                                    break;
                                case Item.itemTypeEnum.StopWatch:
                                    // freezeTimer is a game-level field, so a StopWatch picked up
                                    // by one player sets it to 5.0 for the whole game, not only
                                    // for that player.
                                    this.freezeTimer = 5.0f;
                                    break;
                                case Item.itemTypeEnum.Speed:
                                    // Speed and ShotSpeed overwrite the player's values with the
                                    // fixed figures 300 and 1000, whatever they held before.
                                    player.PlayerSpeedMax = 300;
                                    break;
                                case Item.itemTypeEnum.ShotSpeed:
                                    player.CurrentShotSpeed = 1000;
                                    break;
                                case Item.itemTypeEnum.Invinsible:
                                    soundBank.PlayCue("HappyHouse");
                                    // The Invinsible status moves CheckEnemyCollision and
                                    // CheckEnemyShotCollision into their invincible branches, with
                                    // the timer set to 7.0.
                                    player.CurrentStatus = Player.Status.Invinsible;
                                    player.InvinsibilityTimer = 7.0f;
                                    break;
                                case Item.itemTypeEnum.PowerShot:
                                    // PowerShot only sets the player's flag; the item changes
                                    // nothing else.
                                    player.PowerShot = true;
                                    break;
                                case Item.itemTypeEnum.GrenadeShot:
                                    // Grenade shots raise power to GernadeShotPower if it is
                                    // lower. A shot limit of 6, the value TriShot sets, goes back
                                    // to the default, while other limits such as 9 are kept.
                                    player.CurrentShotType = PlayerShot.ShotType.Grenade;
                                    if (PlayerShot.GernadeShotPower > player.CurrentShotPower)
                                    {
                                        player.CurrentShotPower = PlayerShot.GernadeShotPower;
                                    }
                                    if (player.CurrentMaxShots == 6)
                                    {
                                        player.CurrentMaxShots = player.DefaultMaxShots;
                                    }
                                    break;
                                case Item.itemTypeEnum.TriShot:
                                    // Power that exactly matches the grenade value after a grenade
                                    // pickup drops back to the default, so the grenade boost does
                                    // not carry into the tri shot.
                                    if (player.CurrentShotType == PlayerShot.ShotType.Grenade &&
                                        player.CurrentShotPower == PlayerShot.GernadeShotPower)
                                    {
                                        player.CurrentShotPower = player.DefaultShotPower;
                                    }
                                    // The limit becomes 6 only while it is at the default, so a
                                    // higher limit such as 9 from FiveShot is kept.
                                    if (player.CurrentMaxShots == player.DefaultMaxShots)
                                    {
                                        player.CurrentMaxShots = 6;
                                    }
                                    player.CurrentShotType = PlayerShot.ShotType.TriShot;
                                    break;
                                case Item.itemTypeEnum.WaveShot:
                                    // WaveShot drops the grenade power boost in the same way but
                                    // leaves the shot limit as it is.
                                    if (player.CurrentShotType == PlayerShot.ShotType.Grenade &&
                                        player.CurrentShotPower == PlayerShot.GernadeShotPower)
                                    {
                                        player.CurrentShotPower = player.DefaultShotPower;
                                    }
                                    player.CurrentShotType = PlayerShot.ShotType.WaveShot;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Checks an enemy shot against a player and returns true only for a Normal player whose
        /// opaque pixels overlap an active shot. An Invinsible player destroys the shot and gets
        /// false, and every other status returns false.
        /// </summary>
        private bool CheckEnemyShotCollision(Player thisPlayer, Enemy_Shot thisShot)
        {
            if (thisPlayer.CurrentStatus == Player.Status.Normal)
            {
                Rectangle playerRectangle = new Rectangle((int)thisPlayer.CurrentPosition.X, (int)thisPlayer.CurrentPosition.Y, thisPlayer.PlayerSize.Width,
                            thisPlayer.PlayerSize.Height);

                // The shot box for the broad test is inset 2 pixels on each side. A 16 by 16 shot
                // at (50, 60) becomes (52, 62, 12, 12), so grazing contact at the edges is not
                // counted.
                Rectangle shotRectangle = new Rectangle((int)thisShot.CurrentPosition.X + 2, (int)thisShot.CurrentPosition.Y + 2, thisShot.ShotSize.Width - 4,
                            thisShot.ShotSize.Height - 4);


                // An inactive shot is ignored even when the boxes overlap.
                if (playerRectangle.Intersects(shotRectangle) && thisShot.CurrentState == Enemy_Shot.shotState.Active)
                {
                    /* Fetch the pixel data of both objects into arrays. */
                    uint[] topPixels = new uint[thisPlayer.LastPlayerTexture.Width * thisPlayer.LastPlayerTexture.Height];
                    // Both textures are copied out only after the broad test passes, because
                    // GetData allocates and copies on every call.
                    thisPlayer.LastPlayerTexture.GetData(topPixels);
                    uint[] bottomPixels = new uint[thisShot.LastShotTexture.Width * thisShot.LastShotTexture.Height];
                    thisShot.LastShotTexture.GetData(bottomPixels);

                    // Calculate the intersecting rectangle
                    int x1 = Math.Max(playerRectangle.X, thisShot.BoundingBox.X);
                    // The scanned overlap uses the shot's full BoundingBox, not the inset box used
                    // for the broad test.
                    int x2 = Math.Min(playerRectangle.X + playerRectangle.Width, thisShot.BoundingBox.X + thisShot.BoundingBox.Width);

                    int y1 = Math.Max(playerRectangle.Y, thisShot.BoundingBox.Y);
                    int y2 = Math.Min(playerRectangle.Y + playerRectangle.Height, thisShot.BoundingBox.Y + thisShot.BoundingBox.Height);


                    // For each single pixel in the intersecting rectangle
                    for (int y = y1; y < y2; ++y)
                    {
                        for (int x = x1; x < x2; ++x)
                        {

                            // Get the color of both pixels at this point
                            uint topPixel = topPixels[(x - playerRectangle.X) + (y - playerRectangle.Y) * thisPlayer.LastPlayerTexture.Width];
                            // The shot pixel index uses BoundingBox.Width as its row stride. The
                            // same alpha threshold of 20 decides whether each pixel counts as
                            // solid.
                            uint bottomPixel = bottomPixels[(x - thisShot.BoundingBox.X) + (y - thisShot.BoundingBox.Y) * thisShot.BoundingBox.Width];

                            // If both pixels are not completely transparent,
                            if ((topPixel & 0xFF000000) >> 24 > 20 &&
                                (bottomPixel & 0xFF000000) >> 24 > 20)
                            {
                                // then an intersection has been found
                                return true;
                            }
                        }
                    }

                    // No intersection found
                    return false;
                }
                else
                {
                    // Without box overlap, or with an inactive shot, there is no hit.
                    return false;
                }
            }
            else if (thisPlayer.CurrentStatus == Player.Status.Invinsible)
            {
                // Under invincibility the shot box is full size, with no inset.
                Rectangle playerRectangle = new Rectangle((int)thisPlayer.CurrentPosition.X, (int)thisPlayer.CurrentPosition.Y, thisPlayer.PlayerSize.Width,
                            thisPlayer.PlayerSize.Height);

                Rectangle shotRectangle = new Rectangle((int)thisShot.CurrentPosition.X, (int)thisShot.CurrentPosition.Y, thisShot.ShotSize.Width,
                            thisShot.ShotSize.Height);


                if (playerRectangle.Intersects(shotRectangle) && thisShot.CurrentState == Enemy_Shot.shotState.Active)
                {
                    // A touched active shot is set to Destroyed.
                    thisShot.CurrentState = Enemy_Shot.shotState.Destroyed;
                }

                // False is returned even after destroying the shot, because invincibility means
                // the player takes no hit.
                return false;
            }
            else
            {
                // Any other status, such as Dying, lets enemy shots pass.
                return false;
            }
        }


        /// <summary>
        /// Tests a player's shot against an enemy, first by boxes and then by opaque pixels. Here
        /// the enemy is the first pixel set and the shot the second.
        /// </summary>
        private bool CheckShotCollision(PlayerShot thisShot, Enemy thisEnemy)
        {
            //Get the shot rectangle
            Rectangle shotRectangle = new Rectangle((int)thisShot.CurrentPosition.X, (int)thisShot.CurrentPosition.Y, thisShot.ShotSize.Width,
                thisShot.ShotSize.Height);

            // The enemy's BoundingBox serves as its rectangle for both the broad test and the
            // pixel offsets.
            Rectangle enemyRectangle = thisEnemy.BoundingBox;

            // The textures are copied only after the boxes overlap.
            if (shotRectangle.Intersects(enemyRectangle))
            {
                /* Fetch the pixel data of both objects into arrays. */

                uint[] topPixels = new uint[thisEnemy.LastEnemyTexture.Width * thisEnemy.LastEnemyTexture.Height];
                // The copies come from the last textures the enemy and the shot drew.
                thisEnemy.LastEnemyTexture.GetData(topPixels);
                uint[] bottomPixels = new uint[thisShot.LastShotTexture.Width * thisShot.LastShotTexture.Height];
                thisShot.LastShotTexture.GetData(bottomPixels);

                // Calculate the intersecting rectangle
                int x1 = Math.Max(enemyRectangle.X, shotRectangle.X);
                // The overlap is the intersection of the two rectangles. With the enemy at X 200,
                // width 64, and the shot at X 250, width 16, columns 250 to 263 are scanned.
                int x2 = Math.Min(enemyRectangle.X + enemyRectangle.Width, shotRectangle.X + shotRectangle.Width);

                int y1 = Math.Max(enemyRectangle.Y, shotRectangle.Y);
                int y2 = Math.Min(enemyRectangle.Y + enemyRectangle.Height, shotRectangle.Y + shotRectangle.Height);


                // For each single pixel in the intersecting rectangle
                for (int y = y1; y < y2; ++y)
                {
                    for (int x = x1; x < x2; ++x)
                    {

                        // Get the color of both pixels at this point
                        uint topPixel = topPixels[(x - enemyRectangle.X) + (y - enemyRectangle.Y) * thisEnemy.LastEnemyTexture.Width];
                        // The shot pixel index uses shotRectangle.Width, which is ShotSize.Width,
                        // as its row stride, and the same alpha threshold of 20 applies to both
                        // pixels.
                        uint bottomPixel = bottomPixels[(x - shotRectangle.X) + (y - shotRectangle.Y) * shotRectangle.Width];

                        // If both pixels are not completely transparent,
                        if ((topPixel & 0xFF000000) >> 24 > 20 &&
                            (bottomPixel & 0xFF000000) >> 24 > 20)
                        {
                            // then an intersection has been found
                            return true;
                        }
                    }
                }

                // No intersection found
                return false;
            }
            else
            {
                // Without box overlap, no texture data is read.
                return false;
            }
        }

        /// <summary>
        /// In battle mode, tests one player's shot against another player. The broad test uses the
        /// shot's position box; the pixel scan uses both BoundingBox rectangles.
        /// </summary>
        private bool CheckBattlePlayerShotCollision(PlayerShot thisShot, Player thisPlayer)
        {
            Rectangle shotRectangle = new Rectangle((int)thisShot.CurrentPosition.X, (int)thisShot.CurrentPosition.Y, thisShot.ShotSize.Width,
                thisShot.ShotSize.Height);

            //if the other player's shots intersection the battle player, kill them
            if (shotRectangle.Intersects(thisPlayer.BoundingBox))
            {
                /* Fetch the pixel data of both objects into arrays. */
                uint[] topPixels = new uint[thisPlayer.LastPlayerTexture.Width * thisPlayer.LastPlayerTexture.Height];
                // The copies come from the player's last drawn texture and the shot's last
                // texture.
                thisPlayer.LastPlayerTexture.GetData(topPixels);
                uint[] bottomPixels = new uint[thisShot.LastShotTexture.Width * thisShot.LastShotTexture.Height];
                thisShot.LastShotTexture.GetData(bottomPixels);

                // Calculate the intersecting rectangle
                int x1 = Math.Max(thisPlayer.BoundingBox.X, thisShot.BoundingBox.X);
                // The overlap here is taken from the shot's BoundingBox rather than the
                // shotRectangle built above.
                int x2 = Math.Min(thisPlayer.BoundingBox.X + thisPlayer.BoundingBox.Width, thisShot.BoundingBox.X + thisShot.BoundingBox.Width);

                int y1 = Math.Max(thisPlayer.BoundingBox.Y, thisShot.BoundingBox.Y);
                int y2 = Math.Min(thisPlayer.BoundingBox.Y + thisPlayer.BoundingBox.Height, thisShot.BoundingBox.Y + thisShot.BoundingBox.Height);


                // For each single pixel in the intersecting rectangle
                for (int y = y1; y < y2; ++y)
                {
                    for (int x = x1; x < x2; ++x)
                    {

                        // Get the color of both pixels at this point
                        uint topPixel = topPixels[(x - thisPlayer.BoundingBox.X) + (y - thisPlayer.BoundingBox.Y) * thisPlayer.LastPlayerTexture.Width];
                        // The player pixels are indexed from the player's BoundingBox with the
                        // texture width as stride; the shot pixels use BoundingBox.Width as
                        // stride. Alpha above 20 counts as solid.
                        uint bottomPixel = bottomPixels[(x - thisShot.BoundingBox.X) + (y - thisShot.BoundingBox.Y) * thisShot.BoundingBox.Width];

                        // If both pixels are not completely transparent,
                        if ((topPixel & 0xFF000000) >> 24 > 20 &&
                            (bottomPixel & 0xFF000000) >> 24 > 20)
                        {
                            // then an intersection has been found
                            return true;
                        }
                    }
                }

                // No intersection found
                return false;
            }
            else
            {
                // Without overlap the player is not hit.
                return false;
            }

        }

        /// <summary>
        /// Tests a player shot against only the enemy's DamageArea, using boxes with no pixel test.
        /// </summary>
        private bool CheckShotDamageAreaCollision(PlayerShot shot, Enemy enemy)
        {
            //Get the shot rectangle
            Rectangle shotRectangle = new Rectangle((int)shot.CurrentPosition.X, (int)shot.CurrentPosition.Y, shot.ShotSize.Width,
                shot.ShotSize.Height);

            // DamageArea is relative to the enemy's position. An enemy at (200, 100) with a
            // DamageArea of (10, 5, 20, 30) gives the box (210, 105, 20, 30).
            Rectangle enemyRectangle = new Rectangle((int)enemy.CurrentPosition.X + enemy.DamageArea.X, (int)enemy.CurrentPosition.Y + enemy.DamageArea.Y,
                enemy.DamageArea.Width, enemy.DamageArea.Height);

            if (shotRectangle.Intersects(enemyRectangle))
            {
                // Any box overlap counts as a hit on the damage area.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the player's box overlaps the inner part of a door.
        /// </summary>
        private bool CheckDoorCollision(Player player, Door thisDoor)
        {
            Rectangle playerRectangle = new Rectangle((int)player.CurrentPosition.X, (int)player.CurrentPosition.Y, player.PlayerSize.Width,
                        player.PlayerSize.Height);

            // The door box is inset 20 pixels on each side, so the player must reach into the
            // door. An 80 by 120 door at (400, 300) becomes (420, 320, 40, 80).
            Rectangle doorRectangle = new Rectangle((int)thisDoor.CurrentPosition.X + 20, (int)thisDoor.CurrentPosition.Y + 20, thisDoor.DoorSize.Width - 40,
                thisDoor.DoorSize.Height - 40);

            if (playerRectangle.Intersects(doorRectangle))
            {
                return true;
            }

            // Without overlap the player is not at the door.
            return false;
        }

        #endregion

        #region Input Allplayers

        /// <summary>
        /// True when Escape or any gamepad's Back button went down this frame. It does not record
        /// which player pressed.
        /// </summary>
        private bool AllBackButtonPressed()
        {
            // A press counts only on the frame it begins, so holding the key does not repeat the
            // result.
            if (keyboardState.IsKeyDown(Keys.Escape) && !previousKeyboardState.IsKeyDown(Keys.Escape))
            {
                return true;
            }
            if (player1GamePadState.Buttons.Back == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.Back != ButtonState.Pressed)
            {
                return true;
            }
            if (player2GamePadState.Buttons.Back == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.Back != ButtonState.Pressed)
            {
                return true;
            }
            if (player3GamePadState.Buttons.Back == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.Back != ButtonState.Pressed)
            {
                return true;
            }
            if (player4GamePadState.Buttons.Back == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.Back != ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when Enter or any gamepad's A button went down this frame. lastPlayerIndex records
        /// who pressed, with the keyboard counted as player one.
        /// </summary>
        private bool AllAButtonPressed()
        {
            // The checks run keyboard first, then pads one to four, and the first match returns.
            // If two players press on the same frame, the earlier one in that order is recorded.
            if (keyboardState.IsKeyDown(Keys.Enter) && !previousKeyboardState.IsKeyDown(Keys.Enter))
            {
                lastPlayerIndex = PlayerIndex.One;
                return true;
            }
            if (player1GamePadState.Buttons.A == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.A != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.One;
                return true;
            }
            if (player2GamePadState.Buttons.A == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.A != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Two;
                return true;
            }
            if (player3GamePadState.Buttons.A == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.A != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Three;
                return true;
            }
            if (player4GamePadState.Buttons.A == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.A != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Four;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as the A check but for Y, with no keyboard key. On a match, lastPlayerIndex is set
        /// to that pad.
        /// </summary>
        private bool AllYButtonPressed()
        {
            if (player1GamePadState.Buttons.Y == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.Y != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.One;
                return true;
            }
            if (player2GamePadState.Buttons.Y == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.Y != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Two;
                return true;
            }
            if (player3GamePadState.Buttons.Y == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.Y != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Three;
                return true;
            }
            if (player4GamePadState.Buttons.Y == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.Y != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Four;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as the Y check but for the X button, again gamepad only, recording the first pad in
        /// order that pressed.
        /// </summary>
        private bool AllXButtonPressed()
        {
            if (player1GamePadState.Buttons.X == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.X != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.One;
                return true;
            }
            if (player2GamePadState.Buttons.X == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.X != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Two;
                return true;
            }
            if (player3GamePadState.Buttons.X == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.X != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Three;
                return true;
            }
            if (player4GamePadState.Buttons.X == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.X != ButtonState.Pressed)
            {
                lastPlayerIndex = PlayerIndex.Four;
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when Right Shift or any pad's B button went down this frame. lastPlayerIndex is
        /// left unchanged.
        /// </summary>
        private bool AllBButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.RightShift) && !previousKeyboardState.IsKeyDown(Keys.RightShift))
            {
                return true;
            }
            if (player1GamePadState.Buttons.B == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.B != ButtonState.Pressed)
            {
                return true;
            }
            if (player2GamePadState.Buttons.B == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.B != ButtonState.Pressed)
            {
                return true;
            }
            if (player3GamePadState.Buttons.B == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.B != ButtonState.Pressed)
            {
                return true;
            }
            if (player4GamePadState.Buttons.B == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.B != ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when Space or any pad's Start button went down this frame. Like Back and B, it does
        /// not record who pressed.
        /// </summary>
        private bool AllStartButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.Space) && !previousKeyboardState.IsKeyDown(Keys.Space))
            {
                return true;
            }

            if (player1GamePadState.Buttons.Start == ButtonState.Pressed && previousPlayer1GamePadState.Buttons.Start != ButtonState.Pressed)
            {
                return true;
            }
            if (player2GamePadState.Buttons.Start == ButtonState.Pressed && previousPlayer2GamePadState.Buttons.Start != ButtonState.Pressed)
            {
                return true;
            }
            if (player3GamePadState.Buttons.Start == ButtonState.Pressed && previousPlayer3GamePadState.Buttons.Start != ButtonState.Pressed)
            {
                return true;
            }
            if (player4GamePadState.Buttons.Start == ButtonState.Pressed && previousPlayer4GamePadState.Buttons.Start != ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
