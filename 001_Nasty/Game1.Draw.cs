/*
 * Renders one frame by clearing to black and drawing, in a single deferred SpriteBatch pass,
 * whatever the current thisGameObject.GameState calls for. Menu, story and setup states hand their
 * drawing to thisGameObject, its GameMenu, or other Draw helpers of Game1, passing in timers and
 * settings held on this class. The four play states build the scene here: level, blocks, items,
 * players, enemies, the per-player HUD, a level or battle header, start and end banners with
 * transition blinds, the exit door, pause and hurry overlays, and black borders last, so call
 * order decides what lies on top. After the switch, a storage-removed overlay can be drawn over
 * any state, and two save flags are raised from level and player state. Draw also writes state: it
 * moves PreLoad to Load and refreshes the player one and two HUD string fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Used only by the storage-removed overlay after the state switch.
            const string STORAGE_UNPLUGGED_MESSAGE = "Storage Device Removed. What would you like to do?";
            // Clearing to black every frame means a state that queues nothing, such as Load, shows
            // a plain black screen.
            graphics.GraphicsDevice.Clear(Color.Black);

            // Deferred mode submits sprites in call order when End runs, so within this method a
            // later Draw call paints over an earlier one, and the layering of the whole scene
            // rests on the order of the steps below. NonPremultiplied makes the alpha in tint
            // colours act as plain opacity, which the fades below rely on. Point sampling keeps
            // texels unfiltered when they are scaled.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.PointClamp);
            // Also sets sampler 0 on the device itself to point clamp, matching the state handed
            // to Begin.
            graphics.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
            

            // Seconds since the last frame, as a float. It is handed to block drawing, the join
            // screen and the unlock screen, while items, players and enemies take the full
            // GameTime instead.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            #region Game State Switch
            //Checks GameState
            switch (thisGameObject.GameState)
            {
                #region Loading
                // Draw, not Update, advances this state: the loading message is queued and the
                // state is set to Load in the same frame it is drawn.
                case GameStates.PreLoad:

                    // Placed at a fixed 300,250 at the texture's own size.
                    spriteBatch.Draw(LoadingMessage, new Rectangle(300, 250,
                      LoadingMessage.Width, LoadingMessage.Height), Color.White);

                    // Setting the state here means the next frame takes the Load case, which
                    // queues nothing.
                    thisGameObject.GameState = GameStates.Load;
                    break;
                #endregion
                #region GotNasty
                // Full-screen image drawn at the origin at its native size. Draw never leaves this
                // state on its own.
                case GameStates.GotNasty:

                    spriteBatch.Draw(GotNasty, new Rectangle(0, 0,
                      GotNasty.Width, GotNasty.Height), Color.White);

                    break;
                
                #endregion
                #region Intro and Ending
                //Checks to see if in an Intro state
                case GameStates.Intro:

                    // The intro drawing takes introTimer. Draw only reads that field and never
                    // advances it.
                    thisGameObject.DrawIntro(spriteBatch, introTimer);

                    break;

                case GameStates.EndStory:

                    // Same pattern for the ending story, driven by endTimer.
                    thisGameObject.DrawEnding(spriteBatch, endTimer);

                    break;

                case GameStates.ThanksForPlaying:

                    // The thanks screen is drawn first and then covered by a black fade.
                    thisGameObject.DrawThanks(spriteBatch, thanksAnimation);
                    // thanksTimer divided by 15 gives the fade opacity: for example, 7.5 gives
                    // 0.5, and 15 gives a fully black screen. The float argument selects the float
                    // Color constructor, so the tint is white with this alpha and the black
                    // texture keeps its colour.
                    float alpha1 = thanksTimer / 15f;
                    // Covers the full 1280 by 720 area and is drawn after the thanks screen, so it
                    // sits on top of it.
                    spriteBatch.Draw(BlackTexture, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, alpha1));

                    break;
                #endregion
                #region Title Screen
                //Checks to see if in Title state
                case GameStates.Title:
                    // startButtonScale is passed through so the title's start button can be drawn
                    // at the current scale.
                    thisGameObject.DrawTitle(spriteBatch, startButtonScale);
                    break;
                #endregion
                #region Exit Game
                case GameStates.Exit:
                    thisGameObject.DrawExit(spriteBatch);
                    break;
                #endregion
                #region Main Menu
                //Checks to see if in Main Menu state
                case GameStates.MainMenu:
                    DrawMenu();
                    break;
                #endregion
                #region Select Difficulty, Select Level
                case GameStates.DifficultyLevel:
                    // DifficultyLevel is an int here; elsewhere in this method it is compared
                    // against GameObject.DifficultyLevels values cast to int.
                    thisGameObject.GameMenu.DrawDifficulty(spriteBatch, thisGameObject.DifficultyLevel);
                    break;

                case GameStates.StartingLevel:
                    // Defaults to 1, which is the value passed on if DifficultyLevel matches none
                    // of the three cases below.
                    int highLevel = 1;
                    // Picks the highest level recorded for the current difficulty, with each enum
                    // value cast to int for the comparison. For example, on Medium with
                    // HighLevelMedium at 7, highLevel becomes 7.
                    switch (thisGameObject.DifficultyLevel) { 
                        case (int)GameObject.DifficultyLevels.Easy:
                            highLevel = thisGameObject.HighLevelEasy;
                            break;
                        case (int)GameObject.DifficultyLevels.Medium:
                            highLevel = thisGameObject.HighLevelMedium;
                            break;
                        case (int)GameObject.DifficultyLevels.Hard:
                            highLevel = thisGameObject.HighLevelHard;
                            break;
                            
                    }
                    // Draws the level picker from the current level's number and the chosen high
                    // level.
                    thisGameObject.GameMenu.DrawStartingLevel(spriteBatch, currentLevel.LevelNumber, highLevel);
                    break;
                #endregion
                #region Loading New Level
                // Nothing is queued here, so the screen stays black from the clear above while
                // this state lasts.
                case GameStates.Load:
                    break;
                #endregion
                #region Normal, Paused, BattleMode, BattlePaused
                //Checks to see if playing the Game
                
                case GameStates.Normal:
                // All four play states share one scene. The battle pair changes what the level
                // drawing and the HUD show, and the paused pair adds the pause overlay near the
                // end.
                case GameStates.Paused:
                case GameStates.BattleMode:
                case GameStates.BattlePaused:
                    {
                        // While the pause exit confirmation is up, the scene, HUD and borders are
                        // all skipped and only the confirmation in the else branch is drawn.
                        if (!showPauseConfirm)
                        {
                            // The second argument to currentLevel.Draw is true only in BattleMode
                            // and BattlePaused.
                            if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                currentLevel.Draw(spriteBatch, false);
                            else
                                currentLevel.Draw(spriteBatch, true);

                            // First block pass: every block except lava is drawn before items,
                            // players and enemies, so those appear in front of normal blocks.
                            for (int bcount = 0; bcount < levelBlocks.Count; bcount++)
                            {
                                if (!(levelBlocks[bcount].BlockType == Block.BlockTypeEnum.Lava))
                                {
                                    // Blocks take elapsed seconds rather than GameTime.
                                    levelBlocks[bcount].Draw(spriteBatch, elapsed);
                                }
                            }

                            // displayBlockTexture is drawn every frame at displayBlockDestination,
                            // over the non-lava blocks and under everything that follows.
                            spriteBatch.Draw(displayBlockTexture, displayBlockDestination, Color.White);

                            //Draws Items
                            for (int icount = 0; icount < currentLevel.items.Count; icount++)
                            {
                                // Items come after blocks and before players, so players are drawn
                                // in front of items.
                                currentLevel.items[icount].Draw(spriteBatch, gameTime);
                            }

                            //Draws Player
                            if (currentLevel.LevelStatus != Level.LevelStatusEnum.Ending)
                            {
                                // Players are skipped while the level status is Ending, so no
                                // player is drawn during the level complete display.
                                for (int pcount = 0; pcount < currentPlayers.Count; pcount++)
                                {
                                    // Players are drawn before enemies, so an enemy overlapping a
                                    // player is painted over it.
                                    currentPlayers[pcount].Draw(spriteBatch, gameTime);
                                }
                            }

                            //Draws Enemies
                            for (int ecount = 0; ecount < currentLevel.Enemies.Count; ecount++)
                            {
                                // Enemies are the last actors drawn before the lava pass.
                                currentLevel.Enemies[ecount].Draw(spriteBatch, gameTime);
                            }

                            // Second block pass: only lava, drawn after every actor, so lava
                            // covers any player, item or enemy that overlaps it.
                            for (int bcount = 0; bcount < levelBlocks.Count; bcount++)
                            {
                                if (levelBlocks[bcount].BlockType == Block.BlockTypeEnum.Lava)
                                {
                                    levelBlocks[bcount].Draw(spriteBatch, elapsed);
                                }
                            }

                            //Draws Score and Lives remaining

                            foreach (Player player in currentPlayers)
                            {
                                // A player gets a HUD entry only when the matching controller
                                // field is non-null and its CurrentPlayerNumber is that slot.
                                // Because of the else-if chain, each player fills at most one
                                // slot. HUD anchors are at x 150 for PlayerOne, 275 for
                                // PlayerThree, 875 for PlayerFour and 975 for PlayerTwo, all at y
                                // 97.
                                if (player1Controller != null && player.CurrentPlayerNumber == Player.PlayerNumber.PlayerOne)
                                {
                                    // These fields are rebuilt every frame for player one, while
                                    // players three and four use locals instead. For example, 3
                                    // lives gives "x 3".
                                    PlayerOneHealthString = "x " + player.Lives;
                                    PlayerOneScoreString = player.Score.ToString();
                                    // Outside battle, the slot shows the icon, the lives count
                                    // beside it, and the score one row lower.
                                    if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                    {
                                        spriteBatch.Draw(player1LivesIcon, new Rectangle(150, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        // Each text is drawn twice: black at the anchor, then
                                        // white 2 pixels up and to the left, giving a drop shadow.
                                        // For lives at 175,97, the white copy lands at 173,95.
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerOneHealthString,
                                          new Vector2(175f, 97f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerOneHealthString,
                                          new Vector2(175f - 2f, 97f - 2f), Color.White);
                                        // The score row sits 20 pixels under the lives text, at y
                                        // 117, aligned with the icon's left edge at 150.
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerOneScoreString,
                                          new Vector2(150f, 117f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerOneScoreString,
                                          new Vector2(150f - 2f, 117f - 2f), Color.White);
                                    }
                                    else
                                    {
                                        // In battle, the score row is dropped and a single value
                                        // sits beside the icon, chosen by BattleTypeIndex.
                                        spriteBatch.Draw(player1LivesIcon, new Rectangle(150, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        // Index 0 shows kills, 1 shows lives and 2 shows score;
                                        // any other index shows the icon alone.
                                        if (thisGameObject.CurrentBattle.BattleTypeIndex == 0)
                                        {
                                            // The kills text is built afresh with a "Kills "
                                            // prefix, for example "Kills 4".
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(175f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(175f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 1)
                                        {
                                            // Lives mode reuses the "x N" string built above.
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerOneHealthString,
                                              new Vector2(175f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerOneHealthString,
                                              new Vector2(175f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 2)
                                        {
                                            // Score mode reuses the score string, but on the upper
                                            // row at y 97 beside the icon.
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerOneScoreString,
                                              new Vector2(175f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerOneScoreString,
                                              new Vector2(175f - 2f, 97f - 2f), Color.White);
                                        }
                                    }
                                }
                                else if (player2Controller != null && player.CurrentPlayerNumber == Player.PlayerNumber.PlayerTwo)
                                {
                                    // Same as player one's slot, shifted right: the icon is at 975
                                    // and the text at 1000.
                                    PlayerTwoHealthString = "x " + player.Lives;
                                    PlayerTwoScoreString = player.Score.ToString();
                                    if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                    {
                                        spriteBatch.Draw(player2LivesIcon, new Rectangle(975, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerTwoHealthString,
                                          new Vector2(1000f, 97f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerTwoHealthString,
                                          new Vector2(1000f - 2f, 97f - 2f), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerTwoScoreString,
                                          new Vector2(975f, 117f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerTwoScoreString,
                                          new Vector2(975f - 2f, 117f - 2f), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(player2LivesIcon, new Rectangle(975, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        // Same BattleTypeIndex choice as player one: 0 for kills,
                                        // 1 for lives, 2 for score.
                                        if (thisGameObject.CurrentBattle.BattleTypeIndex == 0)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(1000f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(1000f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 1)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerTwoHealthString,
                                              new Vector2(1000f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerTwoHealthString,
                                              new Vector2(1000f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 2)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerTwoScoreString,
                                              new Vector2(1000f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerTwoScoreString,
                                              new Vector2(1000f - 2f, 97f - 2f), Color.White);
                                        }
                                    }
                                }
                                else if (player3Controller != null && player.CurrentPlayerNumber == Player.PlayerNumber.PlayerThree)
                                {
                                    // Player three's strings are locals built each frame, not
                                    // stored fields.
                                    string PlayerThreeHealthString = "x " + player.Lives;
                                    string PlayerThreeScoreString = player.Score.ToString();
                                    // Outside battle, both the lives and the score text for this
                                    // slot start at x 300, with the icon at 275.
                                    if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                    {
                                        spriteBatch.Draw(player3LivesIcon, new Rectangle(275, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerThreeHealthString,
                                          new Vector2(300f, 97f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerThreeHealthString,
                                          new Vector2(300f - 2f, 97f - 2f), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerThreeScoreString,
                                          new Vector2(300f, 117f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerThreeScoreString,
                                          new Vector2(300f - 2f, 117f - 2f), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(player3LivesIcon, new Rectangle(275, 97,
                                          player3LivesIcon.Width, player3LivesIcon.Height), Color.White);
                                        // Same 0, 1, 2 choice of battle value.
                                        if (thisGameObject.CurrentBattle.BattleTypeIndex == 0)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(300f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(300f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 1)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerThreeHealthString,
                                              new Vector2(300f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerThreeHealthString,
                                              new Vector2(300f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 2)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerThreeScoreString,
                                              new Vector2(300f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerThreeScoreString,
                                              new Vector2(300 - 2f, 97f - 2f), Color.White);
                                        }
                                    }
                                }
                                else if (player4Controller != null && player.CurrentPlayerNumber == Player.PlayerNumber.PlayerFour)
                                {
                                    // Player four's strings are also locals.
                                    string PlayerFourHealthString = "x " + player.Lives;
                                    string PlayerFourScoreString = player.Score.ToString();
                                    if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                    {
                                        // The icon is at 875, and the lives and score text at 900.
                                        spriteBatch.Draw(player4LivesIcon, new Rectangle(875, 97,
                                          player1LivesIcon.Width, player1LivesIcon.Height), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerFourHealthString,
                                          new Vector2(900f, 97f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerFourHealthString,
                                          new Vector2(900f - 2f, 97f - 2f), Color.White);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerFourScoreString,
                                          new Vector2(900f, 117f), Color.Black);
                                        spriteBatch.DrawString(scoreSpriteFont, PlayerFourScoreString,
                                          new Vector2(900f - 2f, 117f - 2f), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(player4LivesIcon, new Rectangle(875, 97,
                                          player4LivesIcon.Width, player4LivesIcon.Height), Color.White);
                                        // Same battle value choice for player four.
                                        if (thisGameObject.CurrentBattle.BattleTypeIndex == 0)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(900f, 97f), Color.Black);
                                            // 900 - 2 is integer arithmetic converted to float,
                                            // landing at the same 898 as the other shadow offsets
                                            // in this slot.
                                            spriteBatch.DrawString(scoreSpriteFont, "Kills " + player.Kills.ToString(),
                                              new Vector2(900 - 2, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 1)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerFourHealthString,
                                              new Vector2(900f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerFourHealthString,
                                              new Vector2(900f - 2f, 97f - 2f), Color.White);
                                        }
                                        else if (thisGameObject.CurrentBattle.BattleTypeIndex == 2)
                                        {
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerFourScoreString,
                                              new Vector2(900f, 97f), Color.Black);
                                            spriteBatch.DrawString(scoreSpriteFont, PlayerFourScoreString,
                                              new Vector2(900f - 2f, 97f - 2f), Color.White);
                                        }
                                    }
                                }
                            }

                            //Draw Level Name
                            if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                            {
                                // Outside battle, the level number is shown at y 90 unless the
                                // level asks to hide it.
                                if (!currentLevel.HideLevelNumber)
                                {
                                    // GameObject.DrawCentered is given the preferred back buffer
                                    // width, so the number is centred on that width rather than on
                                    // the window bounds.
                                    GameObject.DrawCentered(currentLevel.LevelNumber.ToString(),
                                      graphics.PreferredBackBufferWidth, 90, Color.White, levelSpriteFont,
                                      spriteBatch, true);
                                }
                            }
                            else
                            {
                                // In battle, the header depends on the battle type's display
                                // string, compared by value. The name in BattleTypes must match
                                // these literals exactly, and any other name falls through to the
                                // score target branch.
                                if (thisGameObject.CurrentBattle.BattleTypes[thisGameObject.CurrentBattle.BattleTypeIndex] == "Deathmatch")
                                {
                                    // For Deathmatch, the selected life amount is read as the
                                    // number of kills needed.
                                    int KillAmount = thisGameObject.CurrentBattle.LifeAmounts[thisGameObject.CurrentBattle.LifeAmountIndex];
                                    GameObject.DrawCentered("Kills Needed: " + KillAmount.ToString(),
                                      graphics.PreferredBackBufferWidth, 90, Color.White, levelSpriteFont,
                                      spriteBatch, true);
                                }
                                else if (thisGameObject.CurrentBattle.BattleTypes[thisGameObject.CurrentBattle.BattleTypeIndex] == "Last Man Standing")
                                {
                                    // Last Man Standing shows only its name, with no target
                                    // number.
                                    GameObject.DrawCentered("Last Man Standing",
                                      graphics.PreferredBackBufferWidth, 90, Color.White, levelSpriteFont,
                                      spriteBatch, true);
                                }
                                else
                                {
                                    // Any other battle type shows a score target of the selected
                                    // amount times 1000; for example, an amount of 5 shows "Score
                                    // Needed: 5000".
                                    int ScoreAmount = thisGameObject.CurrentBattle.LifeAmounts[thisGameObject.CurrentBattle.LifeAmountIndex] * 1000;
                                    GameObject.DrawCentered("Score Needed: " + ScoreAmount.ToString(),
                                    graphics.PreferredBackBufferWidth, 90, Color.White, levelSpriteFont,
                                    spriteBatch, true);
                                }
                            }

                            //Draw Entering Level Stuff
                            if (currentLevel.LevelStatus == Level.LevelStatusEnum.Starting)
                            {
                                // While the level is starting, the level name banner is shown.
                                // Below 1, its alpha follows StartingTimer; from 1 upward,
                                // everything is drawn at fixed opacity.
                                if (currentLevel.StartingTimer < 1)
                                {
                                    // The text and shadow colours take StartingTimer as their
                                    // alpha, so the name fades with the timer.
                                    Color textColor = new Color(255, 255, 255, currentLevel.StartingTimer);
                                    Color shadowColor = new Color(0, 0, 0, currentLevel.StartingTimer);
                                    Color backgroundTint;
                                    // The panel's tint alpha follows the timer only up to 0.6 and
                                    // then stays there, so it never becomes more opaque than in
                                    // the fixed branch below. For example, a timer of 0.3 gives
                                    // 0.3, and a timer of 0.8 gives 0.6.
                                    if (currentLevel.StartingTimer < .6f)
                                    {
                                        backgroundTint = new Color(1, 1, 1, currentLevel.StartingTimer);
                                    }
                                    else
                                    {
                                        backgroundTint = new Color(1, 1, 1, .6f);
                                    }
                                    // Centres the name by taking half the back buffer width minus
                                    // half the measured width. With a 1280-wide buffer and a
                                    // 300-pixel name, stringPos is 640 minus 150, which is 490.
                                    Vector2 stringSize = readySpriteFont.MeasureString(currentLevel.LevelName);
                                    int stringPos = (graphics.PreferredBackBufferWidth / 2) - ((int)stringSize.X / 2);
                                    // The panel sits at a fixed 340,230 at the texture's size,
                                    // under the name text.
                                    spriteBatch.Draw(levelStartingBackground, new Rectangle(340, 230,
                                       levelStartingBackground.Width, levelStartingBackground.Height), backgroundTint);
                                    // The shadow is drawn at stringPos,250, then the name 2 pixels
                                    // up and to the left at 248, the same drop shadow used in the
                                    // HUD.
                                    spriteBatch.DrawString(readySpriteFont, currentLevel.LevelName,
                                       new Vector2(stringPos, 250f), shadowColor);
                                    spriteBatch.DrawString(readySpriteFont, currentLevel.LevelName,
                                       new Vector2(stringPos - 2, 248f), textColor);
                                }
                                else
                                {
                                    // At a timer of 1 or above, the banner uses full white text, a
                                    // black shadow and the panel capped at 0.6 alpha, the same
                                    // values the fading branch reaches.
                                    Color textColor = Color.White;
                                    Color shadowColor = Color.Black;
                                    Color backgroundTint = new Color(1, 1, 1, .6f);
                                    Vector2 stringSize = readySpriteFont.MeasureString(currentLevel.LevelName);
                                    int stringPos = (graphics.PreferredBackBufferWidth / 2) - ((int)stringSize.X / 2);
                                    spriteBatch.Draw(levelStartingBackground, new Rectangle(340, 230,
                                       levelStartingBackground.Width, levelStartingBackground.Height), backgroundTint);
                                    spriteBatch.DrawString(readySpriteFont, currentLevel.LevelName,
                                       new Vector2(stringPos, 250f), shadowColor);
                                    spriteBatch.DrawString(readySpriteFont, currentLevel.LevelName,
                                       new Vector2(stringPos - 2, 248f), textColor);
                                }

                                // The six blinds share one texture and one transparency. Draw
                                // reads their positions and transparency from fields and moves
                                // nothing. They are drawn after the banner, so they cover it where
                                // they overlap.
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind1Position.X, 
                                    (int)transitionBlind1Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1,1,1,transitionBlindTransparency));
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind2Position.X,
                                    (int)transitionBlind2Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1, 1, 1, transitionBlindTransparency));
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind3Position.X,
                                    (int)transitionBlind3Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1, 1, 1, transitionBlindTransparency));
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind4Position.X,
                                    (int)transitionBlind4Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1, 1, 1, transitionBlindTransparency));
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind5Position.X,
                                    (int)transitionBlind5Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1, 1, 1, transitionBlindTransparency));
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind6Position.X,
                                    (int)transitionBlind6Position.Y, transitionBlindTexture.Width, transitionBlindTexture.Height),
                                    new Color(1, 1, 1, transitionBlindTransparency));
                            }

                            //Draw Level Complete stuff
                            if (currentLevel.LevelStatus == Level.LevelStatusEnum.Ending)
                            {
                                // Starting y for the award rows; it is reset to 365 again for each
                                // living player below.
                                float textPosition = 365f;
                                Texture2D currentMedal;
                                // The cleared panel is tinted with an int alpha of 150, about 59
                                // percent opacity, over the scene already drawn.
                                spriteBatch.Draw(levelClearedBackground, new Rectangle(340, 200,
                                levelClearedBackground.Width, levelClearedBackground.Height), new Color(255, 255, 255, 150));
                                
                                // The heading is centred at y 225 on the panel.
                                GameObject.DrawCentered("Level Complete!", graphics.PreferredBackBufferWidth, 225, Color.White, completeSpriteFont,
                                                spriteBatch, true);
                                // Each player not in Dead status gets a column of awards, and dead
                                // players are left out.
                                for (int playerIndex = 0; playerIndex < currentPlayers.Count; playerIndex++)
                                {
                                    if (currentPlayers[playerIndex].CurrentStatus != Player.Status.Dead)
                                    {
                                        float xPos = 365f;
                                        textPosition = 365f;
                                        // PlayerOne's medals use MedalBlue, and every other player
                                        // number uses MedalRed.
                                        if (currentPlayers[playerIndex].CurrentPlayerNumber == Player.PlayerNumber.PlayerOne)
                                        {
                                            currentMedal = MedalBlue;
                                        }
                                        else
                                        {
                                            currentMedal = MedalRed;
                                        }

                                        // PlayerOne's column is at x 384 and every other player's
                                        // column is at x 640, so players two to four all place
                                        // their awards there. The heading goes 35 pixels above the
                                        // first row, at y 330.
                                        if (currentPlayers[playerIndex].CurrentPlayerNumber == Player.PlayerNumber.PlayerOne)
                                        {
                                            xPos = 384f;
                                            spriteBatch.DrawString(awardSpriteFont, "Guy's Awards", new Vector2(xPos, textPosition - 35), Color.White);
                                        }
                                        else
                                        {
                                            xPos = 640f;
                                            spriteBatch.DrawString(awardSpriteFont, "Bob's Awards", new Vector2(xPos, textPosition - 35), Color.White);
                                        }

                                        // Each earned bonus adds a medal and a label row, and
                                        // moves the next row down 35 pixels. For example, with
                                        // only Accuracy and Rampage, the rows sit at 365 and 400
                                        // and the points line at 435.
                                        if (currentPlayers[playerIndex].Bonuses.Accuracy)
                                        {
                                            // The medal rectangle takes its size from MedalRed
                                            // whichever medal is drawn, and the label starts 25
                                            // pixels to the right of the medal.
                                            spriteBatch.Draw(currentMedal, new Rectangle((int)xPos, (int)textPosition, 
                                                MedalRed.Width, MedalRed.Height), Color.White);
                                            spriteBatch.DrawString(awardSpriteFont, "Accuracy", new Vector2(xPos + 25, textPosition), Color.White);
                                            textPosition += 35;
                                        }
                                        if (currentPlayers[playerIndex].Bonuses.Speed)
                                        {
                                            spriteBatch.Draw(currentMedal, new Rectangle((int)xPos, (int)textPosition,
                                                MedalRed.Width, MedalRed.Height), Color.White);
                                            spriteBatch.DrawString(awardSpriteFont, "Blazing", new Vector2(xPos + 25, textPosition), Color.White);
                                            textPosition += 35;
                                        }
                                        if (currentPlayers[playerIndex].Bonuses.ItemCollector)
                                        {
                                            spriteBatch.Draw(currentMedal, new Rectangle((int)xPos, (int)textPosition,
                                                MedalRed.Width, MedalRed.Height), Color.White);
                                            spriteBatch.DrawString(awardSpriteFont, "Collector", new Vector2(xPos + 25, textPosition), Color.White);
                                            textPosition += 35;
                                        }
                                        if (currentPlayers[playerIndex].Bonuses.Rampage)
                                        {
                                            spriteBatch.Draw(currentMedal, new Rectangle((int)xPos, (int)textPosition,
                                                MedalRed.Width, MedalRed.Height), Color.White);
                                            spriteBatch.DrawString(awardSpriteFont, "Rampage", new Vector2(xPos + 25, textPosition), Color.White);
                                            textPosition += 35;
                                        }
                                        if (currentPlayers[playerIndex].Bonuses.NoLivesLost)
                                        {
                                            spriteBatch.Draw(currentMedal, new Rectangle((int)xPos, (int)textPosition,
                                                MedalRed.Width, MedalRed.Height), Color.White);
                                            spriteBatch.DrawString(awardSpriteFont, "Untouched", new Vector2(xPos + 25, textPosition), Color.White);
                                            textPosition += 35;
                                        }
                                        // The points total is drawn with a plus sign only when
                                        // GetPoints is positive. GetPoints is called twice, once
                                        // for the test and once for the text.
                                        if (currentPlayers[playerIndex].Bonuses.GetPoints() > 0)
                                        {
                                            spriteBatch.DrawString(awardSpriteFont, "+" + currentPlayers[playerIndex].Bonuses.GetPoints(),
                                                new Vector2(xPos + 25, textPosition), Color.White);
                                        }
                                    }
                                }

                                // On the ending screen, the blinds use a plain white tint, so they
                                // are fully opaque. They are drawn after the awards, so they cover
                                // them where they overlap.
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind1Position.X, (int)transitionBlind1Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind2Position.X, (int)transitionBlind2Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind3Position.X, (int)transitionBlind3Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind4Position.X, (int)transitionBlind4Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind5Position.X, (int)transitionBlind5Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);
                                spriteBatch.Draw(transitionBlindTexture, new Rectangle((int)transitionBlind6Position.X, (int)transitionBlind6Position.Y,
                                       transitionBlindTexture.Width, transitionBlindTexture.Height), Color.White);

                            }

                            //Draws the exit door if Level Complete
                            if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                            {
                                // Outside battle, the exit door is shown only once allDead is
                                // true.
                                if (allDead)
                                {
                                    foreach (Door door in currentLevel.doors)
                                    {
                                        if (door.CurrentType == Door.doorType.Exit)
                                        {
                                            // The image is offset 28 pixels left and 35 pixels up
                                            // from the door's position. In Deferred mode, the
                                            // layer depth argument has no effect on ordering.
                                            spriteBatch.Draw(enterDoor, new Vector2(door.CurrentPosition.X - 28, door.CurrentPosition.Y - 35), new Rectangle(0, 0,
                                              enterDoor.Width, enterDoor.Height), Color.White, 0f, Vector2.Zero,
                                              1f, SpriteEffects.None, 0.0f);
                                            // Stops after the first Exit door, so a level with
                                            // several exit doors shows only one.
                                            break;
                                        }
                                    }
                                }
                            }
                            //Draws paused screen
                            if (thisGameObject.GameState == GameStates.Paused || thisGameObject.GameState == GameStates.BattlePaused)
                                DrawPaused();

                            //Draws Hurry Up
                            if (thisGameObject.GameState == GameStates.Normal && !allDead && currentLevel.LevelStatus == Level.LevelStatusEnum.Normal)
                                currentLevel.DrawHurry(spriteBatch, soundBank);

                            //Borders
                            spriteBatch.Draw(BlackTexture, new Rectangle(0, 0, base.Window.ClientBounds.Width, 80), Color.White);
                            // The four black bands frame the play area. The top band covers 0 to
                            // 80 and the bottom band 640 to 720 across the window width; the left
                            // band covers 0 to 128 and the right band 1151 to 1279, between y 79
                            // and 641. They are drawn last in the scene, after the pause overlay
                            // and the Hurry display, so they mask anything that strays outside the
                            // frame.
                            spriteBatch.Draw(BlackTexture, new Rectangle(0, 640, base.Window.ClientBounds.Width, 80), Color.White);
                            spriteBatch.Draw(BlackTexture, new Rectangle(0, 79, 128, 562), Color.White);
                            spriteBatch.Draw(BlackTexture, new Rectangle(1151, 79, 128, 562), Color.White);
                        }
                        else
                        {
                            // With the pause exit confirmation showing, only it is drawn, with no
                            // scene, HUD or borders.
                            thisGameObject.DrawPauseExit(spriteBatch);

                        }



                        // A single break serves all four play states; the braces only scope the
                        // locals declared inside.
                        break;
                    }

                #endregion
                #region Game Over
                case GameStates.GameOver:
                    DrawGameOver();
                    break;
                #endregion  
                #region Join
                case GameStates.Join:
                case GameStates.JoinBattle:
                    // The join screens for normal and battle play share one helper, which takes
                    // elapsed seconds.
                    DrawJoin(elapsed);
                    break;
                #endregion
                #region Credits
                case GameStates.Credits:
                    // creditScroll goes through Convert.ToInt32, which, for a floating value,
                    // rounds to the nearest integer with ties to even instead of truncating.
                    thisGameObject.GameMenu.DrawCredits(spriteBatch, Convert.ToInt32(creditScroll), thisGameObject.EndingCredits);
                    break;
                #endregion
                #region Help, HelpInGame, BattleHelpInGame
                case GameStates.Help:
                case GameStates.HelpInGame:
                case GameStates.BattleHelpInGame:
                    // All three help states share one screen, and the content manager and game
                    // time are passed along.
                    thisGameObject.GameMenu.DrawHelp(spriteBatch, Content, gameTime);
                    break;
                #endregion
                #region Options and Pause Options
                // The two options calls differ only in the fifth argument: true for Options and
                // BattleOptionsInGame, false for OptionsInGame. The volume levels are cast to int
                // before being passed.
                case GameStates.Options:
                case GameStates.BattleOptionsInGame:
                    thisGameObject.GameMenu.DrawOptions(spriteBatch, (int)gameMusic.CurrentMusicVolumeLevel,
                    (int)gameMusic.CurrentSoundEffectVolumeLevel, thisGameObject.DifficultyLevel, true, 
                    thisGameObject.enableRumble);
                    break;
                case GameStates.OptionsInGame:
                    thisGameObject.GameMenu.DrawOptions(spriteBatch, (int)gameMusic.CurrentMusicVolumeLevel,
                    (int)gameMusic.CurrentSoundEffectVolumeLevel, thisGameObject.DifficultyLevel, false,
                    thisGameObject.enableRumble);
                    break;
                #endregion
                #region Unlock
                case GameStates.UnlockGame:
                    // LiveRequired is passed to the unlock screen together with elapsed seconds.
                    thisGameObject.GameMenu.DrawUnlockGame(spriteBatch, elapsed, LiveRequired);
                    break;
                #endregion
                #region High Scores
                case GameStates.HighScores:
                    DrawHighScores();
                    break;
                #endregion
                #region Lobby
                case GameStates.BattleLobby:
                    // The lobby gets the current battle settings, each picked from its list by its
                    // index. BattleLevels is two-dimensional, and column 1 of row LevelIndex is
                    // passed. Guide.IsTrialMode is passed on to the lobby.
                    thisGameObject.GameMenu.DrawLobby(spriteBatch, thisGameObject.CurrentBattle.LifeAmounts[thisGameObject.CurrentBattle.LifeAmountIndex],
                    thisGameObject.CurrentBattle.BattleLevels[thisGameObject.CurrentBattle.LevelIndex, 1], thisGameObject.CurrentBattle.BattleHasEnemies,
                    thisGameObject.CurrentBattle.BattleTypes[thisGameObject.CurrentBattle.BattleTypeIndex], thisGameObject.CurrentBattle.Player1Wins,
                    thisGameObject.CurrentBattle.Player2Wins, thisGameObject.CurrentBattle.Player3Wins, thisGameObject.CurrentBattle.Player4Wins,
                    thisGameObject.CurrentBattle.LevelIndex, currentPlayers, Guide.IsTrialMode);
                    break;
                #endregion
                #region BattleOver
                case GameStates.BattleOver:
                    // The battle over screen gets the winner and the player list.
                    thisGameObject.GameMenu.DrawBattleOver(spriteBatch, thisGameObject.CurrentBattle.Winner, currentPlayers);
                    break;
                #endregion
            }
            #endregion

            #region Disconnected Storage State
            // Drawn after the state switch and before End, so the storage-removed overlay appears
            // over whatever state is showing.
            if (storageUnplugged)
            {

                // The panel sits at a fixed 190,280, with the red message centred at y 300 on top
                // of it.
                spriteBatch.Draw(disconnectBackground, new Rectangle(190, 280, disconnectBackground.Width, disconnectBackground.Height), Color.White);
                GameObject.DrawCentered(STORAGE_UNPLUGGED_MESSAGE, graphics.PreferredBackBufferWidth, 300,
                  Color.Red, menuSpriteFont, spriteBatch, true);
                // The A and B button icons are at x 350, 50 pixels apart, beside the two choice
                // labels at x 400.
                spriteBatch.Draw(AButtonSmall, new Vector2(350f, 380f), new Rectangle(0, 0,
                        AButtonSmall.Width, AButtonSmall.Height), Color.White, 0f, Vector2.Zero,
                        1f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(BButtonSmall, new Vector2(350f, 430f), new Rectangle(0, 0,
                        AButtonSmall.Width, AButtonSmall.Height), Color.White, 0f, Vector2.Zero,
                        1f, SpriteEffects.None, 0.0f);
                GameObject.DrawFontWithShadow(menuSpriteFont, "Select a New Storage Device *",
                 new Vector2(400f, 375f), Color.White, spriteBatch);
                GameObject.DrawFontWithShadow(menuSpriteFont, "Continue without Saving",
                 new Vector2(400f, 425f), Color.White, spriteBatch);

                // The footnote is split over two centred lines, at y 500 and 530, in the award
                // font.
                GameObject.DrawCentered("* If you only have one remaing storage device (such as a hard drive), ", graphics.PreferredBackBufferWidth,
                  500, Color.PowderBlue, awardSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("that device will automatically be selected if you press A.", graphics.PreferredBackBufferWidth, 530,
                 Color.PowderBlue, awardSpriteFont, spriteBatch, true);


            }
            #endregion

            #region Save Checks
            // Raised once the level's EndingTimer has run out during Normal or Paused play. Draw
            // only sets preSaveComplete and never clears it, and no saving happens in this method.
            if (currentLevel.EndingTimer <= 0 && !preSaveComplete && (thisGameObject.GameState == GameStates.Normal ||
                thisGameObject.GameState == GameStates.Paused))
            {
                preSaveComplete = true;
            }

            // Likewise, this flag is raised once AllPlayersDead is true and is never cleared here.
            if (AllPlayersDead && !preSaveHighScores)
            {
                preSaveHighScores = true;
            }
            #endregion

            // Every case ends with break rather than return, so each path reaches this End. It
            // pairs with the Begin above and submits all queued sprites in call order.
            spriteBatch.End();

            // Lets the base Game draw its components after this batch has been submitted.
            base.Draw(gameTime);
        }
    }
}
