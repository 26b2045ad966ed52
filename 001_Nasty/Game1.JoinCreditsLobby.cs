/*
 * Runs the update logic for the join screens, the credits scroll, the battle lobby menu, and the
 * callback of the storage-device selector. The nullable player1Controller to player4Controller
 * fields are the shared state. UpdateJoin fills and clears them, ResetBattlePlayer and the join
 * start path read them to mark unfilled slots Dead, and leaving the lobby clears them. Screens
 * change only by writing thisGameObject.GameState. UpdateJoin and UpdateLobby both call
 * ResetBattlePlayer before their next GameState write, and that order decides whether players get
 * the NewLife delay.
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
        /// Handles one controller's A and B presses on the Join and JoinBattle screens, given its
        /// current and previous pad states. A press counts only on the frame the button goes from
        /// not pressed to pressed. A from a new controller claims a slot. A from a joined
        /// controller tries to start. B leaves a slot, or leaves the screen once every slot is
        /// empty.
        /// </summary>
        public void UpdateJoin (GamePadState currentGamePadState, GamePadState previousGamePadState, int controllerNumber, GameTime gameTime) 
        {
            // The slot checks compare an int? with an int, so an empty slot never matches
            // controllerNumber and this branch is taken only when no slot already holds this
            // controller.
            if (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed && player1Controller != controllerNumber && player2Controller != controllerNumber && player3Controller != controllerNumber && player4Controller != controllerNumber) 
            {
                // Slots fill in order 1, 2, 3, 4, so the first free one wins. If slot 1 was freed
                // while slot 2 stays taken, the next joiner gets slot 1.
                if (player1Controller == null) 
                {
                    player1Controller = controllerNumber;
                    soundBank.PlayCue ("ItemSelected");
                }
                else if (player2Controller == null) 
                {
                    player2Controller = controllerNumber;
                    soundBank.PlayCue ("ItemSelected");
                }
                else if (player3Controller == null && thisGameObject.GameState == GameStates.JoinBattle) 
                {
                    player3Controller = controllerNumber;
                    soundBank.PlayCue ("ItemSelected");
                }
                else if (player4Controller == null && thisGameObject.GameState == GameStates.JoinBattle) 
                {
                    player4Controller = controllerNumber;
                    soundBank.PlayCue ("ItemSelected");
                }
                else
                {
                    // The buzzer plays when every slot allowed in the current state is taken: two
                    // in Join, four in JoinBattle.
                    soundBank.PlayCue ("Buzzer");
                }
            } 
            else if (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed && (player1Controller == controllerNumber || player2Controller == controllerNumber || player3Controller == controllerNumber || player4Controller == controllerNumber)) 
            {
                // This branch is reached when a controller that already holds a slot presses A,
                // which is the request to start.
                int joinedPlayerCount = 0;
                // newNormalGame is cleared on any such press, even if the start is refused below,
                // so a later B on an empty screen takes the GameOver path, not the difficulty
                // path.
                newNormalGame = false;
                if (player1Controller != null)
                    joinedPlayerCount += 1;
                if (player2Controller != null)
                    joinedPlayerCount += 1;
                if (player3Controller != null)
                    joinedPlayerCount += 1;
                if (player4Controller != null)
                    joinedPlayerCount += 1;

                // Join starts with any number of joined players, because the presser itself is
                // joined. JoinBattle needs at least two: with only slot 1 filled the count is 1
                // and the else branch buzzes.
                if (thisGameObject.GameState == GameStates.Join || (thisGameObject.GameState == GameStates.JoinBattle && joinedPlayerCount > 1)) 
                {
                    // Runs while GameState is still Join or JoinBattle, so its BattleLobby-only
                    // NewLife step is skipped. It still resets players, clears kills and sets
                    // lives from the battle LifeAmounts table.
                    ResetBattlePlayer ();
                    foreach (Player player in currentPlayers) 
                    {
                        // Every player starts as Dead, and the slot checks below revive only those
                        // whose slot holds a controller.
                        player.CurrentStatus = Player.Status.Dead;
                        // A slot's controller number n, from 1 to 4, becomes PlayerIndex n. For
                        // example, player1Controller == 3 gives player one PlayerIndex.Three. Any
                        // other value, null included, leaves the player Dead with no index.
                        if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerOne) 
                        {
                            if (player1Controller == 1) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.One;
                            }
                            else if (player1Controller == 2) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Two;
                            }
                            else if (player1Controller == 3) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Three;
                            }
                            else if (player1Controller == 4) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Four;
                            }
                            else 
                            {
                                // This case covers an empty slot, so the player is excluded from
                                // the game with no pad to read.
                                player.CurrentStatus = Player.Status.Dead;
                                player.playerIndex = null;
                            }
                        }
                        else if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerTwo) 
                        {
                            if (player2Controller == 1) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.One;
                            }
                            else if (player2Controller == 2) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Two;
                            }
                            else if (player2Controller == 3) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Three;
                            }
                            else if (player2Controller == 4) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Four;
                            }
                            else 
                            {
                                player.CurrentStatus = Player.Status.Dead;
                                player.playerIndex = null;
                            }
                        }
                        else if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerThree) 
                        {
                            if (player3Controller == 1) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.One;
                            }
                            else if (player3Controller == 2) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Two;
                            }
                            else if (player3Controller == 3) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Three;
                            }
                            else if (player3Controller == 4) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Four;
                            }
                            else 
                            {
                                player.CurrentStatus = Player.Status.Dead;
                                player.playerIndex = null;
                            }
                        }
                        else if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerFour)
                        {
                            if (player4Controller == 1) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.One;
                            }
                            else if (player4Controller == 2) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Two;
                            }
                            else if (player4Controller == 3) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Three;
                            }
                            else if (player4Controller == 4) 
                            {
                                player.CurrentStatus = Player.Status.Normal;
                                player.playerIndex = PlayerIndex.Four;
                            }
                            else 
                            {
                                player.CurrentStatus = Player.Status.Dead;
                                player.playerIndex = null;
                            }
                        }
                    }

                    if (thisGameObject.GameState == GameStates.Join) 
                    {
                        // Reloads the level that currentLevel already names, then switches to
                        // Normal play.
                        LoadLevelByLevelNumber (currentLevel.LevelNumber, Content, gameTime);
                        thisGameObject.GameState = GameStates.Normal;
                        foreach (Player player in currentPlayers) 
                        {
                            if (player.CurrentStatus != Player.Status.Dead) 
                            {
                                // The lives from ResetBattlePlayer are replaced for living
                                // players: 5 on Easy, 3 on Medium or Hard. A difficulty value
                                // outside these three keeps the battle lives.
                                switch (thisGameObject.DifficultyLevel) 
                                {
                                case (int)GameObject.DifficultyLevels.Easy:
                                    player.Lives = 5;
                                    break;
                                case (int)GameObject.DifficultyLevels.Medium:
                                case (int)GameObject.DifficultyLevels.Hard:
                                    player.Lives = 3;
                                    break;
                                }
                            }
                        }
                    }
                    else if (thisGameObject.GameState == GameStates.JoinBattle) 
                    {
                        // A battle does not start yet. Players go on to the lobby, where the
                        // battle settings are chosen.
                        thisGameObject.GameState = GameStates.BattleLobby;
                    }
                } 
                else 
                {
                    // This path is reached only in JoinBattle with a single joined player. The
                    // start is refused and needTwoPlayerCounter is set to 2.
                    soundBank.PlayCue ("Buzzer");
                    needTwoPlayerCounter = 2;
                }
            }

            // B is checked apart from A, so both buttons are acted on if they go down in the same
            // frame. This branch applies while at least one slot is filled.
            if (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B != ButtonState.Pressed && (player1Controller != null || player2Controller != null || player3Controller != null || player4Controller != null)) 
            {
                // The join check stops a controller from holding two slots, so at most one slot
                // matches and is freed.
                if (player1Controller == controllerNumber) 
                {
                    soundBank.PlayCue ("Descending");
                    player1Controller = null;
                }
                else if (player2Controller == controllerNumber) 
                {
                    soundBank.PlayCue ("Descending");
                    player2Controller = null;
                }
                else if (player3Controller == controllerNumber) 
                {
                    soundBank.PlayCue ("Descending");
                    player3Controller = null;
                }
                else if (player4Controller == controllerNumber) 
                {
                    soundBank.PlayCue ("Descending");
                    player4Controller = null;
                }
                else
                {
                    // A controller with no slot pressing B while others are joined only buzzes. It
                    // cannot back out of the screen for them.
                    soundBank.PlayCue ("Buzzer");
                }
            } 
            else if (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B != ButtonState.Pressed && player1Controller == null && player2Controller == null && player3Controller == null && player4Controller == null) 
            {
                // Every slot is empty, so B leaves the join screen. Where it goes depends on
                // newNormalGame and on the state.
                soundBank.PlayCue ("Descending");
                if (newNormalGame && thisGameObject.GameState != GameStates.JoinBattle)
                {
                    // highLevel stays 1 for a difficulty value outside the three cases, which
                    // sends the player to DifficultyLevel.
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
                    // The highest level reached on the current difficulty picks the next screen.
                    // For example, a HighLevelEasy of 12 in the full game goes to StartingLevel. A
                    // value of 7, or any value in trial mode, goes to DifficultyLevel.
                    if (highLevel >= 10) 
                    {
                        if (!Guide.IsTrialMode)
                            thisGameObject.GameState = GameStates.StartingLevel;
                        else
                            thisGameObject.GameState = GameStates.DifficultyLevel;
                    } 
                    else 
                    {
                        thisGameObject.GameState = GameStates.DifficultyLevel;
                    }
                } 
                else 
                {
                    if (thisGameObject.GameState == GameStates.JoinBattle) 
                    {
                        thisGameObject.GameState = GameStates.MainMenu;
                    }
                    else
                        thisGameObject.GameState = GameStates.GameOver;
                }
                // Both slots are already null by this branch's condition.
                player1Controller = null;
                player2Controller = null;
            }
        }

        /// <summary>
        /// Advances the credits scroll and leaves the credits either when the scroll passes 1600 or
        /// when a skip button is pressed. EndingCredits selects the exit: ThanksForPlaying, with
        /// the flag cleared so it is used once, or else MainMenu.
        /// </summary>
        private void UpdateCredits (float elapsed)
        {
            // The limit is checked before the increment, so the exit happens on the first call
            // after creditScroll goes above 1600.
            if (creditScroll > 1600) 
            {
                if (!thisGameObject.EndingCredits) 
                {
                    thisGameObject.GameState = GameStates.MainMenu;
                } 
                else 
                {
                    thisGameObject.GameState = GameStates.ThanksForPlaying;
                    thisGameObject.EndingCredits = false;
                }
                // Resetting the scroll makes the next credits visit start from the top.
                creditScroll = 0;
            } 
            else 
            {
                // The scroll grows by 30 per unit of elapsed. With elapsed in seconds, 1600 / 30
                // puts the automatic exit after about 53.3 seconds.
                creditScroll += elapsed * 30;
            }

            // Skipping uses the All* button helpers, not one controller's state. Start or A plays
            // a gunshot, while Back or B plays the descending cue, and both lead to the same
            // destination.
            if (AllStartButtonPressed () || AllAButtonPressed ()) 
            {
                soundBank.PlayCue ("GunShot");
                if (!thisGameObject.EndingCredits) 
                {
                    thisGameObject.GameState = GameStates.MainMenu;
                } 
                else 
                {
                    thisGameObject.GameState = GameStates.ThanksForPlaying;
                    thisGameObject.EndingCredits = false;
                }
                creditScroll = 0;
            }
            else if (AllBackButtonPressed () || AllBButtonPressed ()) 
            {
                soundBank.PlayCue ("Descending");
                if (!thisGameObject.EndingCredits) 
                {
                    thisGameObject.GameState = GameStates.MainMenu;
                } 
                else 
                {
                    thisGameObject.GameState = GameStates.ThanksForPlaying;
                    thisGameObject.EndingCredits = false;
                }
                creditScroll = 0;
            }
        }

        /// <summary>
        /// Runs the battle lobby menu for one controller: up and down pick an option, left and
        /// right change its value, and A or Start confirms Exit or Start. A null controllerNumber
        /// does nothing.
        /// </summary>
        private void UpdateLobby(int? controllerNumber, GameTime gameTime)
        {
            GamePadState currentGamePadState;
            GamePadState previousGamePadState;
            if (controllerNumber != null) 
            {
                // Numbers 1 to 4 pick the stored current and previous states kept for that pad.
                switch (controllerNumber) 
                {
                case 1:
                    currentGamePadState = player1GamePadState;
                    previousGamePadState = previousPlayer1GamePadState;
                    break;
                case 2:
                    currentGamePadState = player2GamePadState;
                    previousGamePadState = previousPlayer2GamePadState;
                    break;
                case 3:
                    currentGamePadState = player3GamePadState;
                    previousGamePadState = previousPlayer3GamePadState;
                    break;
                case 4:
                    currentGamePadState = player4GamePadState;
                    previousGamePadState = previousPlayer4GamePadState;
                    break;
                // Any other number reads pad one live for both states, not from the stored states.
                default:
                    currentGamePadState = GamePad.GetState (PlayerIndex.One);
                    previousGamePadState = GamePad.GetState (PlayerIndex.One);
                    break;
                }

                // The option wraps at both ends: up from Type goes to Exit, and down from Exit
                // goes to Type. This relies on Type and Exit being the lowest and highest values
                // of BattleMenuOption.
                if (SpecificUpButtonPressed (currentGamePadState, previousGamePadState)) 
                {
                    soundBank.PlayCue ("MenuClick");
                    thisGameObject.GameMenu.CurrentBattleMenuOption--;
                    if (thisGameObject.GameMenu.CurrentBattleMenuOption < Menu.BattleMenuOption.Type) 
                    {
                        thisGameObject.GameMenu.CurrentBattleMenuOption = Menu.BattleMenuOption.Exit;
                    }
                } 
                if (SpecificDownButtonPressed (currentGamePadState, previousGamePadState)) 
                {
                    soundBank.PlayCue ("MenuClick");
                    thisGameObject.GameMenu.CurrentBattleMenuOption++;
                    if (thisGameObject.GameMenu.CurrentBattleMenuOption > Menu.BattleMenuOption.Exit) 
                    {
                        thisGameObject.GameMenu.CurrentBattleMenuOption = Menu.BattleMenuOption.Type;
                    }
                }

                // Acts on the option as it stands after any up or down move in this same frame.
                switch (thisGameObject.GameMenu.CurrentBattleMenuOption) 
                {
                case Menu.BattleMenuOption.Type:
                    if (SpecificLeftButtonPressed (currentGamePadState, previousGamePadState)) 
                    {
                        thisGameObject.CurrentBattle.BattleTypeIndex--;
                        if (thisGameObject.CurrentBattle.BattleTypeIndex < 0) 
                        {
                            // BattleTypeIndex cycles through 0, 1 and 2, so left from 0 gives 2.
                            thisGameObject.CurrentBattle.BattleTypeIndex = 2;
                        }
                    }
                    if (SpecificRightButtonPressed (currentGamePadState, previousGamePadState)) 
                    {
                        thisGameObject.CurrentBattle.BattleTypeIndex++;
                        if (thisGameObject.CurrentBattle.BattleTypeIndex > 2) 
                        {
                            thisGameObject.CurrentBattle.BattleTypeIndex = 0;
                        }
                    }
                    break;
                case Menu.BattleMenuOption.Level:
                    if (SpecificLeftButtonPressed (currentGamePadState, previousGamePadState)) 
                    {
                        // In trial mode the level cannot be changed and LevelIndex keeps its
                        // current value. Otherwise it cycles through 0 to 9.
                        if (Guide.IsTrialMode) 
                        {
                            soundBank.PlayCue ("Buzzer");
                        } 
                        else 
                        {
                            thisGameObject.CurrentBattle.LevelIndex--;
                            if (thisGameObject.CurrentBattle.LevelIndex < 0) 
                            {
                                thisGameObject.CurrentBattle.LevelIndex = 9;
                            }
                        }
                    }
                    if (SpecificRightButtonPressed (currentGamePadState, previousGamePadState))
                    {
                        if (Guide.IsTrialMode)
                        {
                            soundBank.PlayCue ("Buzzer");
                        }
                        else
                        {
                            thisGameObject.CurrentBattle.LevelIndex++;
                            if (thisGameObject.CurrentBattle.LevelIndex > 9)
                            {
                                thisGameObject.CurrentBattle.LevelIndex = 0;
                            }
                        }
                    }
                    break;
                case Menu.BattleMenuOption.Lives:
                    if (SpecificLeftButtonPressed (currentGamePadState, previousGamePadState)) 
                    {
                        // LifeAmountIndex cycles through 0 to 4. ResetBattlePlayer uses it to
                        // index LifeAmounts, so the range must match that array.
                        thisGameObject.CurrentBattle.LifeAmountIndex--;
                        if (thisGameObject.CurrentBattle.LifeAmountIndex < 0) 
                        {
                            thisGameObject.CurrentBattle.LifeAmountIndex = 4;
                        }
                    }
                    if (SpecificRightButtonPressed (currentGamePadState, previousGamePadState)) 
                    {
                        thisGameObject.CurrentBattle.LifeAmountIndex++;
                        if (thisGameObject.CurrentBattle.LifeAmountIndex > 4) 
                        {
                            thisGameObject.CurrentBattle.LifeAmountIndex = 0;
                        }
                    }
                    break;
                case Menu.BattleMenuOption.Exit:
                    // Exit is confirmed through the All* helpers, not this controller's own state.
                    if (AllAButtonPressed () || AllStartButtonPressed()) 
                    {
                        soundBank.PlayCue ("Descending");
                        thisGameObject.GameState = GameStates.MainMenu;
                        // Leaving the lobby empties every slot, clears the four win counters and
                        // puts the cursor back on Type, so the next battle setup starts fresh.
                        player1Controller = null;
                        player2Controller = null;
                        player3Controller = null;
                        player4Controller = null;
                        thisGameObject.CurrentBattle.Player1Wins = 0;
                        thisGameObject.CurrentBattle.Player2Wins = 0;
                        thisGameObject.CurrentBattle.Player3Wins = 0;
                        thisGameObject.CurrentBattle.Player4Wins = 0;
                        thisGameObject.GameMenu.CurrentBattleMenuOption = Menu.BattleMenuOption.Type;
                    }
                    break;
                }

                // Start is handled after the switch, and only on a fresh A or Start press from
                // this controller.
                if (thisGameObject.GameMenu.CurrentBattleMenuOption == Menu.BattleMenuOption.Start) 
                {
                    if ((currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed) || (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start != ButtonState.Pressed)) 
                    {
                        currentLevel.LevelNumber = 1;
                        soundBank.PlayCue ("GunShot");
                        // The level file name is column 0 of the BattleLevels row chosen by
                        // LevelIndex.
                        LoadLevelByFileName (thisGameObject.CurrentBattle.BattleLevels [thisGameObject.CurrentBattle.LevelIndex, 0], Content, gameTime, thisGameObject.DifficultyLevel, null);
                        // Called while GameState is still BattleLobby, so each Normal player
                        // becomes NewLife with a count of 200 before BattleMode begins.
                        ResetBattlePlayer ();
                        thisGameObject.GameState = GameStates.BattleMode;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares every player for a battle. Each player is reset, gets 0 kills and the lives
        /// chosen by LifeAmountIndex, and is marked Dead with no pad index if its slot holds no
        /// controller.
        /// </summary>
        private void ResetBattlePlayer()
        {
            foreach (Player player in currentPlayers)
            {
                player.ResetPlayer ();
                player.Kills = 0;
                // For example, if LifeAmountIndex is 2, every player gets LifeAmounts[2] lives,
                // including players about to be marked Dead.
                player.Lives = thisGameObject.CurrentBattle.LifeAmounts [thisGameObject.CurrentBattle.LifeAmountIndex];
                // Only empty slots are changed here. A filled slot keeps whatever status
                // ResetPlayer left, and its playerIndex is not set in this method.
                if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerOne && player1Controller == null) 
                {
                    player.CurrentStatus = Player.Status.Dead;
                    player.playerIndex = null;
                }
                if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerTwo && player2Controller == null) 
                {
                    player.CurrentStatus = Player.Status.Dead;
                    player.playerIndex = null;
                }
                if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerThree && player3Controller == null) 
                {
                    player.CurrentStatus = Player.Status.Dead;
                    player.playerIndex = null;
                }
                if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerFour && player4Controller == null) 
                {
                    player.CurrentStatus = Player.Status.Dead;
                    player.playerIndex = null;
                }
                // This step applies only when called from the lobby. Living players become NewLife
                // with a NewLifeCount of 200, while calls from the join screens skip it.
                if (thisGameObject.GameState == GameStates.BattleLobby) 
                {
                    if (player.CurrentStatus == Player.Status.Normal) 
                    {
                        player.CurrentStatus = Player.Status.NewLife;
                        player.NewLifeCount = 200;
                    }
                }
            }
        }

        /// <summary>
        /// Serves as the AsyncCallback for the storage-device selector. It stores the device the
        /// selector returns and sets storageDeviceSelected only when that device is not null, so a
        /// null result leaves the flag as it was.
        /// </summary>
        void FindStorageDevice (IAsyncResult result)
        {
            storageDevice = Guide.EndShowStorageDeviceSelector(result);
            if (storageDevice != null)
            {
                storageDeviceSelected = true;
            }
        }

    }
}
