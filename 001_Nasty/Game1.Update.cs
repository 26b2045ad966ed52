/*
 * Runs one frame of the game as a state machine that switches on thisGameObject.GameState, with
 * each case handling one screen and moving to the next by assigning a new state. Before the switch
 * it advances the audio engine and the frame timers, reads the keyboard and all four gamepads, and
 * updates each player's rumble. It also forces GotNasty when the trial mode changes during play.
 * While the selected storage device is disconnected, the state switch is skipped entirely and the
 * game waits for the players to drop or reselect the device. After the switch it copies this
 * frame's input and trial mode into the previous-state fields, so the next frame compares against
 * them.
 */
using System;
using System.IO;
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
        /// Called by the framework once per frame. The fields read and written here are shared with
        /// the other partial parts of Game1. Input is read into fields once at the top, and every
        /// handler in this frame sees that same snapshot. The previous-state fields are only
        /// assigned after the switch, so during the whole frame they still hold the last frame's
        /// input.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // The XACT audio engine must be updated every frame so that playing cues and volume
            // category changes from the options screen are processed.
            audioEngine.Update();

            // Seconds since the last frame, for example about 0.0167 at 60 frames per second. All
            // of the countdowns and screen timers below are advanced by this value.
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Running total that is never reset here except when the game-over menu selection
            // moves.
            fTotalElapsedTime += elapsedTime;

            // Every state handler below reads these five fields rather than polling again, so all
            // checks in one frame agree on which buttons are down.
            keyboardState = Keyboard.GetState();
            player1GamePadState = GamePad.GetState(PlayerIndex.One);
            player2GamePadState = GamePad.GetState(PlayerIndex.Two);
            player3GamePadState = GamePad.GetState(PlayerIndex.Three);
            player4GamePadState = GamePad.GetState(PlayerIndex.Four);

            // Countdown in seconds started at 3 by the main menu's Y action when the gamer may not
            // send messages. It stops at the first value at or below zero, which can be slightly
            // negative.
            if (showFriendMessage > 0)
            {
                showFriendMessage -= elapsedTime;
            }

            // The local flag lets the GotNasty case below ignore button presses on the same frame
            // the state is entered. Without it, a held A or Start could leave GotNasty
            // immediately. The change is only detected against the value saved at the end of the
            // previous frame, and only during Normal or Paused play.
            bool trialStateChanged = false;
            if (Guide.IsTrialMode != previousTrialState && (thisGameObject.GameState == GameStates.Normal || thisGameObject.GameState == GameStates.Paused))
            {
                trialStateChanged = true;
                thisGameObject.GameState = GameStates.GotNasty;
            }

            // Runs in every state, so a rumble that is already running keeps decaying even on
            // menus. Players without a controller index are skipped, because the nullable index
            // must be cast for the call.
            foreach (Player p in currentPlayers)
            {
                //update the rumble
                if (p.playerIndex != null)
                    p.UpdateRumble(elapsedTime, (PlayerIndex)p.playerIndex, thisGameObject.enableRumble);
            }

            // While this branch runs, none of the states below is updated, so the game is frozen
            // until the device reconnects or is dropped. B drops the device reference, after which
            // this check fails on the next frame and the state machine runs again without storage.
            // A does the same, but first opens the device selector.
            if (storageDevice != null && !storageDevice.IsConnected)
            {
                // This flag is true exactly for the frames spent in this branch and false in the
                // else branch.
                storageUnplugged = true;

                // Only live play is moved into its pause state. Every other state keeps its value
                // and resumes where it was once storage is handled, because the switch is skipped
                // meanwhile.
                if(thisGameObject.GameState == GameStates.Normal)
                {
                    thisGameObject.GameState = GameStates.Paused;
                } else if (thisGameObject.GameState == GameStates.BattleMode)
                {
                    thisGameObject.GameState = GameStates.BattlePaused;
                }

                if (AllBButtonPressed())
                {
                    soundBank.PlayCue("GunShot");
                    storageDevice = null;
                }
                if (AllAButtonPressed())
                {
                    // The Guide's Begin/Show calls may not be made while the Guide is already on
                    // screen, so the press is ignored until it closes.
                    if (Guide.IsVisible == false)
                    {
                        soundBank.PlayCue("GunShot");
                        // Clearing the reference first moves the next frames into the else branch.
                        // There, updateHighLevels stays set and waits until storageDevice becomes
                        // non-null again.
                        storageDevice = null;

                        // The selector is asynchronous. FindStorageDevice is called when the
                        // player finishes with it, and this frame continues without waiting.
                        Guide.BeginShowStorageDeviceSelector(new AsyncCallback(FindStorageDevice), null);

                        // This makes the else branch reload the high levels once a new device has
                        // been assigned.
                        updateHighLevels = true;
                    }
                }
            }
            else
            {
                // Reached both when a device is connected and when no device is selected at all.
                storageUnplugged = false;

                // if we have a valid storage device update the highlevels
                // this primarily covers selecting a new device after an appropriate gamer services change
                // AKA after a signout or change to a profile
                if (updateHighLevels && storageDevice != null)
                {
                    // The flag is cleared before loading, so the reload happens once per device
                    // change rather than every frame.
                    updateHighLevels = false;
                    LoadHighLevels();
                }

                // A new GameState assigned inside a case takes effect on the next frame, because
                // only one case runs per Update.
                switch (thisGameObject.GameState)
                {
                    //read in levels
                    case GameStates.Load:
                        // Builds all three level lists inside a single Update call and then moves
                        // to Intro, so Load is only ever seen for one frame. Each line of a master
                        // file is split on ';'. Field 0 is the level number, field 1 is the level
                        // file name and field 2 is the display name. For example, a line starting
                        // "3;" gives LevelNumber 3. A line with fewer than three fields throws
                        // IndexOutOfRangeException, and a non-numeric first field throws
                        // FormatException.
                        string line;
                        thisGameObject.NormalLevels = new PreloadLevels();
                        // TitleLocation is the folder the game is installed in, so the master
                        // lists are read from the shipped content rather than from the player's
                        // storage device.
                        StreamReader masterReader = File.OpenText(StorageContainer.TitleLocation + "/levels/levelMaster.txt");
                        while ((line = masterReader.ReadLine()) != null)
                        {
                            PreloadLevel tmpLevel = new PreloadLevel();
                            char[] splitChar = { ';' };
                            string[] levelData;

                            levelData = line.Split(splitChar);
                            tmpLevel.LevelNumber = System.Convert.ToInt32(levelData[0]);
                            tmpLevel.LevelName = levelData[2];
                            tmpLevel.LevelFileName = levelData[1];
                            // The level text is read eagerly here, so every listed level is held
                            // in memory after loading.
                            tmpLevel.LevelText = Level.LoadLevel(tmpLevel.LevelFileName);

                            thisGameObject.NormalLevels.Add(tmpLevel);
                        }
                        // The reader is closed only after the loop ends. An exception inside the
                        // loop would leave it open.
                        masterReader.Close();

                        //trial Levels
                        thisGameObject.TrialLevels = new PreloadLevels();
                        // The trial master file uses the same three-field line format as the
                        // normal list.
                        StreamReader TrialMasterReader = File.OpenText(StorageContainer.TitleLocation + "/levels/trialMaster.txt");
                        while ((line = TrialMasterReader.ReadLine()) != null)
                        {
                            PreloadLevel tmpLevel = new PreloadLevel();
                            char[] splitChar = { ';' };
                            string[] levelData;

                            levelData = line.Split(splitChar);
                            tmpLevel.LevelNumber = System.Convert.ToInt32(levelData[0]);
                            tmpLevel.LevelName = levelData[2];
                            tmpLevel.LevelFileName = levelData[1];
                            tmpLevel.LevelText = Level.LoadLevel(tmpLevel.LevelFileName);

                            thisGameObject.TrialLevels.Add(tmpLevel);
                        }
                        TrialMasterReader.Close();


                        //battle Levels
                        thisGameObject.BattleLevels = new PreloadLevels();
                        // The battle master file uses the same line format again.
                        StreamReader battleMasterReader = File.OpenText(StorageContainer.TitleLocation + "/levels/battleMaster.txt");
                        while ((line = battleMasterReader.ReadLine()) != null)
                        {
                            PreloadLevel tmpLevel = new PreloadLevel();
                            char[] splitChar = { ';' };
                            string[] levelData;

                            levelData = line.Split(splitChar);
                            tmpLevel.LevelNumber = System.Convert.ToInt32(levelData[0]);
                            tmpLevel.LevelName = levelData[2];
                            tmpLevel.LevelFileName = levelData[1];
                            tmpLevel.LevelText = Level.LoadLevel(tmpLevel.LevelFileName);

                            thisGameObject.BattleLevels.Add(tmpLevel);
                        }
                        battleMasterReader.Close();
                        // Only reached after all three files have been read without an exception.
                        thisGameObject.GameState = GameStates.Intro;
                        break;

                    // Entered when the trial state changes mid-game. The player must press A or
                    // Start to restart from the intro, and the press is not accepted on the frame
                    // the state was entered.
                    case GameStates.GotNasty:
                        if (trialStateChanged == false)
                        {
                            if (AllAButtonPressed() || AllStartButtonPressed())
                            {
                                thisGameObject.GameState = GameStates.Intro;

                                // Everything needed for a fresh intro and game is reset here.
                                // introMusicTimer goes back to its initial delay and
                                // introMusicPlaying is cleared, so the intro music waits again
                                // before starting.
                                introTimer = 0;
                                introMusicTimer = INITIAL_INTRO_MUSIC_TIMER;
                                introMusicPlaying = false;
                                thisGameObject.SetIntroObjects(this.Content);
                                titleScreenTimer = 0;
                                ResetBattlePlayer();
                                ResetElapsedTime();
                                ResetGame(gameTime);
                                ResetNormalGame();
                                ResetTransitionBlinds();
                            }
                        }
                        break;
                    //displaying InGameNasty Logo 
                    case GameStates.Intro:
                        // Intro timeline by introTimer in seconds: nothing moves before 5, the
                        // ship scene runs from 5 to 30, the explosion scene runs after 30, and the
                        // title screen starts after 58. A or Start skips ahead to the title at any
                        // time.
                        introTimer += elapsedTime;

                        //fade in music
                        if (introMusicTimer > 0)
                        {
                            // The music starts only after introMusicTimer has counted down from
                            // its initial value. For example, a 2-second delay at 60 frames per
                            // second takes about 120 frames.
                            introMusicTimer -= elapsedTime;
                        }
                        else
                        {
                            // introMusicPlaying ensures that MediaPlayer.Play is called once, not
                            // on every frame after the delay.
                            if (introMusicPlaying == false)
                            {
                                introMusicPlaying = true;
                                MediaPlayer.Play(introMusic);
                            }
                        }

                        //griffin space
                        if (introTimer > 5 && introTimer <= 30)
                        {
                            // A fixed amount is passed on every Update call rather than being
                            // scaled by elapsedTime.
                            float scaleVal = -.0002f;
                            thisGameObject.IntroDoodads.Update(gameTime);
                            thisGameObject.IntroDoodads.UpdateShipScale(scaleVal);
                        }
                        //bob scene
                        else if (introTimer > 30)
                        {
                            // This scene uses a larger scale step than the earlier one and also
                            // sets the ship speed each frame.
                            float scaleVal = -.0025f;
                            thisGameObject.IntroDoodads.Update(gameTime);
                            thisGameObject.IntroDoodads.UpdateShipScale(scaleVal);
                            thisGameObject.IntroDoodads.UpdateShipSpeed(new Vector2(10, 15));

                            //animate the explosions
                            thisGameObject.IntroBob.UpdateAnimation(gameTime);
                            // Both explosion animations are advanced only in this later scene.
                            thisGameObject.IntroGuy.UpdateAnimation(gameTime);
                        }

                        //play title 
                        if (introTimer > 58 || AllAButtonPressed() || AllStartButtonPressed())
                        {
                            // Leaving the intro early by button also goes through here, so the
                            // title music starts in either case.
                            thisGameObject.GameState = GameStates.Title;

                            MediaPlayer.Play(titleMusic);
                        }

                        break;

                    case GameStates.EndStory:
                        // The ending scene is driven by endTimer in seconds. For its first 3
                        // seconds the ships move with speed (100, -60), and after that with (300,
                        // 0). It ends after 22 seconds or on A, Start, B or Back.
                        endTimer += elapsedTime;
                        float endTimeScale = 0.0035f;

                        thisGameObject.IntroDoodads.Update(gameTime);

                        thisGameObject.EndingDoodads.UpdateShipScale(endTimeScale);

                        if (endTimer > 3)
                        {
                            thisGameObject.EndingDoodads.UpdateShipSpeed(new Vector2(300, 0));
                        }
                        else
                        {
                            thisGameObject.EndingDoodads.UpdateShipSpeed(new Vector2(100, -60));
                        }
                        thisGameObject.EndingDoodads.Update(gameTime);

                        if (endTimer > 22 || AllAButtonPressed() || AllStartButtonPressed() || AllBButtonPressed() || AllBackButtonPressed())
                        {
                            // EndingCredits marks that the credits were reached from the ending
                            // rather than from the main menu.
                            thisGameObject.EndingCredits = true;
                            thisGameObject.GameState = GameStates.Credits;
                            // endTimer and the ending objects are reset here, so a later ending
                            // starts from its first frame.
                            endTimer = 0;
                            thisGameObject.ResetEndingDoodads(this.Content);
                        }

                        break;

                    case GameStates.ThanksForPlaying:
                        // thanksTimer measures time on this screen, while thanksAnimation loops
                        // separately. thanksAnimation climbs to just over 1.5 seconds and is then
                        // reset to 0 on the next frame without adding that frame's time.
                        thanksTimer += elapsedTime;

                        if (thanksAnimation > 1.5f)
                        {
                            thanksAnimation = 0;
                        }
                        else
                        {
                            thanksAnimation += elapsedTime;
                        }

                        // Buttons are ignored during the first second on this screen. After that,
                        // any of A, Start, B or Back returns to the intro, and the screen also
                        // leaves by itself after 15 seconds.
                        if (thanksTimer > 1 && (thanksTimer > 15 || AllAButtonPressed() || AllStartButtonPressed() || AllBButtonPressed() || AllBackButtonPressed()))
                        {
                            thisGameObject.GameState = GameStates.Intro;

                            thanksTimer = 0;

                            introTimer = 0;
                            introMusicTimer = INITIAL_INTRO_MUSIC_TIMER;
                            introMusicPlaying = false;
                            thisGameObject.SetIntroObjects(this.Content);
                            titleScreenTimer = 0;
                            // storageDeviceSelected is cleared, as on the main menu's back path,
                            // and the music is stopped before the intro's own delayed music
                            // starts.
                            storageDeviceSelected = false;
                            
                            ResetNormalGame();
                            MediaPlayer.Stop();
                        }

                        break;

                    case GameStates.Title:
                        // The title screen's logic is handled in UpdateTitle with this frame's
                        // elapsed time.
                        UpdateTitle(elapsedTime);
                        break;

                    //this is here for the case where the user gets a call while sitting on the title screen
                    //sadly only the exit option is currently able to respond to this.
                    //for the rest of the game, its too much work to reset it in the middle of a game, however.
                    case GameStates.Exit:
                        // Confirmation screen for quitting: A ends the game through Game.Exit,
                        // while B or Back returns to the main menu.
                        if (AllAButtonPressed())
                        {
                            Exit();
                        }
                        if (AllBButtonPressed() || AllBackButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.MainMenu;
                        }
                        break;

                    //Main Menu screen
                    //selection Options include play, Battle, Options, HighScores, Credits, Exit
                    case GameStates.MainMenu:
                        // The presence is set on every frame spent on the menu, for every
                        // signed-in gamer.
                        foreach (Microsoft.Xna.Framework.GamerServices.SignedInGamer gamer in SignedInGamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                        }
                        // Any title music still playing is stopped as soon as the menu is shown.
                        MediaPlayer.Stop();

                        // All menu input is ignored while the Guide is open, so presses made
                        // inside the Guide do not also select menu items.
                        if (Guide.IsVisible == false)
                        {
                            // Back is checked before selection, so if B and A are both reported on
                            // the same frame, the menu goes back to the title.
                            if (AllBButtonPressed() || AllBackButtonPressed())
                            {
                                storageDeviceSelected = false;
                                thisGameObject.GameState = GameStates.Title;
                                soundBank.PlayCue("Descending");
                                MediaPlayer.Play(titleMusic);
                            }
                            else if (AllAButtonPressed() || AllStartButtonPressed())
                            {
                                soundBank.PlayCue("GunShot");
                                switch (thisGameObject.GameMenu.CurrentMenuOption)
                                {
                                    case Menu.MenuOption.NormalGame:
                                        // A new normal game resets every player and marks them
                                        // Dead, then starts at level 1 with the difficulty screen.
                                        // newNormalGame and the transition blinds are set here so
                                        // that the later screens can begin the game.
                                        newNormalGame = true;
                                        foreach (Player p in currentPlayers)
                                        {
                                            p.ResetPlayer();
                                            p.CurrentStatus = Player.Status.Dead;
                                        }
                                        thisGameObject.GameState = GameStates.DifficultyLevel;

                                        currentLevel.LevelNumber = 1;

                                        InitialTransitionBlinds();
                                        break;

                                    case Menu.MenuOption.TwoPlayerBattle:
                                        thisGameObject.GameState = GameStates.JoinBattle;
                                        break;

                                    case Menu.MenuOption.Credits:
                                        thisGameObject.GameState = GameStates.Credits;
                                        break;

                                    case Menu.MenuOption.HighScores:
                                        // loadHighScores tells the high-score code to read the
                                        // scores again for this visit.
                                        loadHighScores = true;
                                        thisGameObject.GameState = GameStates.HighScores;
                                        break;

                                    case Menu.MenuOption.Exit:
                                        thisGameObject.GameState = GameStates.Exit;
                                        break;

                                    case Menu.MenuOption.Help:
                                        thisGameObject.GameState = GameStates.Help;
                                        break;

                                    case Menu.MenuOption.Options:
                                        thisGameObject.GameState = GameStates.Options;
                                        break;

                                    case Menu.MenuOption.UnlockGame:
                                        thisGameObject.GameState = GameStates.UnlockGame;
                                        break;
                                }
                            }

                            // Up and down only step the enum value. The wrap-around checks further
                            // down bring an out-of-range value back into the menu in the same
                            // frame.
                            if (AllUpButtonPressed())
                            {
                                thisGameObject.GameMenu.CurrentMenuOption--;
                                soundBank.PlayCue("MenuClick");
                            }

                            if (AllDownButtonPressed())
                            {
                                thisGameObject.GameMenu.CurrentMenuOption++;
                                soundBank.PlayCue("MenuClick");
                            }

                            // Y sends a compose-message pane to the gamer at lastPlayerIndex when
                            // that gamer may use online sessions. Otherwise it shows the friend
                            // message for 3 seconds. With no gamer at that index, the indexer
                            // returns null and a single-pane sign-in that allows local profiles is
                            // shown instead. Any exception thrown by these Guide calls is caught
                            // and ignored.
                            if (AllYButtonPressed())
                            {
                                soundBank.PlayCue("GunShot");
                                try
                                {
                                    if (Gamer.SignedInGamers[lastPlayerIndex] != null)
                                    {
                                        if (Gamer.SignedInGamers[lastPlayerIndex].Privileges.AllowOnlineSessions == true)
                                            Guide.ShowComposeMessage(lastPlayerIndex, "You really should try the game Nasty, which you can find under Indie Games in the Game Marketplace tab. It's a whole lot of fun!", null);
                                        else
                                            showFriendMessage = 3;
                                    }
                                    else
                                    {
                                        Guide.ShowSignIn(1, false);
                                    }
                                }
                                catch (Exception)
                                {
                                    
                                }
                            }

                            //Side menu for trial version only
                            if (Guide.IsTrialMode == true)
                            {
                                if (AllXButtonPressed())
                                {
                                    soundBank.PlayCue("GunShot");
                                    thisGameObject.GameState = GameStates.UnlockGame;
                                }

                                if (thisGameObject.GameMenu.CurrentMenuOption > Menu.MenuOption.UnlockGame)
                                {
                                    thisGameObject.GameMenu.CurrentMenuOption = Menu.MenuOption.NormalGame;
                                }
                                else if (thisGameObject.GameMenu.CurrentMenuOption < Menu.MenuOption.NormalGame)
                                {
                                    thisGameObject.GameMenu.CurrentMenuOption = Menu.MenuOption.UnlockGame;
                                }
                            }
                            else
                            {
                                if (thisGameObject.GameMenu.CurrentMenuOption > Menu.MenuOption.Exit)
                                {
                                    thisGameObject.GameMenu.CurrentMenuOption = Menu.MenuOption.NormalGame;
                                }
                                else if (thisGameObject.GameMenu.CurrentMenuOption < Menu.MenuOption.NormalGame)
                                {
                                    thisGameObject.GameMenu.CurrentMenuOption = Menu.MenuOption.Exit;
                                }
                            }
                        }


                        break;

                    //Choose difficulty menu screen, selection options include easy, medium, hard. affects the number of continues
                    case GameStates.DifficultyLevel:
                        // The difficulty menu's input and transitions are handled in
                        // UpdateDifficulty.
                        UpdateDifficulty();
                        break;

                    //Choose starting Level screen, selection options include level numbers
                    case GameStates.StartingLevel:
                        // The starting-level menu is handled in UpdateStartingLevel.
                        UpdateStartingLevel();
                        break;

                    //actual gameplay
                    //animation and sounds
                    case GameStates.PreLoad:
                        // Nothing is updated while in PreLoad.
                        break;

                    case GameStates.Normal:
                    case GameStates.BattleMode:
                        // Normal play and battle mode share one presence value and one update
                        // routine, UpdateNormalGame, which receives both the GameTime and the
                        // elapsed seconds.
                        foreach (Microsoft.Xna.Framework.GamerServices.SignedInGamer gamer in SignedInGamer.SignedInGamers)
                        {
                            gamer.Presence.PresenceMode = GamerPresenceMode.SinglePlayer;
                        }
                        UpdateNormalGame(gameTime, elapsedTime);
                        break;

                    //pause screen has resume and exit options
                    case GameStates.Paused:
                    case GameStates.BattlePaused:
                        // The pause menu has two layers. Normally, up and down move between
                        // Resume, Help, Options and Quit, with wrap-around. Once Quit is chosen,
                        // showPauseConfirm switches input to a yes/no confirmation instead.
                        if (showPauseConfirm == false)
                        {
                            if (AllUpButtonPressed())
                            {
                                thisGameObject.GameMenu.CurrentPauseMenuOption--;
                                soundBank.PlayCue("MenuClick");
                            }

                            if (AllDownButtonPressed())
                            {
                                thisGameObject.GameMenu.CurrentPauseMenuOption++;
                                soundBank.PlayCue("MenuClick");
                            }
                            // X in trial mode looks up the signed-in gamer whose PlayerIndex
                            // matches lastPlayerIndex. A gamer signed in to Live is sent to the
                            // marketplace. Otherwise a buzzer plays and LiveRequired is set to 3
                            // seconds. The loop stops at the first match.
                            if (AllXButtonPressed() && Guide.IsTrialMode == true)
                            {
                                bool found = false;
                                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                                {
                                    if (gamer.PlayerIndex == lastPlayerIndex)
                                    {
                                        found = true;
                                        if (gamer.IsSignedInToLive)
                                        {
                                            soundBank.PlayCue("GunShot");
                                            Guide.ShowMarketplace(lastPlayerIndex);                                            
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("Buzzer");
                                            LiveRequired = 3;
                                        }
                                        break;
                                    }                                    
                                }
                                if (found == false)
                                {
                                    // No profile is signed in on that controller, so a one-pane
                                    // sign-in that requires online profiles is shown.
                                    Guide.ShowSignIn(1, true);
                                }
                            }
                            if (AllStartButtonPressed() || AllAButtonPressed())
                            {
                                switch (thisGameObject.GameMenu.CurrentPauseMenuOption)
                                {
                                    case Menu.PauseMenuOption.Resume:
                                        // Only when A resumes, each living player's stored
                                        // previous pad state is set to this frame's state. The
                                        // player's own input handling then sees A as already held
                                        // rather than newly pressed. Resuming with Start skips
                                        // this step.
                                        if (AllAButtonPressed())
                                        {
                                            //sets the gamepad state for all players that arent spectators
                                            foreach (Player p in currentPlayers)
                                            {
                                                if (p.CurrentStatus != Player.Status.Dead)
                                                {
                                                    // A null playerIndex matches none of the cases, so
                                                    // such a player is left unchanged.
                                                    switch (p.playerIndex)
                                                    {
                                                        case PlayerIndex.One:
                                                            p.SetPreviousGamePadState(player1GamePadState);
                                                            break;
                                                        case PlayerIndex.Two:
                                                            p.SetPreviousGamePadState(player2GamePadState);
                                                            break;
                                                        case PlayerIndex.Three:
                                                            p.SetPreviousGamePadState(player3GamePadState);
                                                            break;
                                                        case PlayerIndex.Four:
                                                            p.SetPreviousGamePadState(player4GamePadState);
                                                            break;
                                                    }
                                                }
                                            }
                                        }

                                        // Music resumes on every resume path. The state returned
                                        // to depends on which pause is active: Paused goes back to
                                        // Normal, and BattlePaused goes back to BattleMode.
                                        gameMusic.Resume();

                                        if (thisGameObject.GameState == GameStates.Paused)
                                        {
                                            thisGameObject.GameState = GameStates.Normal;
                                        }
                                        else
                                        {
                                            thisGameObject.GameState = GameStates.BattleMode;
                                        }
                                        break;

                                    case Menu.PauseMenuOption.Help:
                                        // The in-game variant of Help or Options is chosen to
                                        // match the mode being paused. When that screen is closed,
                                        // it can then return to the correct pause state.
                                        if (thisGameObject.GameState == GameStates.Paused)
                                        {
                                            thisGameObject.GameState = GameStates.HelpInGame;
                                        }
                                        else
                                        {
                                            thisGameObject.GameState = GameStates.BattleHelpInGame;
                                        }
                                        break;

                                    case Menu.PauseMenuOption.Options:
                                        if (thisGameObject.GameState == GameStates.Paused)
                                        {
                                            thisGameObject.GameState = GameStates.OptionsInGame;
                                        }
                                        else
                                        {
                                            thisGameObject.GameState = GameStates.BattleOptionsInGame;
                                        }
                                        break;

                                    case Menu.PauseMenuOption.Quit:
                                        // The confirmation takes over input from the next frame
                                        // on, because this branch runs only while showPauseConfirm
                                        // is false.
                                        showPauseConfirm = true;
                                        break;

                                }
                            }
                            else if (AllBButtonPressed())
                            {
                                // B resumes straight away, like choosing Resume, and moves the
                                // menu highlight back to Resume for the next pause.
                                soundBank.PlayCue("Descending");
                                gameMusic.Resume();
                                thisGameObject.GameMenu.CurrentPauseMenuOption = Menu.PauseMenuOption.Resume;
                                if (thisGameObject.GameState == GameStates.Paused)
                                {
                                    thisGameObject.GameState = GameStates.Normal;
                                }
                                else
                                {
                                    thisGameObject.GameState = GameStates.BattleMode;
                                }
                            }
                            // Wraps the pause selection between Resume and Quit in both
                            // directions.
                            if (thisGameObject.GameMenu.CurrentPauseMenuOption > Menu.PauseMenuOption.Quit)
                            {
                                thisGameObject.GameMenu.CurrentPauseMenuOption = Menu.PauseMenuOption.Resume;
                            }
                            else if (thisGameObject.GameMenu.CurrentPauseMenuOption < Menu.PauseMenuOption.Resume)
                            {
                                thisGameObject.GameMenu.CurrentPauseMenuOption = Menu.PauseMenuOption.Quit;
                            }
                        }
                        else //(showPauseConfirm == true)
                        {
                            //confirmation of exit to title, yes, no
                            if (AllAButtonPressed())
                            {
                                // Confirming from a normal game resets it and returns to the main
                                // menu. Confirming from battle resets the menu and returns to the
                                // battle lobby. In both cases the pause selection goes back to
                                // Resume.
                                if (thisGameObject.GameState == GameStates.Paused)
                                {
                                    showPauseConfirm = false;
                                    ResetGame(gameTime);
                                    gameMusic.Stop();
                                    thisGameObject.GameState = GameStates.MainMenu;
                                }
                                else
                                {
                                    showPauseConfirm = false;
                                    thisGameObject.GameMenu.Reset();
                                    gameMusic.Stop();
                                    thisGameObject.GameState = GameStates.BattleLobby;
                                }
                                thisGameObject.GameMenu.CurrentPauseMenuOption = Menu.PauseMenuOption.Resume;
                            }

                            // B cancels the confirmation and shows the pause menu again with its
                            // current selection.
                            if (AllBButtonPressed())
                            {
                                soundBank.PlayCue("Descending");
                                showPauseConfirm = false;
                            }
                        }
                        break;

                    case GameStates.Help:
                    case GameStates.BattleHelpInGame:
                    case GameStates.HelpInGame:
                        // A or Start steps through the help pages in a fixed cycle: HowToPlay,
                        // Controls, Items, ItemEffects1, ItemEffects2, Awards, Battle, and back to
                        // HowToPlay. The current page is stored in GameMenu.
                        if (AllAButtonPressed() || AllStartButtonPressed())
                        {
                            soundBank.PlayCue("GunShot");
                            switch (thisGameObject.GameMenu.CurrentHelpSubMenu)
                            {
                                case Menu.HelpSubMenuOption.HowToPlay:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.Controls;
                                    break;
                                case Menu.HelpSubMenuOption.Controls:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.Items;
                                    break;
                                case Menu.HelpSubMenuOption.Items:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.ItemEffects1;
                                    break;
                                case Menu.HelpSubMenuOption.ItemEffects1:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.ItemEffects2;
                                    break;
                                case Menu.HelpSubMenuOption.ItemEffects2:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.Awards;
                                    break;
                                case Menu.HelpSubMenuOption.Awards:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.Battle;
                                    break;
                                case Menu.HelpSubMenuOption.Battle:
                                    thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.HowToPlay;
                                    break;
                            }
                        }
                        else if (AllBButtonPressed() || AllBackButtonPressed())
                        {
                            // B or Back returns to where help was opened: Help goes to the main
                            // menu, BattleHelpInGame to the battle pause and HelpInGame to the
                            // normal pause. The page is reset so the next visit starts at
                            // HowToPlay.
                            soundBank.PlayCue("Descending");
                            if (thisGameObject.GameState == GameStates.Help)
                            {
                                thisGameObject.GameState = GameStates.MainMenu;
                            }
                            else if (thisGameObject.GameState == GameStates.BattleHelpInGame)
                            {
                                thisGameObject.GameState = GameStates.BattlePaused;
                            }
                            else
                            {
                                thisGameObject.GameState = GameStates.Paused;
                            }
                            thisGameObject.GameMenu.CurrentHelpSubMenu = Menu.HelpSubMenuOption.HowToPlay;
                        }

                        break;

                    case GameStates.Credits:
                        // The credits screen, including its exit, is handled in UpdateCredits.
                        UpdateCredits(elapsedTime);
                        break;

                    case GameStates.HighScores:
                        // Every exit key returns to the main menu. Only the cue differs: a gunshot
                        // for A or Start, and a descending sound for B or Back.
                        if (AllStartButtonPressed() || AllAButtonPressed())
                        {
                            soundBank.PlayCue("GunShot");
                            thisGameObject.GameState = GameStates.MainMenu;
                        }
                        else if (AllBackButtonPressed() || AllBButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.MainMenu;
                        }
                        break;

                    case GameStates.OptionsInGame:
                    case GameStates.BattleOptionsInGame:
                    case GameStates.Options:
                        // The three options states share this code and differ only in where they
                        // return. Stepping past Back wraps to SoundEffectVolume, and the reverse
                        // also wraps.
                        if (AllUpButtonPressed())
                        {
                            thisGameObject.GameMenu.CurrentOptionMenuOption--;
                            soundBank.PlayCue("MenuClick");
                        }
                        if (AllDownButtonPressed())
                        {
                            thisGameObject.GameMenu.CurrentOptionMenuOption++;
                            soundBank.PlayCue("MenuClick");
                        }

                        if (thisGameObject.GameMenu.CurrentOptionMenuOption > Menu.OptionsMenuOption.Back)
                        {
                            thisGameObject.GameMenu.CurrentOptionMenuOption = Menu.OptionsMenuOption.SoundEffectVolume;
                        }
                        else if (thisGameObject.GameMenu.CurrentOptionMenuOption < Menu.OptionsMenuOption.SoundEffectVolume)
                        {
                            thisGameObject.GameMenu.CurrentOptionMenuOption = Menu.OptionsMenuOption.Back;
                        }

                        switch (thisGameObject.GameMenu.CurrentOptionMenuOption)
                        {
                            case Menu.OptionsMenuOption.SoundEffectVolume:
                                // Each volume stays between 0 and VolumeLevel.Five. A press at
                                // either end is ignored, and every change is applied at once
                                // through the Set call. For example, Right at level Five leaves
                                // the volume unchanged.
                                if (AllLeftButtonPressed() && gameMusic.CurrentSoundEffectVolumeLevel > 0)
                                {
                                    gameMusic.CurrentSoundEffectVolumeLevel--;
                                    gameMusic.SetSoundEffectVolume(soundEffectCategory);
                                }
                                if (AllRightButtonPressed() && gameMusic.CurrentSoundEffectVolumeLevel < Music.VolumeLevel.Five)
                                {
                                    gameMusic.CurrentSoundEffectVolumeLevel++;
                                    gameMusic.SetSoundEffectVolume(soundEffectCategory);
                                }
                                break;

                            case Menu.OptionsMenuOption.MusicVolume:
                                if (AllLeftButtonPressed() && gameMusic.CurrentMusicVolumeLevel > 0)
                                {
                                    gameMusic.CurrentMusicVolumeLevel--;
                                    gameMusic.SetMusicVolume();
                                }
                                if (AllRightButtonPressed() && gameMusic.CurrentMusicVolumeLevel < Music.VolumeLevel.Five)
                                {
                                    gameMusic.CurrentMusicVolumeLevel++;
                                    gameMusic.SetMusicVolume();
                                }
                                break;

                            case Menu.OptionsMenuOption.Rumble:
                                // Left and right both toggle the rumble flag, which the per-frame
                                // rumble update at the top of Update reads.
                                if (AllLeftButtonPressed() || AllRightButtonPressed())
                                {
                                    thisGameObject.enableRumble = !thisGameObject.enableRumble;
                                }
                                break;
                        }

                        // Because && binds tighter than ||, A or Start leaves only when Back is
                        // highlighted, while the Back button or B leaves from any row. Each
                        // options state returns to its own origin, and the highlight is reset to
                        // the first row.
                        if ((AllStartButtonPressed() || AllAButtonPressed()) && thisGameObject.GameMenu.CurrentOptionMenuOption == Menu.OptionsMenuOption.Back || AllBackButtonPressed() || AllBButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            if (thisGameObject.GameState == GameStates.Options)
                            {
                                thisGameObject.GameState = GameStates.MainMenu;
                            }
                            else if (thisGameObject.GameState == GameStates.BattleOptionsInGame)
                            {
                                thisGameObject.GameState = GameStates.BattlePaused;
                            }
                            else if (thisGameObject.GameState == GameStates.OptionsInGame)
                            {
                                thisGameObject.GameState = GameStates.Paused;
                            }
                            thisGameObject.GameMenu.CurrentOptionMenuOption = Menu.OptionsMenuOption.SoundEffectVolume;
                        }
                        break;

                    case GameStates.UnlockGame:
                        // This is the countdown for the "Live required" notice set to 3 seconds
                        // below.
                        if (LiveRequired > 0)
                        {
                            LiveRequired -= elapsedTime;
                        }

                        // A uses the same gamer lookup as the pause menu's X. A gamer on Live is
                        // sent to the marketplace and back to the main menu, and an offline gamer
                        // gets the buzzer and the notice. With no gamer on lastPlayerIndex, an
                        // online-only sign-in is shown.
                        if (AllAButtonPressed())
                        {
                            bool found = false;
                            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                            {
                                if (gamer.PlayerIndex == lastPlayerIndex)
                                {
                                    found = true;
                                    if (gamer.IsSignedInToLive)
                                    {
                                        soundBank.PlayCue("GunShot");
                                        Guide.ShowMarketplace(lastPlayerIndex);
                                        thisGameObject.GameState = GameStates.MainMenu;
                                    }
                                    else
                                    {
                                        soundBank.PlayCue("Buzzer");
                                        LiveRequired = 3;
                                    }
                                    break;
                                }
                            }
                            if (found == false)
                            {
                                Guide.ShowSignIn(1, true);
                            }
                        }
                        else if (AllBackButtonPressed() || AllBButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.MainMenu;
                        }
                        break;

                    case GameStates.Join:
                    case GameStates.JoinBattle:
                        if (needTwoPlayerCounter > 0)
                        {
                            // Countdown for the "need two players" notice, which is shown
                            // elsewhere.
                            needTwoPlayerCounter -= elapsedTime; 
                        }

                        // Each pad is passed with this frame's and the previous frame's state, so
                        // UpdateJoin can compare the two for its own controller number from 1 to
                        // 4.
                        UpdateJoin(player1GamePadState, previousPlayer1GamePadState, 1, gameTime);
                        UpdateJoin(player2GamePadState, previousPlayer2GamePadState, 2, gameTime);
                        UpdateJoin(player3GamePadState, previousPlayer3GamePadState, 3, gameTime);
                        UpdateJoin(player4GamePadState, previousPlayer4GamePadState, 4, gameTime);

                        // Space counts only when it is down on both this frame and the previous
                        // one, so it must be held for at least two frames. It then joins the
                        // keyboard as player one on controller 1. player1Controller ends as 1 and
                        // the other three as null whenever currentPlayers has at least one entry.
                        // After that, Join loads the current level into normal play and JoinBattle
                        // goes to the lobby.
                        if (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyDown(Keys.Space))
                        {
                            foreach (Player p in currentPlayers)
                            {
                                player1Controller = 1;
                                player2Controller = null;
                                player3Controller = null;
                                player4Controller = null;
                                if (p.CurrentPlayerNumber == Player.PlayerNumber.PlayerOne)
                                {
                                    if (player1Controller == 1)
                                    {
                                        p.CurrentStatus = Player.Status.Normal;
                                        p.playerIndex = PlayerIndex.One;
                                    }
                                    break;
                                }
                            }
                            if (thisGameObject.GameState == GameStates.Join)
                            {
                                LoadLevelByLevelNumber(currentLevel.LevelNumber, this.Content, gameTime);
                                thisGameObject.GameState = GameStates.Normal;
                            }
                            else if (thisGameObject.GameState == GameStates.JoinBattle)
                            {
                                thisGameObject.GameState = GameStates.BattleLobby;
                            }
                        }

                        // Back leaves joining entirely: it clears every controller assignment and
                        // resets the level to 1, so the next normal game starts fresh.
                        if (AllBackButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.MainMenu;
                            player1Controller = null;
                            player2Controller = null;
                            player3Controller = null;
                            player4Controller = null;
                            currentLevel.LevelNumber = 1;
                        }
                        break;

                    case GameStates.GameOver:
                        // With no continues left, any of A, B, Start or Back ends the game: it is
                        // reset, the music stops and the main menu opens. Only the cue depends on
                        // the button.
                        if (thisGameObject.Continues <= 0)
                        {
                            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                            {
                                gamer.Presence.PresenceMode = GamerPresenceMode.GameOver;
                            }

                            if (AllAButtonPressed() || AllBButtonPressed() || AllStartButtonPressed() || AllBackButtonPressed())
                            {
                                if (AllAButtonPressed() || AllStartButtonPressed())
                                {
                                    soundBank.PlayCue("GunShot");
                                }
                                else
                                {
                                    soundBank.PlayCue("Descending");
                                }

                                ResetGame(gameTime);
                                gameMusic.Stop();
                                thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Continue;
                                thisGameObject.GameState = GameStates.MainMenu;
                            }
                        }
                        else
                        {
                            // With continues left, the menu offers Continue, ChangePlayers and
                            // Quit, with wrap-around, and Quit opens a yes/no confirmation.
                            // Continue and ChangePlayers each use one continue. For example, with
                            // Continues at 1, taking either leaves 0, so the next game over goes
                            // to the branch without continues.
                            if (showGameOverConfirm == false)
                            {
                                foreach (SignedInGamer gamer in Gamer.SignedInGamers)
                                {
                                    gamer.Presence.PresenceMode = GamerPresenceMode.GameOver;
                                }

                                if (AllAButtonPressed() || AllStartButtonPressed())
                                {
                                    switch (thisGameObject.GameMenu.CurrentGameOverOption)
                                    {
                                        case Menu.GameOverOption.Continue:
                                            // Continue reloads the current level and resets every
                                            // player. Players without a controller index are
                                            // marked Dead, so only players who have joined come
                                            // back. The music is also restarted.
                                            thisGameObject.GameState = GameStates.Normal;
                                            LoadLevelByLevelNumber(currentLevel.LevelNumber, this.Content, gameTime);
                                            currentLevel.LevelCleared = false;
                                            foreach (Player p in currentPlayers)
                                            {
                                                p.ResetPlayer();
                                                if (p.playerIndex == null)
                                                {
                                                    p.CurrentStatus = Player.Status.Dead;
                                                }
                                            }
                                            gameMusic.Play();
                                            thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Continue;
                                            thisGameObject.Continues--;
                                            break;

                                        case Menu.GameOverOption.ChangePlayers:
                                            // ChangePlayers reloads the level but goes to the join
                                            // screen with every player Dead, so controllers must
                                            // join again. Only the first two controller slots are
                                            // cleared here.
                                            thisGameObject.GameState = GameStates.Join;
                                            LoadLevelByLevelNumber(currentLevel.LevelNumber, this.Content, gameTime);
                                            currentLevel.LevelCleared = false;
                                            player1Controller = null;
                                            player2Controller = null;
                                            foreach (Player p in currentPlayers)
                                            {
                                                p.ResetPlayer();
                                                p.CurrentStatus = Player.Status.Dead;
                                            }
                                            thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Continue;
                                            thisGameObject.Continues--;
                                            break;

                                        case Menu.GameOverOption.Quit:
                                            showGameOverConfirm = true;
                                            break;
                                    }
                                }

                                if (AllUpButtonPressed())
                                {
                                    thisGameObject.GameMenu.CurrentGameOverOption--;
                                    // Moving the selection restarts the running total kept at the
                                    // top of Update.
                                    fTotalElapsedTime = 0;
                                    soundBank.PlayCue("MenuClick");
                                }

                                if (AllDownButtonPressed())
                                {
                                    thisGameObject.GameMenu.CurrentGameOverOption++;
                                    fTotalElapsedTime = 0;
                                    soundBank.PlayCue("MenuClick");
                                }

                                // Wraps the game-over selection between Continue and Quit.
                                if (thisGameObject.GameMenu.CurrentGameOverOption > Menu.GameOverOption.Quit)
                                {
                                    thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Continue;
                                }
                                else if (thisGameObject.GameMenu.CurrentGameOverOption < Menu.GameOverOption.Continue)
                                {
                                    thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Quit;
                                }
                            }
                            else //(showGameOverConfirm == true)
                            {
                                //confirmation of exit to title, yes, no
                                if (AllAButtonPressed())
                                {
                                    // Confirming quit resets the game and stops the music, then
                                    // goes to the main menu with the game-over selection back on
                                    // Continue.
                                    showGameOverConfirm = false;
                                    ResetGame(gameTime);
                                    gameMusic.Stop();
                                    thisGameObject.GameState = GameStates.MainMenu;
                                    thisGameObject.GameMenu.CurrentGameOverOption = Menu.GameOverOption.Continue;
                                }

                                if (AllBButtonPressed())
                                {
                                    // B cancels the quit confirmation and returns to the game-over
                                    // menu.
                                    soundBank.PlayCue("Descending");
                                    showGameOverConfirm = false;
                                }
                            }
                        }
                        break;

                    case GameStates.BattleLobby:
                        // UpdateLobby is called for every controller slot, including empty ones.
                        // Back or B returns to battle joining: it clears all controller
                        // assignments and sets all four players' win counts to zero, so a new
                        // match starts from scratch.
                        UpdateLobby(player1Controller, gameTime);
                        UpdateLobby(player2Controller, gameTime);
                        UpdateLobby(player3Controller, gameTime);
                        UpdateLobby(player4Controller, gameTime);
                        if (AllBackButtonPressed() || AllBButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.JoinBattle;

                            player1Controller = null;
                            player2Controller = null;
                            player3Controller = null;
                            player4Controller = null;

                            thisGameObject.CurrentBattle.Player1Wins = 0;
                            thisGameObject.CurrentBattle.Player2Wins = 0;
                            thisGameObject.CurrentBattle.Player3Wins = 0;
                            thisGameObject.CurrentBattle.Player4Wins = 0;
                        }
                        break;

                    case GameStates.BattleOver:
                        // Both exits go back to the lobby with ResetBattlePlayer. Only the cue
                        // differs. The win counts are left as they are here, unlike when backing
                        // out of the lobby.
                        if (AllStartButtonPressed() || AllAButtonPressed())
                        {
                            soundBank.PlayCue("GunShot");
                            thisGameObject.GameState = GameStates.BattleLobby;
                            ResetBattlePlayer();
                        }
                        else if (AllBackButtonPressed() || AllBButtonPressed())
                        {
                            soundBank.PlayCue("Descending");
                            thisGameObject.GameState = GameStates.BattleLobby;
                            ResetBattlePlayer();
                        }

                        break;
                }
            }

            // This must come after the switch, so that every handler in this frame compared
            // against the last frame's input. This frame's input then becomes "previous" for the
            // next frame.
            previousKeyboardState = keyboardState;
            previousPlayer1GamePadState = player1GamePadState;
            previousPlayer2GamePadState = player2GamePadState;
            previousPlayer3GamePadState = player3GamePadState;
            previousPlayer4GamePadState = player4GamePadState;

            // Saved here so that the trial-mode check at the top of the next frame can see a
            // change.
            previousTrialState = Guide.IsTrialMode;

            // Lets the base Game update its registered game components after this frame's logic.
            base.Update(gameTime);
        }
    }
}
