#region Using Statements
//System civilians.

//Built-in Xna crap for managing games.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace Nasty
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region MenuInput
        /// <summary>
        /// Detects menu navigation presses from the keyboard and up to four gamepads, and runs the
        /// difficulty and starting-level menu screens with them. Each check compares a current
        /// reading with a previous one, so an input counts only on the frame it goes from released
        /// to pressed, and holding it does not repeat. The All checks accept any pad, while the
        /// Specific checks look at one pad plus the keyboard. UpdateDifficulty and
        /// UpdateStartingLevel use these checks to change thisGameObject's difficulty, continues
        /// and GameState, and currentLevel's LevelNumber.
        /// </summary>
        private bool AllUpButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.Up) && !previousKeyboardState.IsKeyDown(Keys.Up))
                return true;
            if (player1GamePadState.DPad.Up == ButtonState.Pressed && previousPlayer1GamePadState.DPad.Up != ButtonState.Pressed)
                return true;
            if (player2GamePadState.DPad.Up == ButtonState.Pressed && previousPlayer2GamePadState.DPad.Up != ButtonState.Pressed)
                return true;
            if (player3GamePadState.DPad.Up == ButtonState.Pressed && previousPlayer3GamePadState.DPad.Up != ButtonState.Pressed)
                return true;
            if (player4GamePadState.DPad.Up == ButtonState.Pressed && previousPlayer4GamePadState.DPad.Up != ButtonState.Pressed)
                return true;

            // Any positive stick Y counts as up here, with no threshold beyond zero, so a slight
            // tilt is enough. It fires once per push because the previous reading must be zero or
            // below; the stick has to return to centre or below before it fires again.
            if (player1GamePadState.ThumbSticks.Left.Y > 0 && previousPlayer1GamePadState.ThumbSticks.Left.Y <= 0)
                return true;
            if (player2GamePadState.ThumbSticks.Left.Y > 0 && previousPlayer2GamePadState.ThumbSticks.Left.Y <= 0)
                return true;
            if (player3GamePadState.ThumbSticks.Left.Y > 0 && previousPlayer3GamePadState.ThumbSticks.Left.Y <= 0)
                return true;
            if (player4GamePadState.ThumbSticks.Left.Y > 0 && previousPlayer4GamePadState.ThumbSticks.Left.Y <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Mirrors AllUpButtonPressed. Down is a newly pressed Down key or D-pad Down on any pad,
        /// or a left stick Y that has just crossed from zero or above to below zero.
        /// </summary>
        private bool AllDownButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.Down) && !previousKeyboardState.IsKeyDown(Keys.Down))
                return true;
            if (player1GamePadState.DPad.Down == ButtonState.Pressed && previousPlayer1GamePadState.DPad.Down != ButtonState.Pressed)
                return true;
            if (player2GamePadState.DPad.Down == ButtonState.Pressed && previousPlayer2GamePadState.DPad.Down != ButtonState.Pressed)
                return true;
            if (player3GamePadState.DPad.Down == ButtonState.Pressed && previousPlayer3GamePadState.DPad.Down != ButtonState.Pressed)
                return true;
            if (player4GamePadState.DPad.Down == ButtonState.Pressed && previousPlayer4GamePadState.DPad.Down != ButtonState.Pressed)
                return true;

            if (player1GamePadState.ThumbSticks.Left.Y < 0 && previousPlayer1GamePadState.ThumbSticks.Left.Y >= 0)
                return true;
            if (player2GamePadState.ThumbSticks.Left.Y < 0 && previousPlayer2GamePadState.ThumbSticks.Left.Y >= 0)
                return true;
            if (player3GamePadState.ThumbSticks.Left.Y < 0 && previousPlayer3GamePadState.ThumbSticks.Left.Y >= 0)
                return true;
            if (player4GamePadState.ThumbSticks.Left.Y < 0 && previousPlayer4GamePadState.ThumbSticks.Left.Y >= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Mirrors the vertical checks on the X axis. A stick X that has just crossed from zero or
        /// below to above zero counts as right.
        /// </summary>
        private bool AllRightButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.Right) && !previousKeyboardState.IsKeyDown(Keys.Right))
                return true;
            if (player1GamePadState.DPad.Right == ButtonState.Pressed && previousPlayer1GamePadState.DPad.Right != ButtonState.Pressed)
                return true;
            if (player2GamePadState.DPad.Right == ButtonState.Pressed && previousPlayer2GamePadState.DPad.Right != ButtonState.Pressed)
                return true;
            if (player3GamePadState.DPad.Right == ButtonState.Pressed && previousPlayer3GamePadState.DPad.Right != ButtonState.Pressed)
                return true;
            if (player4GamePadState.DPad.Right == ButtonState.Pressed && previousPlayer4GamePadState.DPad.Right != ButtonState.Pressed)
                return true;

            if (player1GamePadState.ThumbSticks.Left.X > 0 && previousPlayer1GamePadState.ThumbSticks.Left.X <= 0)
                return true;
            if (player2GamePadState.ThumbSticks.Left.X > 0 && previousPlayer2GamePadState.ThumbSticks.Left.X <= 0)
                return true;
            if (player3GamePadState.ThumbSticks.Left.X > 0 && previousPlayer3GamePadState.ThumbSticks.Left.X <= 0)
                return true;
            if (player4GamePadState.ThumbSticks.Left.X > 0 && previousPlayer4GamePadState.ThumbSticks.Left.X <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Left is a newly pressed Left key or D-pad Left, or a stick X that has just gone from
        /// zero or above to below zero.
        /// </summary>
        private bool AllLeftButtonPressed()
        {
            if (keyboardState.IsKeyDown(Keys.Left) && !previousKeyboardState.IsKeyDown(Keys.Left))
                return true;
            if (player1GamePadState.DPad.Left == ButtonState.Pressed && previousPlayer1GamePadState.DPad.Left != ButtonState.Pressed)
                return true;
            if (player2GamePadState.DPad.Left == ButtonState.Pressed && previousPlayer2GamePadState.DPad.Left != ButtonState.Pressed)
                return true;
            if (player3GamePadState.DPad.Left == ButtonState.Pressed && previousPlayer3GamePadState.DPad.Left != ButtonState.Pressed)
                return true;
            if (player4GamePadState.DPad.Left == ButtonState.Pressed && previousPlayer4GamePadState.DPad.Left != ButtonState.Pressed)
                return true;

            if (player1GamePadState.ThumbSticks.Left.X < 0 && previousPlayer1GamePadState.ThumbSticks.Left.X >= 0)
                return true;
            if (player2GamePadState.ThumbSticks.Left.X < 0 && previousPlayer2GamePadState.ThumbSticks.Left.X >= 0)
                return true;
            if (player3GamePadState.ThumbSticks.Left.X < 0 && previousPlayer3GamePadState.ThumbSticks.Left.X >= 0)
                return true;
            if (player4GamePadState.ThumbSticks.Left.X < 0 && previousPlayer4GamePadState.ThumbSticks.Left.X >= 0)
                return true;

            return false;
        }

        /// <summary>
        /// The keyboard is checked no matter which pad is passed in. Keyboard input therefore
        /// counts for whichever player these Specific checks are asked about.
        /// </summary>
        private bool SpecificUpButtonPressed(GamePadState thisGamePad, GamePadState previousGamePad)
        {
            if (keyboardState.IsKeyDown(Keys.Up) && !previousKeyboardState.IsKeyDown(Keys.Up))
                return true;
            if (thisGamePad.DPad.Up == ButtonState.Pressed && previousGamePad.DPad.Up != ButtonState.Pressed)
                return true;

            if (thisGamePad.ThumbSticks.Left.Y > 0 && previousGamePad.ThumbSticks.Left.Y <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Same rules as SpecificUpButtonPressed, but for D-pad Down, the Down key and a negative
        /// stick Y.
        /// </summary>
        private bool SpecificDownButtonPressed(GamePadState thisGamePad, GamePadState previousGamePad)
        {
            if (keyboardState.IsKeyDown(Keys.Down) && !previousKeyboardState.IsKeyDown(Keys.Down))
                return true;
            if (thisGamePad.DPad.Down == ButtonState.Pressed && previousGamePad.DPad.Down != ButtonState.Pressed)
                return true;

            if (thisGamePad.ThumbSticks.Left.Y < 0 && previousGamePad.ThumbSticks.Left.Y >= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Same rules as SpecificUpButtonPressed, but for D-pad Right, the Right key and a positive
        /// stick X.
        /// </summary>
        private bool SpecificRightButtonPressed(GamePadState thisGamePad, GamePadState previousGamePad)
        {
            if (keyboardState.IsKeyDown(Keys.Right) && !previousKeyboardState.IsKeyDown(Keys.Right))
                return true;
            if (thisGamePad.DPad.Right == ButtonState.Pressed && previousGamePad.DPad.Right != ButtonState.Pressed)
                return true;

            if (thisGamePad.ThumbSticks.Left.X > 0 && previousGamePad.ThumbSticks.Left.X <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Same rules as SpecificUpButtonPressed, but for D-pad Left, the Left key and a negative
        /// stick X.
        /// </summary>
        private bool SpecificLeftButtonPressed(GamePadState thisGamePad, GamePadState previousGamePad)
        {
            if (keyboardState.IsKeyDown(Keys.Left) && !previousKeyboardState.IsKeyDown(Keys.Left))
                return true;
            if (thisGamePad.DPad.Left == ButtonState.Pressed && previousGamePad.DPad.Left != ButtonState.Pressed)
                return true;

            if (thisGamePad.ThumbSticks.Left.X < 0 && previousGamePad.ThumbSticks.Left.X >= 0)
                return true;

            return false;
        }
        #endregion

        #region Updates
        /// <summary>
        /// Runs the difficulty menu for one frame: it cycles the level, then on confirm sets
        /// continues and moves on, and on cancel goes back to the main menu. Down raises the
        /// numeric level and up lowers it. Because of the else-if, only down takes effect if both
        /// are newly pressed in the same frame.
        /// </summary>
        private void UpdateDifficulty()
        {
            //cycle difficulty
            if (AllDownButtonPressed())
            {
                thisGameObject.DifficultyLevel++;
            }
            else if (AllUpButtonPressed())
            {
                thisGameObject.DifficultyLevel--;
            }

            //wrap around.
            if (thisGameObject.DifficultyLevel > (int)GameObject.DifficultyLevels.Hard)
            {
                thisGameObject.DifficultyLevel = (int)GameObject.DifficultyLevels.Easy;
            }
            if (thisGameObject.DifficultyLevel < (int)GameObject.DifficultyLevels.Easy)
            {
                thisGameObject.DifficultyLevel = (int)GameObject.DifficultyLevels.Hard;
            }

            // Confirming checks only A or Start on any pad. The difficulty used below is the one
            // left after this frame's up/down change and wrap.
            if (AllAButtonPressed() || AllStartButtonPressed())
            {
                soundBank.PlayCue("GunShot");

                // In trial mode the starting-level screen is skipped and play goes straight to
                // Join. Otherwise it goes to StartingLevel, which may itself pass straight on to
                // Join.
                if (Guide.IsTrialMode)
                {
                    thisGameObject.GameState = GameStates.Join;
                }
                else
                {
                    thisGameObject.GameState = GameStates.StartingLevel;
                }

                // Continues come from the chosen difficulty: 15 for Easy, 5 for Medium and 3 for
                // Hard.
                switch (thisGameObject.DifficultyLevel)
                {
                    case (int)GameObject.DifficultyLevels.Easy:
                        thisGameObject.Continues = 15;
                        break;

                    case (int)GameObject.DifficultyLevels.Medium:
                        thisGameObject.Continues = 5;
                        break;

                    case (int)GameObject.DifficultyLevels.Hard:
                        thisGameObject.Continues = 3;
                        break;
                }
            }

            // This is checked after confirm in the same frame. If confirm and cancel are both
            // newly pressed, the state ends as MainMenu, but the continues set above remain.
            if (AllBackButtonPressed() || AllBButtonPressed())
            {
                soundBank.PlayCue("Descending");
                thisGameObject.GameState = GameStates.MainMenu;
            }
        }

        /// <summary>
        /// Runs the starting-level menu. Players can pick level 1 or a multiple of 10 up to the
        /// highest level reached on the current difficulty.
        /// </summary>
        private void UpdateStartingLevel()
        {
            // Keeps the default of 1 if DifficultyLevel matches none of the three cases. With a
            // value of 1, the test below sends play straight to Join.
            int highLevel = 1;
            switch (thisGameObject.DifficultyLevel)
            {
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

            // Below 10 there is nothing to choose from, so play goes to Join on the first frame
            // without reading input. LevelNumber is left unchanged.
            if (highLevel < 10)
            {
                thisGameObject.GameState = GameStates.Join;
            }
            else
            {
                // Changing the state here does not return from the method, so up/down presses in
                // the same frame still move LevelNumber.
                if (AllAButtonPressed() || AllStartButtonPressed())
                {
                    thisGameObject.GameState = GameStates.Join;
                }
                else if (AllBButtonPressed() || AllBackButtonPressed())
                {
                    thisGameObject.GameState = GameStates.DifficultyLevel;
                }

                int testLevel;
                // Up steps 1 to 10, then adds 10 each time, but only while the result does not
                // pass highLevel. For example, with highLevel 25, LevelNumber goes 1, 10, 20 and
                // then stays at 20 because 30 is more than 25.
                if (AllUpButtonPressed())
                {
                    if (currentLevel.LevelNumber == 1)
                    {
                        testLevel = 10;
                    }
                    else
                    {
                        testLevel = currentLevel.LevelNumber + 10;
                    }

                    if (testLevel <= highLevel)
                    {
                        soundBank.PlayCue("MenuClick");
                        // Setting 1 to 0 first makes the following += 10 give 10 instead of 11,
                        // which keeps choices on multiples of 10.
                        if (currentLevel.LevelNumber == 1)
                        {
                            currentLevel.LevelNumber = 0;
                        }
                        currentLevel.LevelNumber += 10;
                    }
                }

                // Up and down are separate ifs rather than else-if, so both can act in one frame.
                if (AllDownButtonPressed())
                {
                    // Down does nothing at level 1, the lowest choice.
                    if (currentLevel.LevelNumber > 1)
                    {
                        soundBank.PlayCue("MenuClick");
                        // 10 steps back to 1 instead of 0, and any higher value drops by 10. For
                        // example, 20 goes to 10 and then to 1.
                        if (currentLevel.LevelNumber == 10)
                        {
                            currentLevel.LevelNumber = 1;
                        }
                        else
                        {
                            currentLevel.LevelNumber -= 10;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
