#region File Description
//-----------------------------------------------------------------------------
// Battle.cs
// Battle object that affects the gameplay.
//-----------------------------------------------------------------------------
#endregion
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Nasty
{
    /// <summary>
    /// Holds the battle setup choices as indexes into fixed tables (life amounts, levels, battle
    /// types) along with the round wins for up to four players.
    /// </summary>
    public class Battle
    {
        #region Fields
        //Values to store the amount of rounds won
        int player1Wins; 
        int player2Wins;
        int player3Wins;
        int player4Wins;
        //Values initiates with 0, but stores the winner when matches end.
        int winner; 

        //Stored values/options that can be changed in setup
        //Life amounts that can be chosen, filled in by the constructor.
        int[] lifeAmounts = new int[5];
        //Two dimensional array stores the file names and display names of battle levels.
        string[,] battleLevels = new string[10, 2];
        //Holds the display name for the battle types.
        string[] battleTypes = new string[3];
        //Index to know where the variables are currently pointing.
        int lifeAmountIndex, levelIndex, battleTypeIndex;
        //Stores whether the battle has enemies
        bool battleHasEnemies;
        #endregion

        #region Properties
        /// <summary>
        /// The wins setters accept any value, including negatives. Only ResetBattle puts them back
        /// to zero.
        /// </summary>
        public int Player1Wins
        {
            get { return player1Wins; }
            set { player1Wins = value; }
        }

        public int Player2Wins
        {
            get { return player2Wins; }
            set { player2Wins = value; }
        }

        public int Player3Wins
        {
            get { return player3Wins; }
            set { player3Wins = value; }
        }

        public int Player4Wins
        {
            get { return player4Wins; }
            set { player4Wins = value; }
        }

        /// <summary>
        /// Zero means no winner yet. ResetBattle puts it back to zero, and the value is kept only
        /// as an int.
        /// </summary>
        public int Winner
        {
            get { return winner; }
            set { winner = value; }
        }

        /// <summary>
        /// This returns the array itself, so writing to an element through this property changes
        /// the life amounts stored in this Battle.
        /// </summary>
        public int[] LifeAmounts
        {
            get { return lifeAmounts; }
        }

        /// <summary>
        /// Each row is one level. Column 0 is the level's file name and column 1 is its display
        /// name, so both are read with the same LevelIndex.
        /// </summary>
        public string[,] BattleLevels
        {
            get { return battleLevels; }
        }

        public string[] BattleTypes
        {
            get { return battleTypes; }
        }

        /// <summary>
        /// The setter does not check the value. Callers must keep it from 0 to 4, or indexing
        /// LifeAmounts throws IndexOutOfRangeException.
        /// </summary>
        public int LifeAmountIndex
        {
            get { return lifeAmountIndex; }
            set { lifeAmountIndex = value; }
        }

        /// <summary>
        /// Callers must keep this from 0 to 9 so it picks a row of BattleLevels. The setter does
        /// not check it.
        /// </summary>
        public int LevelIndex
        {
            get { return levelIndex; }
            set { levelIndex = value; }
        }

        /// <summary>
        /// Callers must keep this from 0 to 2 so it matches an entry in BattleTypes.
        /// </summary>
        public int BattleTypeIndex
        {
            get { return battleTypeIndex; }
            set { battleTypeIndex = value; }
        }

        public bool BattleHasEnemies
        {
            get { return battleHasEnemies; }
            set { battleHasEnemies = value; }
        }
        #endregion
        #region Methods
        //Constructor for a versus battle
        public Battle()
        {
            //Initialize lifeAmounts
            lifeAmounts[0] = 1;
            lifeAmounts[1] = 5;
            lifeAmounts[2] = 10;
            lifeAmounts[3] = 25;
            lifeAmounts[4] = 50;

            //Set battle levels
            battleLevels[0, 0] = "battle01.txt";
            battleLevels[1, 0] = "battle02.txt";
            battleLevels[2, 0] = "battle03.txt";
            battleLevels[3, 0] = "battle04.txt";
            battleLevels[4, 0] = "battle05.txt";
            battleLevels[5, 0] = "battle06.txt";
            battleLevels[6, 0] = "battle07.txt";
            battleLevels[7, 0] = "battle08.txt";
            battleLevels[8, 0] = "battle09.txt";
            battleLevels[9, 0] = "battle10.txt";

            //Set Battle level display Names
            battleLevels[0, 1] = "Square of War";
            battleLevels[1, 1] = "Block Maze";
            battleLevels[2, 1] = "Oh So Platform";
            battleLevels[3, 1] = "Tunnels";
            battleLevels[4, 1] = "Freefalling";
            battleLevels[5, 1] = "Diagonal Maddness";
            battleLevels[6, 1] = "Space";
            battleLevels[7, 1] = "Messy";
            battleLevels[8, 1] = "The Pit";
            battleLevels[9, 1] = "Battle-X";

            //Set battletypes
            battleTypes[0] = "Deathmatch";
            battleTypes[1] = "Last Man Standing";
            battleTypes[2] = "Score Attack";

            //Initialize indexes. They'll point to 10 lives, the first level and the first battle type as default.
            LifeAmountIndex = 2;
            LevelIndex = 0;
            BattleTypeIndex = 0;

            //Initialize boolean
            BattleHasEnemies = false; 
            // This runs after the tables and indexes are set up, so a new Battle starts with every
            // win count and Winner at zero.
            ResetBattle();
        }

        //Method to reset the score of battle.
        private void ResetBattle()
        {
            Player1Wins = 0;
            Player2Wins = 0;
            Player3Wins = 0;
            Player4Wins = 0;
            Winner = 0;
        }

        #endregion
    }
}
