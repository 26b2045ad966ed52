/*
 * Keeps a per-difficulty record of the highest level reached, applies player shot damage to
 * enemies, and returns the game to level one. SaveHighLevel and SaveHighLevelRequired read the
 * same record for the current difficulty, but only SaveHighLevel changes it and writes it to file.
 * DamageEnemy changes enemy hit points, player score and kill counters. ResetGame reloads the
 * level and sets every player to Dead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Sets the record only when the level is strictly higher than it. For example, with Medium
        /// at 4, level 5 sets it to 5 and writes the file, while level 4 leaves it unchanged and
        /// writes nothing. A difficulty value matching no case changes nothing.
        /// </summary>
        private void SaveHighLevel()
        {
            // The flag holds the file write until the switch has finished, so the method writes at
            // most once and only when a record changed.
            bool SaveHighLevelFlag = false;
            switch (thisGameObject.DifficultyLevel)
            {
                case (int)GameObject.DifficultyLevels.Easy:
                    {
                        if (currentLevel.LevelNumber > thisGameObject.HighLevelEasy)
                        {
                            thisGameObject.HighLevelEasy = currentLevel.LevelNumber;
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;

                case (int)GameObject.DifficultyLevels.Medium:
                    {
                        if (currentLevel.LevelNumber > thisGameObject.HighLevelMedium)
                        {
                            thisGameObject.HighLevelMedium = currentLevel.LevelNumber;
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;

                case (int)GameObject.DifficultyLevels.Hard:
                    {
                        if (currentLevel.LevelNumber > thisGameObject.HighLevelHard)
                        {
                            thisGameObject.HighLevelHard = currentLevel.LevelNumber;
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;
            }

            if (SaveHighLevelFlag)
            {
                //save High Levels to file

                SaveHighLevelsToFile();
            }
        }

        /// <summary>
        /// Makes the same strictly-greater check as SaveHighLevel against the given number, but
        /// changes no record and writes no file.
        /// </summary>
        private bool SaveHighLevelRequired(int currentLevelNumber)
        {
            bool SaveHighLevelFlag = false;
            switch (thisGameObject.DifficultyLevel)
            {
                case (int)GameObject.DifficultyLevels.Easy:
                    {
                        if (currentLevelNumber > thisGameObject.HighLevelEasy)
                        {
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;

                case (int)GameObject.DifficultyLevels.Medium:
                    {
                        if (currentLevelNumber > thisGameObject.HighLevelMedium)
                        {
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;

                case (int)GameObject.DifficultyLevels.Hard:
                    {
                        if (currentLevelNumber > thisGameObject.HighLevelHard)
                        {
                            SaveHighLevelFlag = true;
                        }
                    }
                    break;
            }
            return SaveHighLevelFlag;
        }

        /// <summary>
        /// Subtracts the player's current shot power from the enemy's hit points and always calls
        /// IsShot. The enemy dies once its hit points drop below 1. For example, 3 hit points with
        /// power 2 leaves 1 and plays the hit sound. A second hit leaves -1, kills the enemy, adds
        /// its points and counts the kill.
        /// </summary>
        private void DamageEnemy(int enemyIndex, int playerIndex)
        {
            currentLevel.Enemies[enemyIndex].HitPoints = currentLevel.Enemies[enemyIndex].HitPoints - currentPlayers[playerIndex].CurrentShotPower;
            currentLevel.Enemies[enemyIndex].IsShot();

            if (currentLevel.Enemies[enemyIndex].HitPoints < 1)
            {
                // The second argument is the player's own playerIndex field, not the array
                // position passed to this method.
                currentLevel.Enemies[enemyIndex].Killed(soundBank, currentPlayers[playerIndex].playerIndex);
                currentPlayers[playerIndex].Score = currentPlayers[playerIndex].Score + currentLevel.Enemies[enemyIndex].Points;

                //*************High Kill Counter
                currentPlayers[playerIndex].CurrentKillCounter = currentPlayers[playerIndex].CurrentKillCounter + 1;
                // HighKillCounter keeps the largest value CurrentKillCounter has reached, so it
                // never goes down here.
                if (currentPlayers[playerIndex].CurrentKillCounter > currentPlayers[playerIndex].HighKillCounter)
                {
                    currentPlayers[playerIndex].HighKillCounter = currentPlayers[playerIndex].CurrentKillCounter;
                }
                //*************End of High Kill Counter
            }
            else
            {
                // Only a hit that does not kill plays this cue. The soundBank goes to Killed on a
                // lethal hit.
                soundBank.PlayCue("EnemyHit");
            }
        }

        /// <summary>
        /// This function allows us to reset the game any time the player's die or run completely out of lives.
        /// </summary>
        /// <param name="gameTime"></param>
        private void ResetGame(GameTime gameTime)
        {
            //Reseting Game Menu
            thisGameObject.GameMenu.Reset();

            //Reset Level to level No 1
            currentLevel.LevelNumber = 1;

            //Reset Controller Momory
            player1Controller = null; //Setting Player 1 Controller
            player2Controller = null; //Setting Player 2 Controller
            player3Controller = null; //Setting Player 3 Controller
            player4Controller = null; //Setting Player 4 Controller


            //Reset Characters and initalize them and Shots on the current level
            LoadLevelByLevelNumber(currentLevel.LevelNumber, Content, gameTime);

            //restart level
            currentLevel.LevelCleared = false;

            // This loop runs after the level is reloaded and clears every player and their shots.
            foreach (Player player in currentPlayers)
            {
                player.ResetPlayer();

                // Dead is set after ResetPlayer, so it replaces whatever status ResetPlayer
                // leaves.
                player.CurrentStatus = Player.Status.Dead;

                foreach (PlayerShot shot in player.PlayerShots)
                {
                    // Every shot is marked Destroyed, so no shot from the previous run stays in
                    // play after the reset.
                    shot.CurrentState = PlayerShot.shotState.Destroyed;
                }
            }
        }

        
    }
}
