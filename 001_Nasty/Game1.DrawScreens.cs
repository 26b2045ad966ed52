/*
 * Draws the non-gameplay screens (player join, main menu, high score table, game over and pause
 * overlay) and loads level text into the current level before handing off to LoadLevel. Every draw
 * method issues calls on the shared spriteBatch and reads layout from the back buffer size, so
 * they are called from within the game's drawing pass. State lives on the Game1 instance across
 * frames: AButtonScale and AButtonScaleUp drive a pulsing button, loadHighScores gates a single
 * read of the score file into the cached highScores array, and errorLoading and errorSaving select
 * error text. The two level loaders differ only in which list of preloaded levels they search and
 * which difficulty and level number they pass on.
 */
namespace Nasty
{
    using System;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Storage;

    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Draw join in screen
        /// </summary>
        /// <param name="elapsed">elapsed time</param>
        private void DrawJoin(float elapsed)
        {
            // Clamp and reverse the pulse before stepping, so the scale bounces between 1 and 2.
            // Because the clamp runs before the step, one frame can draw slightly past a bound.
            // For example, 1.98 plus 0.016 times 2 gives 2.012, which is drawn once; the next call
            // resets it to 2 and turns it downward.
            if (this.AButtonScale > 2)
            {
                this.AButtonScaleUp = false;
                this.AButtonScale = 2;
            }
            else if (this.AButtonScale < 1)
            {
                this.AButtonScaleUp = true;
                this.AButtonScale = 1;
            }

            // The scale moves 2 per unit of elapsed, so a full sweep from 1 to 2 takes half a unit
            // of elapsed. The pulse speed therefore depends on the caller passing elapsed in a
            // consistent unit each frame.
            if (this.AButtonScaleUp)
            {
                this.AButtonScale += elapsed * 2;
            }
            else
            {
                this.AButtonScale -= elapsed * 2;
            }

            // Each source rectangle spans its whole texture. The background rectangle is sized to
            // the preferred back buffer, so titleBackground is drawn at 1:1 scale to cover the
            // screen area.
            Rectangle aButtonSmallRectangle = new Rectangle(0, 0, this.AButtonSmall.Width, this.AButtonSmall.Height);
            Rectangle bButtonRectangle = new Rectangle(0, 0, this.BButton.Width, this.BButton.Height);
            Rectangle normalGameTitleRectangle = new Rectangle(0, 0, this.normalGameTitle.Width, this.normalGameTitle.Height);
            Rectangle joinBattleRectangle = new Rectangle(0, 0, this.joinBattle.Width, this.joinBattle.Height);
            Rectangle backgroundRectangle = new Rectangle(0, 0, this.graphics.PreferredBackBufferWidth, this.graphics.PreferredBackBufferHeight);
            Rectangle joinStartCancelRectangle = new Rectangle(0, 0, this.joinStartCancel.Width, this.joinStartCancel.Height);
            Rectangle guyStandingRightRectangle = new Rectangle(0, 0, this.guyStandingRight.Width, this.guyStandingRight.Height);
            Rectangle bobStandingLeftRectangle = new Rectangle(0, 0, this.bobStandingLeft.Width, this.bobStandingLeft.Height);
            Rectangle player3StandingLeftRectangle = new Rectangle(0, 0, this.player3StandingLeft.Width, this.player3StandingLeft.Height);
            Rectangle player4StandingRightRectangle = new Rectangle(0, 0, this.player4StandingRight.Width, this.player4StandingRight.Height);
            this.spriteBatch.Draw(this.titleBackground, new Vector2(0, 0), backgroundRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

            // In the Join state the normal game title is drawn. Any other state reaching this
            // method gets the battle join title, and only JoinBattle also shows slots 3 and 4
            // below.
            if (thisGameObject.GameState == GameStates.Join)
            {
                this.spriteBatch.Draw(this.normalGameTitle, new Vector2(128, 80), normalGameTitleRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                this.spriteBatch.Draw(this.joinBattle, new Vector2(128, 80), joinBattleRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
            }

            // xCenter and yCenter are half of the button's scaled size. Subtracting them from an
            // anchor keeps the pulsing button centred on that anchor as it grows and shrinks. For
            // example, with a 32 px wide texture at scale 1.5, xCenter is 24, so an anchor of 350
            // gives x = 326.
            int xCenter = Convert.ToInt32(AButtonScale * AButtonSmall.Width / 2f);
            int yCenter = Convert.ToInt32(AButtonScale * AButtonSmall.Height / 2f);

            // A slot with an assigned controller shows the character in full colour, plus the
            // start/cancel prompt with the pulsing A button. An empty slot tints the character
            // with Color.Black, which multiplies it to a silhouette, and shows the A button beside
            // a "Join" label instead.
            if (this.player1Controller != null)
            {
                this.spriteBatch.Draw(this.guyStandingRight, new Vector2(415, 460), guyStandingRightRectangle, Color.White, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.joinStartCancel, new Vector2(325, 580), joinStartCancelRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.AButtonSmall, new Vector2(350 - xCenter, 610 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
            }
            else
            {
                this.spriteBatch.Draw(this.guyStandingRight, new Vector2(415, 460), guyStandingRightRectangle, Color.Black, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.AButtonSmall, new Vector2(370 - xCenter, 600 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                GameObject.DrawFontWithShadow(this.menuSpriteFont, "Join", new Vector2(415, 580), Color.White, this.spriteBatch);
            }

            // The player 2 slot repeats the player 1 layout, shifted 300 px to the right.
            if (this.player2Controller != null)
            {
                this.spriteBatch.Draw(this.bobStandingLeft, new Vector2(715, 460), bobStandingLeftRectangle, Color.White, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.joinStartCancel, new Vector2(625, 580), joinStartCancelRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.AButtonSmall, new Vector2(650 - xCenter, 610 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
            }
            else
            {
                this.spriteBatch.Draw(this.bobStandingLeft, new Vector2(715, 460), bobStandingLeftRectangle, Color.Black, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.AButtonSmall, new Vector2(670 - xCenter, 600 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                GameObject.DrawFontWithShadow(this.menuSpriteFont, "Join", new Vector2(715, 580), Color.White, this.spriteBatch);
            }

            // Slots 3 and 4 are only drawn on the battle join screen. They use the same x
            // positions as slots 1 and 2, placed 260 px higher on screen.
            if (thisGameObject.GameState == GameStates.JoinBattle)
            {
                if (this.player3Controller != null)
                {
                    this.spriteBatch.Draw(this.player3StandingLeft, new Vector2(415, 200), player3StandingLeftRectangle, Color.White, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.joinStartCancel, new Vector2(325, 320), joinStartCancelRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.AButtonSmall, new Vector2(350 - xCenter, 350 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                }
                else
                {
                    this.spriteBatch.Draw(this.player3StandingLeft, new Vector2(415, 200), player3StandingLeftRectangle, Color.Black, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.AButtonSmall, new Vector2(370 - xCenter, 320 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                    GameObject.DrawFontWithShadow(this.menuSpriteFont, "Join", new Vector2(415, 320), Color.White, this.spriteBatch);
                }

                if (this.player4Controller != null)
                {
                    this.spriteBatch.Draw(this.player4StandingRight, new Vector2(715, 200), player4StandingRightRectangle, Color.White, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.joinStartCancel, new Vector2(625, 320), joinStartCancelRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.AButtonSmall, new Vector2(650 - xCenter, 350 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                }
                else
                {
                    this.spriteBatch.Draw(this.player4StandingRight, new Vector2(715, 200), player4StandingRightRectangle, Color.Black, 0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.AButtonSmall, new Vector2(670 - xCenter, 320 - yCenter), aButtonSmallRectangle, Color.White, 0f, Vector2.Zero, this.AButtonScale, SpriteEffects.None, 0f);
                    GameObject.DrawFontWithShadow(this.menuSpriteFont, "Join", new Vector2(715, 320), Color.White, this.spriteBatch);
                }
            }

            // The warning stays on screen for as long as needTwoPlayerCounter is positive. This
            // method only reads the counter; it never changes it.
            if (this.needTwoPlayerCounter > 0)
            {
                GameObject.DrawCentered(
                    "Two or more players are required for battle mode.",
                    this.graphics.PreferredBackBufferWidth,
                    400,
                    Color.Red,
                    this.menuSpriteFont,
                    this.spriteBatch,
                    true);
            }
        }

        /// <summary>
        /// Draw Menu
        /// </summary>
        private void DrawMenu()
        {
            // The trial flag and the friend message flag are passed through, so the menu's
            // contents depend on them.
            this.thisGameObject.GameMenu.DrawMenu(this.spriteBatch, Guide.IsTrialMode, this.showFriendMessage);
        }

        /// <summary>
        /// Draw High Scores
        /// </summary>
        private void DrawHighScores()
        {
            try
            {
                // The score file is read only when a reload has been requested and a storage
                // device exists. All 10 rows are first reset to "0"/"Guest", so a missing file, or
                // one with fewer than 10 lines, leaves default rows in the table.
                if (this.loadHighScores && this.storageDevice != null)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        this.highScores[i, 0] = "0";
                        this.highScores[i, 1] = "Guest";
                    }

                    // The file holds one "score,name" line per row, which is split on commas, with
                    // only the first two parts used. For example, "1200,Guest" stores "1200" in
                    // column 0 and "Guest" in column 1. A line without a comma, or more than 10
                    // lines, throws an exception, which the catch below turns into the error
                    // message.
                    using (StorageContainer container = this.storageDevice.OpenContainer("NastyHighScores"))
                    {
                        string filename = Path.Combine(container.Path, "save0001.sav");
                        if (File.Exists(filename))
                        {
                            int i = 0;
                            using (FileStream fs = File.Open(filename, FileMode.Open))
                            {
                                StreamReader streamReader = new StreamReader(fs);
                                while (streamReader.Peek() > -1)
                                {
                                    string line = streamReader.ReadLine();
                                    char[] delimiterChars = { ',' };
                                    string[] scoreItem = line.Split(delimiterChars);
                                    this.highScores[i, 0] = scoreItem[0];
                                    this.highScores[i, 1] = scoreItem[1];
                                    i++;
                                }
                            }
                        }
                    }

                    // Clearing loadHighScores makes later frames draw the cached array without
                    // touching storage. The file is read again only if the flag is set elsewhere.
                    this.loadHighScores = false;
                    this.errorLoading = false;
                }
                else if (this.loadHighScores && this.storageDevice == null)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        this.highScores[i, 0] = "0";
                        this.highScores[i, 1] = "Guest";
                    }
                }
            }
            catch (Exception)
            {
                // Any failure during the load stops further attempts and replaces the table with
                // an error message until the flags are changed elsewhere.
                this.loadHighScores = false;
                this.errorLoading = true;
            }

            // Only one of the two is drawn each frame: either the error text or the high score
            // table.
            if (this.errorLoading)
            {
                GameObject.DrawCentered("Error loading high scores", this.graphics.PreferredBackBufferWidth, 300, Color.Red, this.menuSpriteFont, this.spriteBatch, true);
            }
            else
            {
                this.thisGameObject.GameMenu.DrawHighScores(this.highScores, this.spriteBatch);
            }
        }

        /// <summary>
        /// Draw Game Over screen.
        /// </summary>
        private void DrawGameOver()
        {
            // With no continues left, the screen shows the final game over text and a prompt to
            // return to the main menu. Otherwise it shows a continue menu, unless the exit
            // confirmation is active.
            if (this.thisGameObject.Continues <= 0)
            {
                Rectangle gameOverTitleRectangle = new Rectangle(0, 0, this.gameOverTitle.Width, this.gameOverTitle.Height);
                Rectangle backgroundRect = new Rectangle(0, 0, this.graphics.PreferredBackBufferWidth, this.graphics.PreferredBackBufferHeight);
                this.spriteBatch.Draw(this.titleBackground, new Vector2(0, 0), backgroundRect, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.gameOverTitle, new Vector2(128, 80), gameOverTitleRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

                // A new high score message takes precedence over a save error. If both flags are
                // set, only "New High Score!" appears.
                if (this.newHighScore)
                {
                    GameObject.DrawCentered("New High Score!", this.graphics.PreferredBackBufferWidth, 200, Color.Red, this.newHighScoreSpriteFont, this.spriteBatch, true);
                }
                else if (this.errorSaving)
                {
                    GameObject.DrawCentered("Error saving high score", this.graphics.PreferredBackBufferWidth, 200, Color.Red, this.newHighScoreSpriteFont, this.spriteBatch, true);
                }

                GameObject.DrawCentered("You lose. Better luck next time.", this.graphics.PreferredBackBufferWidth, 450, Color.White, this.menuSpriteFont, this.spriteBatch, true);
                GameObject.DrawCentered("Press A or Start to return to the Main Menu", this.graphics.PreferredBackBufferWidth, 500, Color.White, this.menuSpriteFont, this.spriteBatch, true);
            }
            else
            {
                // When the exit confirmation is active, the GameObject draws it in place of the
                // continue menu, and no background or title is drawn here.
                if (!this.showGameOverConfirm)
                {
                    Rectangle gameOverTitleRectangle = new Rectangle(0, 0, this.gameOverTitle.Width, this.gameOverTitle.Height);
                    Rectangle backgroundRect = new Rectangle(0, 0, this.graphics.PreferredBackBufferWidth, this.graphics.PreferredBackBufferHeight);
                    this.spriteBatch.Draw(this.titleBackground, new Vector2(0, 0), backgroundRect, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    this.spriteBatch.Draw(this.gameOverTitle, new Vector2(128, 80), gameOverTitleRectangle, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    // The continues count is drawn at y 550, below the three options, which sit 40
                    // px apart starting at y 400.
                    GameObject.DrawCentered("Continues: " + this.thisGameObject.Continues, this.graphics.PreferredBackBufferWidth, 550, Color.WhiteSmoke, this.continuesSpriteFont, this.spriteBatch, true);

                    if (this.newHighScore)
                    {
                        GameObject.DrawCentered("New High Score!", this.graphics.PreferredBackBufferWidth, 200, Color.Red, this.newHighScoreSpriteFont, this.spriteBatch, true);
                    }
                    else if (this.errorSaving)
                    {
                        GameObject.DrawCentered("Error saving high score", this.graphics.PreferredBackBufferWidth, 200, Color.Red, this.newHighScoreSpriteFont, this.spriteBatch, true);
                    }

                    // The selected option gets a faint white bar drawn 8 px above its base y. Its
                    // label uses the selected font in red, 5 px higher than the unselected label,
                    // so the larger text lines up with the bar. Unselected options use the normal
                    // font at the base y.
                    if (this.thisGameObject.GameMenu.CurrentGameOverOption == Menu.GameOverOption.Continue)
                    {
                        this.spriteBatch.Draw(this.menuBar, new Rectangle(470, 400 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                        GameObject.DrawCentered("Continue", this.graphics.PreferredBackBufferWidth, 395, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
                    }
                    else
                    {
                        GameObject.DrawCentered("Continue", this.graphics.PreferredBackBufferWidth, 400, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
                    }

                    if (this.thisGameObject.GameMenu.CurrentGameOverOption == Menu.GameOverOption.ChangePlayers)
                    {
                        this.spriteBatch.Draw(this.menuBar, new Rectangle(470, 440 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                        GameObject.DrawCentered("Change Players", this.graphics.PreferredBackBufferWidth, 435, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
                    }
                    else
                    {
                        GameObject.DrawCentered("Change Players", this.graphics.PreferredBackBufferWidth, 440, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
                    }

                    if (this.thisGameObject.GameMenu.CurrentGameOverOption == Menu.GameOverOption.Quit)
                    {
                        this.spriteBatch.Draw(this.menuBar, new Rectangle(470, 480 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                        GameObject.DrawCentered("Quit", this.graphics.PreferredBackBufferWidth, 475, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
                    }
                    else
                    {
                        GameObject.DrawCentered("Quit", this.graphics.PreferredBackBufferWidth, 480, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
                    }
                }
                else
                {
                    // This branch draws only what DrawGameOverExit produces.
                    this.thisGameObject.DrawGameOverExit(this.spriteBatch);
                }
            }
        }

        /// <summary>
        /// Draw Paused Game
        /// </summary>
        private void DrawPaused()
        {
            // The pause overlay is drawn on top of whatever was already drawn this frame.
            // BlackTexture is tinted with an alpha of 150, so the 1024x560 area starting at (128,
            // 80) is darkened but not hidden.
            this.spriteBatch.Draw(this.BlackTexture, new Rectangle(128, 80, 1024, 560), new Color(255, 255, 255, 150));

            // The pause options follow the same highlight pattern as the game over menu: 40 px
            // spacing from y 300, a bar 8 px above, and the selected label raised 5 px. The bar
            // here sits at x 480 instead of 470.
            if (thisGameObject.GameMenu.CurrentPauseMenuOption == Menu.PauseMenuOption.Resume)
            {
                this.spriteBatch.Draw(this.menuBar, new Rectangle(480, 300 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                GameObject.DrawCentered("Resume", this.graphics.PreferredBackBufferWidth, 295, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Resume", this.graphics.PreferredBackBufferWidth, 300, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
            }

            if (thisGameObject.GameMenu.CurrentPauseMenuOption == Menu.PauseMenuOption.Options)
            {
                this.spriteBatch.Draw(this.menuBar, new Rectangle(480, 340 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                GameObject.DrawCentered("Options", this.graphics.PreferredBackBufferWidth, 335, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Options", this.graphics.PreferredBackBufferWidth, 340, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
            }

            if (this.thisGameObject.GameMenu.CurrentPauseMenuOption == Menu.PauseMenuOption.Help)
            {
                this.spriteBatch.Draw(this.menuBar, new Rectangle(480, 380 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                GameObject.DrawCentered("Help", this.graphics.PreferredBackBufferWidth, 375, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Help", this.graphics.PreferredBackBufferWidth, 380, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
            }

            if (this.thisGameObject.GameMenu.CurrentPauseMenuOption == Menu.PauseMenuOption.Quit)
            {
                this.spriteBatch.Draw(this.menuBar, new Rectangle(480, 420 - 8, this.menuBar.Width, this.menuBar.Height), new Color(1, 1, 1, 0.15f));
                GameObject.DrawCentered("Quit", this.graphics.PreferredBackBufferWidth, 415, Color.Red, this.menuSelectedSpriteFont, this.spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Quit", this.graphics.PreferredBackBufferWidth, 420, Color.WhiteSmoke, this.menuSpriteFont, this.spriteBatch, true);
            }

            // In trial mode, an X button prompt to unlock the full game and a "Trial Mode" label
            // are added along the bottom of the overlay.
            if (Guide.IsTrialMode)
            {
                this.spriteBatch.Draw(this.XButtonSmall, new Vector2(320, 595), new Rectangle(0, 0, this.XButtonSmall.Width, this.XButtonSmall.Height), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                GameObject.DrawFontWithShadow("Unlock Full Game", new Vector2(360, 600), Color.WhiteSmoke, this.versionSpriteFont, this.spriteBatch);
                GameObject.DrawFontWithShadow("Trial Mode", new Vector2(800, 600), Color.WhiteSmoke, this.versionSpriteFont, this.spriteBatch);
            }
        }

        /// <summary>
        /// Load a level from a list.
        /// </summary>
        /// <param name="levelNumber">number of level, 1-5.</param>
        /// <param name="theContentManager">content manager.</param>
        /// <param name="gameTime">game time (ms elapsed).</param>
        private void LoadLevelByLevelNumber(int levelNumber, ContentManager theContentManager, GameTime gameTime)
        {
            // The intro sound flag is reset for every level load, so the intro can play again for
            // the new level.
            this.introSoundPlayed = false;
            // Trial mode searches the trial level list and full mode searches the normal list. The
            // first entry whose LevelNumber matches is loaded. If none matches, currentLevel keeps
            // its previous contents and LoadLevel below still runs.
            if (!Guide.IsTrialMode)
            {
                foreach (PreloadLevel level in this.thisGameObject.NormalLevels)
                {
                    if (level.LevelNumber == levelNumber)
                    {
                        // Story levels take the game's current difficulty and pass null as the HUD
                        // level number.
                        this.currentLevel.LoadLevel(level.LevelText, this.Content, this.graphics, this.spriteBatch, false, this.thisGameObject.DifficultyLevel, null);
                        this.currentLevel.LevelName = level.LevelName;
                        break;
                    }
                }
            }
            else
            {
                foreach (PreloadLevel level in this.thisGameObject.TrialLevels)
                {
                    if (level.LevelNumber == levelNumber)
                    {
                        this.currentLevel.LoadLevel(level.LevelText, this.Content, this.graphics, this.spriteBatch, false, this.thisGameObject.DifficultyLevel, null);
                        this.currentLevel.LevelName = level.LevelName;
                        break;
                    }
                }
            }

            // LoadLevel runs after the level text and name are set on currentLevel, on every path
            // through this method.
            this.LoadLevel(theContentManager, gameTime);
        }

        /// <summary>
        /// Load a level by filename.
        /// </summary>
        /// <param name="levelFileName">filename of level to load.</param>
        /// <param name="theContentManager">content manager.</param>
        /// <param name="gameTime">game time (ms elapsed).</param>
        /// <param name="difficultyLevel">difficulty level,</param>
        /// <param name="levelNumber">number to show in hud - if this is a battle level</param>
        private void LoadLevelByFileName(string levelFileName, ContentManager theContentManager, GameTime gameTime, int difficultyLevel,  int? levelNumber)
        {
            // Battle levels are matched by file name, not by number. The caller's difficulty and
            // optional HUD number are passed straight through to the level.
            foreach (PreloadLevel level in this.thisGameObject.BattleLevels)
            {
                if (level.LevelFileName == levelFileName)
                {
                    this.currentLevel.LoadLevel(level.LevelText, this.Content, this.graphics, this.spriteBatch, false, difficultyLevel, levelNumber);
                    this.currentLevel.LevelName = level.LevelName;
                    break;
                }
            }

            // If no entry matched, LevelName keeps whatever currentLevel already held. The default
            // title is applied only when that name is null or empty.
            if (String.IsNullOrEmpty(this.currentLevel.LevelName))
            {
                this.currentLevel.LevelName = "Prepare for Battle";
            }

            // As with the numbered loader, LoadLevel runs even when no battle level matched the
            // file name.
            this.LoadLevel(theContentManager, gameTime);
        }
    }
}
