#region File Description
//-----------------------------------------------------------------------------
// Game1.SavingAndTransitions.cs
//-----------------------------------------------------------------------------
#endregion

using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Saving/Loading
        /// <summary>
        /// Saves Scores to device
        /// </summary>
        private void SaveScore(string playerName, int score)
        {
            // Only do this if we have a score and successfully conncected to the storage
            // device.
            if ((score > 0) && (storageDevice != null))
            {
                // Eleven rows are used: rows 0 to 9 hold the stored top ten and row 10 is a spare
                // slot for the incoming score, so the sort can place it before the top ten are
                // written back.
                string[,] scoreArray;
                string storageString = "";
                int i;

                scoreArray = new string[11, 2];

                // Every row starts as a zero score named Guest. If the file is missing or has
                // fewer than ten lines, the unused rows still compare as zero, so any positive
                // score beats them.
                for (i = 0; i < 11; i++)
                {
                    scoreArray[i, 0] = "0";
                    scoreArray[i, 1] = "Guest";
                }

                // The same NastyHighScores container also holds save0002.sav, which is written by
                // SaveHighLevelsToFile and read by LoadHighLevels.
                using (StorageContainer container = storageDevice.OpenContainer("NastyHighScores"))
                {
                    // Each line of save0001.sav is stored as score,name, and the lines are written
                    // highest score first.
                    string filename = Path.Combine(container.Path, "save0001.sav");
                    string currentline;
                    string[] storageSplitString;
                    char[] storageValueChar = { ',' };
                    if (File.Exists(filename))
                    {
                        // The row counter restarts at zero so file lines fill the array from the
                        // top, one row per line.
                        i = 0;
                        // Load the scores...
                        using (FileStream stream = File.Open(filename, FileMode.Open))
                        {
                            // Setup Reader
                            StreamReader streamReader = new StreamReader(stream);

                            // Read through the text file until we hit the end
                            while (streamReader.Peek() > -1)
                            {
                                currentline = streamReader.ReadLine();
                                // Index 0 of the split is the score and index 1 is the name,
                                // matching the format written at the end of this method.
                                storageSplitString = currentline.Split(storageValueChar);
                                scoreArray[i, 0] = storageSplitString[0];
                                scoreArray[i, 1] = storageSplitString[1];
                                i++;
                            }
                        }
                    }

                    // Okay, now are we higher than the lowest score?
                    if (score > Convert.ToInt32(scoreArray[9, 0]))
                    {
                        newHighScore = true;

                        // The candidate goes into spare row 10. After the descending sort it has
                        // moved to its rank, and whatever ends up in row 10 is left out of the
                        // write.
                        scoreArray[10, 0] = score.ToString();
                        scoreArray[10, 1] = playerName;
                        scoreArray = Sort2DArray(scoreArray);
                        for (i = 0; i < 10; i++)
                        {
                            // Only rows 0 to 9 are written, so the file always gets exactly ten
                            // lines in score,name form.
                            storageString = storageString + scoreArray[i, 0] + "," + scoreArray[i, 1] + Environment.NewLine;
                        }
                        // FileMode.Create truncates any existing file, so the ten lines replace
                        // the old table rather than being appended.
                        using (FileStream stream = File.Open(filename, FileMode.Create))
                        {
                            using (StreamWriter streamWriter = new StreamWriter(stream))
                            {
                                streamWriter.Write(storageString);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves high levels to file
        /// </summary>
        private void SaveHighLevelsToFile()
        {
            // Nothing is written in trial mode, so a trial session cannot change the stored
            // levels.
            if ((storageDevice != null) && (!Guide.IsTrialMode))
            {
                using (StorageContainer container = storageDevice.OpenContainer("NastyHighScores"))
                {
                    string filename = Path.Combine(container.Path, "save0002.sav");
                    string highLevelsText = string.Empty;
                    // The order easy, medium, hard is the order LoadHighLevels reads back line by
                    // line. Changing one without the other would swap difficulties.
                    highLevelsText = highLevelsText + thisGameObject.HighLevelEasy + Environment.NewLine;
                    highLevelsText = highLevelsText + thisGameObject.HighLevelMedium + Environment.NewLine;
                    highLevelsText = highLevelsText + thisGameObject.HighLevelHard + Environment.NewLine;
                    using (FileStream stream = File.Open(filename, FileMode.Create))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(stream))
                        {
                            streamWriter.Write(highLevelsText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load the high level numbers from file
        /// </summary>
        private void LoadHighLevels()
        {
            if (storageDevice != null)
            {
                // The defaults of 1 stay in place when there is no file. They are set only when a
                // storage device exists; otherwise the current values are kept.
                thisGameObject.HighLevelEasy = 1;
                thisGameObject.HighLevelMedium = 1;
                thisGameObject.HighLevelHard = 1;
                using (StorageContainer container = storageDevice.OpenContainer("NastyHighScores"))
                {
                    string filename = Path.Combine(container.Path, "save0002.sav");
                    string currentEasy, currentMedium, currentHard;
                    if (File.Exists(filename))
                    {
                        // Load the scores...
                        using (FileStream stream = File.Open(filename, FileMode.Open))
                        {
                            // Setup Reader
                            StreamReader streamReader = new StreamReader(stream);

                            // Read through the text file until we hit the end
                            while (streamReader.Peek() > -1)
                            {
                                // Each pass reads three lines. For a file of exactly three lines
                                // the loop runs once. If there are fewer lines, ReadLine returns
                                // null for the missing ones and Convert.ToInt32 turns null into 0.
                                currentEasy = streamReader.ReadLine();
                                currentMedium = streamReader.ReadLine();
                                currentHard = streamReader.ReadLine();
                                thisGameObject.HighLevelEasy = Convert.ToInt32(currentEasy);
                                thisGameObject.HighLevelMedium = Convert.ToInt32(currentMedium);
                                thisGameObject.HighLevelHard = Convert.ToInt32(currentHard);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the score table by score, highest first
        /// </summary>
        private string[,] Sort2DArray(string[,] myArray)
        {
            string[,] temp;

            // Each i is compared with every j, and the pair is swapped when row i holds the larger
            // score, which leaves the table in descending order. Example with scores 1,3,2: at
            // i=1, j=0 swaps to 3,1,2; at i=2, j=1 swaps to 3,2,1. Scores are parsed on every
            // comparison, so each row must hold an integer string.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    if (Convert.ToInt32(myArray[i, 0]) > Convert.ToInt32(myArray[j, 0]))
                    {
                        // A one-row temp array carries both the score and the name, so each name
                        // moves with its score.
                        temp = new string[1, 2];
                        temp[0, 0] = myArray[i, 0];
                        temp[0, 1] = myArray[i, 1];
                        myArray[i, 0] = myArray[j, 0];
                        myArray[i, 1] = myArray[j, 1];
                        myArray[j, 0] = temp[0, 0];
                        myArray[j, 1] = temp[0, 1];
                    }
                }
            }

            // The array is sorted in place, and the same reference is returned.
            return myArray;
        }
        #endregion
        #region DoomStuff

        /// <summary>
        /// Dismiss our local doom bolt on death
        /// </summary>
        /// <param name="thisPlayerIndex">The player the doom bolt is targeting</param>
        private void dismissDoom(PlayerIndex thisPlayerIndex)
        {
            // Only the first active doom bolt aimed at this player is warped out, because the loop
            // breaks after it. Bolts aimed at other players, or bolts not in the Active state, are
            // untouched.
            foreach (Enemy thatEnemy in currentLevel.Enemies)
            {
                if (thatEnemy.EnemyType == Enemy.enemyType.DoomBolt && thatEnemy.CurrentState == Enemy.enemyState.Active && thatEnemy.CurrentTarget == thisPlayerIndex)
                {
                    // The cue plays only when a matching bolt is found, so calling this with no
                    // bolt present makes no sound.
                    soundBank.PlayCue("DoomWarp");
                    thatEnemy.CurrentState = Enemy.enemyState.WarpOut;
                    break;
                }
            }
        }
        #endregion
        #region Pausing/Loading shits
        /// <summary>
        /// Check to see if a controller of a living player is disconnected
        /// </summary>
        private bool ControllerDisconnected()
        {
            foreach (Player thisPlayer in currentPlayers)
            {
                // Dead players are skipped, so unplugging a dead player's pad does not count as a
                // disconnect.
                if (thisPlayer.CurrentStatus != Player.Status.Dead)
                {
                    // The check uses the cached playerNGamePadState fields rather than polling the
                    // pads, so the answer reflects the last time those states were read.
                    switch (thisPlayer.playerIndex)
                    {
                        case PlayerIndex.One: if (!player1GamePadState.IsConnected)
                            {
                                return true;
                            }
                            break;
                        case PlayerIndex.Two: if (!player2GamePadState.IsConnected)
                            {
                                return true;
                            }
                            break;
                        case PlayerIndex.Three: if (!player3GamePadState.IsConnected)
                            {
                                return true;
                            }
                            break;
                        case PlayerIndex.Four: if (!player4GamePadState.IsConnected)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Basically a screenshot
        /// </summary>
        private Texture2D SaveScreenToTexture()
        {
            Texture2D thisTexture;
            // Precondition: a RenderTarget2D must be bound at slot 0 when this is called. The
            // as-cast yields null for any other target type.
            RenderTarget2D screenImage = graphics.GraphicsDevice.GetRenderTargets()[0].RenderTarget as RenderTarget2D;
            // The buffer needs one Color per pixel. For example, 1280 by 720 needs 921600 entries.
            Color[] screenData = new Color[screenImage.Width * screenImage.Height];
            screenImage.GetData(screenData);
            // The pixels are copied into a new texture, so the snapshot stays unchanged when the
            // render target is drawn to again. The caller receives the new texture.
            thisTexture = new Texture2D(graphics.GraphicsDevice, screenImage.Width, screenImage.Height);
            thisTexture.SetData(screenData);
            return thisTexture;
        }
        #endregion
        #region Transitions

        /// <summary>
        /// Load Game Transitions
        /// </summary>
        private void InitialTransitionBlinds()
        {
            // Hi, 127, that's a nice X
            transitionBlind1Position = new Vector2(127, 79);
            // The six blinds are spaced 171 pixels apart in X, from 127 to 982. All start at Y 79,
            // which is already at or above the stop line of 80 in MoveTransitionBlinds, so they
            // stay still there.
            transitionBlind2Position = new Vector2(298, 79);
            transitionBlind3Position = new Vector2(469, 79);
            transitionBlind4Position = new Vector2(640, 79);
            transitionBlind5Position = new Vector2(811, 79);
            transitionBlind6Position = new Vector2(982, 79);
            // Transparency is restored to fully opaque here and in ResetTransitionBlinds.
            transitionBlindTransparency = 1f;
        }

        /// <summary>
        /// Reset Game's Transitions
        /// </summary>
        private void ResetTransitionBlinds()
        {
            // Hi, 127, that's a nice X
            transitionBlind1Position = new Vector2(127, 639);
            // Each blind starts 100 pixels lower than the one before. At 750 pixels per second
            // that is about 0.13 seconds of stagger, so the blinds arrive left to right.
            transitionBlind2Position = new Vector2(298, 739);
            transitionBlind3Position = new Vector2(469, 839);
            transitionBlind4Position = new Vector2(640, 939);
            transitionBlind5Position = new Vector2(811, 1039);
            transitionBlind6Position = new Vector2(982, 1139);
            transitionBlindTransparency = 1f;
        }

        /// <summary>
        /// Move the transition blinds
        /// </summary>
        /// <param name="elapsed">Seconds elapsed since the last update</param>
        private void MoveTransitionBlinds(float elapsed)
        {
            // The speed is in pixels per second, scaled by the elapsed seconds. At 1/60 s per
            // frame each blind moves 12.5 pixels. Blind 1 needs about (639 - 80) / 750 = 0.75 s to
            // arrive and blind 6 about 1.41 s.
            float transitionSpeed = 750f;
            // A blind moves only while it is below Y 80, so the last step can carry it a few
            // pixels past 80 before it stops.
            if (transitionBlind1Position.Y > 80f)
            {
                transitionBlind1Position.Y -= (elapsed * transitionSpeed);
            }
            if (transitionBlind2Position.Y > 80f)
            {
                transitionBlind2Position.Y -= (elapsed * transitionSpeed);
            }
            if (transitionBlind3Position.Y > 80f)
            {
                transitionBlind3Position.Y -= (elapsed * transitionSpeed);
            }
            if (transitionBlind4Position.Y > 80f)
            {
                transitionBlind4Position.Y -= (elapsed * transitionSpeed);
            }
            if (transitionBlind5Position.Y > 80f)
            {
                transitionBlind5Position.Y -= (elapsed * transitionSpeed);
            }
            if (transitionBlind6Position.Y > 80f)
            {
                transitionBlind6Position.Y -= (elapsed * transitionSpeed);
            }
        }

        #endregion
        #region ResetStuff

        /// <summary>
        /// Reset connected players
        /// </summary>
        private void ResetNormalGame()
        {

            // Clearing all four controller assignments means players must be assigned again before
            // the next game.
            player1Controller = null;
            player2Controller = null;
            player3Controller = null;
            player4Controller = null;
        }
        #endregion
    }
}
