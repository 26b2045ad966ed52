/*
 * Advances one frame of level play for both the story game and battle mode. After pausing on a
 * lost controller, enforcing the trial cap and letting living players give lives to fallen
 * teammates, it branches on the level status. Starting counts down the intro and fades the
 * transition blinds. Ending awards end-of-level bonuses once, then waits out its timer and loads
 * the next level. Normal updates doors, items, players and enemies, resolves every collision and
 * decides level completion, battle wins and game over. Frames are linked through the fields
 * allDead, firstEnding, introSoundPlayed, preSaveComplete, preSaveHighScores, freezeTimer and
 * NewEnemyQueue.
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
using System.IO;
using System.Xml.Serialization;

namespace Nasty
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Main Update
        /// <summary>
        /// Main normal game update
        /// </summary>
        private void UpdateNormalGame(GameTime gameTime, float elapsed)
        {
            // levelTime builds up the seconds spent in this update; the Ending branch reads it to
            // grant the Speed bonus when the total is under 20 seconds.
            levelTime += elapsed;

            // Play is requested on every frame this method runs, not once per level; the
            // start-button branch below pauses gameMusic and the level-end, game-over and
            // battle-over paths stop it.
            gameMusic.Play();

            // A lost controller pauses play. Normal maps to Paused and any other state, battle
            // mode included, maps to BattlePaused. The rest of the method still runs for this
            // frame after the state changes.
            if (ControllerDisconnected() == true)
            {
                if (thisGameObject.GameState == GameStates.Normal)
                    thisGameObject.GameState = GameStates.Paused;
                else
                    thisGameObject.GameState = GameStates.BattlePaused;
            }

            //In trial mode the game should not let you go past level ten
            if (Guide.IsTrialMode == true)
            {
                // The level number only goes past 10 when the Ending branch increments it after
                // level 10. That same frame loads level 11, so this check catches it on the
                // following frame. The number is set back to 1 before ResetNormalGame runs.
                if (currentLevel.LevelNumber > 10)
                {
                    currentLevel.LevelNumber = 1;
                    thisGameObject.GameState = GameStates.ThanksForPlaying;
                    ResetNormalGame();
                    gameMusic.Stop();
                }
            }


            //can spend your lives to get new players into the game
            foreach (Player thisPlayer in currentPlayers)
            {
                // A donor qualifies only in the story game (GameState Normal), with a controller
                // assigned, at least one life and a status that is neither Dead nor NewLife. So a
                // player who is respawning cannot give a life away.
                if (thisGameObject.GameState == GameStates.Normal
                    && thisPlayer.playerIndex != null
                    && thisPlayer.Lives > 0
                    && thisPlayer.CurrentStatus != Player.Status.Dead
                    && thisPlayer.CurrentStatus != Player.Status.NewLife)
                {
                    // The four cases differ only in the pad state given to YPressed, so each donor
                    // is read from its own controller.
                    switch (thisPlayer.playerIndex)
                    {
                        case PlayerIndex.One:
                            if (thisPlayer.YPressed(player1GamePadState) == true)
                            {
                                // Picks the first other player in list order who has no lives left
                                // and is Dead. The break limits each Y press to reviving one
                                // teammate.
                                foreach (Player nextPlayer in currentPlayers)
                                {
                                    if (thisPlayer.playerIndex != nextPlayer.playerIndex
                                        && nextPlayer.Lives < 1
                                        && nextPlayer.CurrentStatus == Player.Status.Dead)
                                    {
                                        soundBank.PlayCue("Fanfare");
                                        // A transfer moves exactly one life. For example, a donor
                                        // with 3 lives and a dead teammate with 0 end with 2 and
                                        // 1, and the teammate is respawned through
                                        // ResetNewLife(false).
                                        thisPlayer.Lives--;
                                        nextPlayer.Lives++;
                                        nextPlayer.ResetNewLife(false);
                                        break;
                                    }
                                }
                            }
                            break;
                        case PlayerIndex.Two:
                            if (thisPlayer.YPressed(player2GamePadState) == true)
                            {
                                foreach (Player nextPlayer in currentPlayers)
                                {
                                    if (thisPlayer.playerIndex != nextPlayer.playerIndex
                                        && nextPlayer.Lives < 1
                                        && nextPlayer.CurrentStatus == Player.Status.Dead)
                                    {
                                        soundBank.PlayCue("Fanfare");
                                        thisPlayer.Lives--;
                                        nextPlayer.Lives++;
                                        nextPlayer.ResetNewLife(false);
                                        break;
                                    }
                                }
                            }
                            break;
                        case PlayerIndex.Three:
                            if (thisPlayer.YPressed(player3GamePadState) == true)
                            {
                                foreach (Player nextPlayer in currentPlayers)
                                {
                                    if (thisPlayer.playerIndex != nextPlayer.playerIndex
                                        && nextPlayer.Lives < 1
                                        && nextPlayer.CurrentStatus == Player.Status.Dead)
                                    {
                                        soundBank.PlayCue("Fanfare");
                                        thisPlayer.Lives--;
                                        nextPlayer.Lives++;
                                        nextPlayer.ResetNewLife(false);
                                        break;
                                    }
                                }
                            }
                            break;
                        case PlayerIndex.Four:
                            if (thisPlayer.YPressed(player4GamePadState) == true)
                            {
                                foreach (Player nextPlayer in currentPlayers)
                                {
                                    if (thisPlayer.playerIndex != nextPlayer.playerIndex
                                        && nextPlayer.Lives < 1
                                        && nextPlayer.CurrentStatus == Player.Status.Dead)
                                    {
                                        soundBank.PlayCue("Fanfare");
                                        thisPlayer.Lives--;
                                        nextPlayer.Lives++;
                                        nextPlayer.ResetNewLife(false);
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Level status picks the phase. Only the Normal branch moves players and checks
            // collisions; Starting and Ending just run timers, blinds and scoring.
            switch (currentLevel.LevelStatus)
            {
                case Level.LevelStatusEnum.Starting:
                    // introSoundPlayed latches the intro cue so it plays once per Starting phase.
                    // The Ending branch clears it so the next level's start plays the cue again.
                    if (introSoundPlayed == false)
                    {
                        soundBank.PlayCue("StartMusicNoShake");
                        introSoundPlayed = true;
                    }

                    // allDead is held false while the level starts. The Normal branch rebuilds it
                    // from scratch each frame anyway.
                    allDead = false;

                    // The timer falls by elapsed seconds, so a starting timer of 3 lasts about 3
                    // seconds regardless of frame rate.
                    currentLevel.StartingTimer -= 1f * elapsed;

                    // The blinds fade at 1/1.25 per second. From 1.0 at 60 frames per second that
                    // is about 0.0133 per frame, clear in about 75 frames. The last step can leave
                    // the value slightly below zero, which the greater-than-zero test then
                    // ignores.
                    if (transitionBlindTransparency > 0)
                        transitionBlindTransparency -= (elapsed / 1.25f);

                    // Once the timer reaches zero or below, play switches to Normal on the next
                    // frame and the blinds are reset for later use.
                    if (currentLevel.StartingTimer <= 0)
                    {
                        currentLevel.LevelStatus = Level.LevelStatusEnum.Normal;

                        ResetTransitionBlinds();
                    }
                    break;
                case Level.LevelStatusEnum.Ending:
                    // Enemies keep animating during Ending, but no collision checks run in this
                    // branch, so nothing here can hurt a player or be damaged.
                    introSoundPlayed = false;

                    foreach (Enemy thisEnemy in currentLevel.Enemies)
                    {
                        thisEnemy.Update(gameTime, levelBlocks, soundBank, currentPlayers, Content);
                    }

                    // The blinds start closing only in the last 1.5 seconds of the ending timer.
                    if (currentLevel.EndingTimer <= 1.5f)
                    {
                        MoveTransitionBlinds(elapsed);
                    }

                    //on the first frame of the end we will handle all the scoring
                    if (firstEnding == true)
                    {
                        // Runs once per level end, guarded by firstEnding. A player still in
                        // NewLife is first counted as Normal so they can earn bonuses. Dead
                        // players get no bonuses and no points.
                        for (int i = 0; i < currentPlayers.Count; i++)
                        {
                            if (currentPlayers[i].CurrentStatus == Player.Status.NewLife)
                                currentPlayers[i].CurrentStatus = Player.Status.Normal;

                            if (currentPlayers[i].CurrentStatus != Player.Status.Dead)
                            {
                                if (levelTime < 20f)
                                    currentPlayers[i].Bonuses.Speed = true;
                                // The Accuracy test holds when fewer than 5 shots missed. Fired 12
                                // and hit 8 gives 13 > 12, so it passes; fired 13 and hit 8 gives
                                // 13 > 13, so it fails. Zero shots fired never qualifies. Power
                                // shots can add several hits per shot, which only makes the test
                                // easier.
                                if (currentPlayers[i].ShotsHit + 5 > currentPlayers[i].ShotsFired
                                    && currentPlayers[i].ShotsFired != 0)
                                    currentPlayers[i].Bonuses.Accuracy = true;
                                // ItemCollector needs 5 or more items. Rampage needs a best kill
                                // streak of 10 or more.
                                if (currentPlayers[i].CurrentItemCount > 4)
                                    currentPlayers[i].Bonuses.ItemCollector = true;
                                if (currentPlayers[i].HighKillCounter > 9)
                                    currentPlayers[i].Bonuses.Rampage = true;


                                // Bonus points are added before CheckScore, so the score it checks
                                // already includes the bonuses.
                                currentPlayers[i].Score += currentPlayers[i].Bonuses.GetPoints();

                                // CheckScore runs only in the story game; battle states skip it.
                                if (thisGameObject.GameState != GameStates.BattleMode && thisGameObject.GameState != GameStates.BattlePaused)
                                    currentPlayers[i].CheckScore(soundBank);

                                // Clearing direction and speed stops scored players drifting while
                                // the ending plays out.
                                currentPlayers[i].CurrentDirection = Player.Direction.NA;
                                currentPlayers[i].PlayerSpeed = new Vector2(0f, 0f);
                            }
                        }
                        // firstEnding stays false until the next level is loaded below, so bonuses
                        // cannot be awarded twice.
                        firstEnding = false;
                    }

                    currentLevel.EndingTimer -= 1f * elapsed;

                    // When the timer runs out, the level advances only once preSaveComplete is
                    // true. Until then this block is skipped each frame and EndingTimer keeps
                    // falling below zero.
                    if (currentLevel.EndingTimer <= 0f)
                    {
                        if (preSaveComplete == true)
                        {

                            // Clearing preSaveComplete first makes the advance happen exactly once
                            // per true value.
                            preSaveComplete = false;
                            currentLevel.LevelCleared = true;
                            // The level number is incremented before SaveHighLevel and the load,
                            // so both work with the next level's number.
                            currentLevel.LevelNumber += 1;

                            SaveHighLevel();

                            // Levels run up to 100. Clearing level 100 gives 101, which skips
                            // loading and switches to EndStory with the end music played through
                            // MediaPlayer instead of the game music.
                            if (currentLevel.LevelNumber <= 100)
                            {
                                LoadLevelByLevelNumber(currentLevel.LevelNumber, Content, gameTime);
                                currentLevel.LevelCleared = false;
                                firstEnding = true;
                            }
                            else
                            {
                                thisGameObject.GameState = GameStates.EndStory;
                                gameMusic.Stop();
                                MediaPlayer.Play(endMusic);
                            }
                        }
                    }
                    break;
                case Level.LevelStatusEnum.Normal:

                    // The doom timer runs only in the story game, never on levels 29, 49, 69, 89,
                    // 99 or 100, and in trial mode only on level 10. For example, trial level 5
                    // skips it, trial level 10 runs it, and full-game level 29 skips it.
                    if ((currentLevel.LevelNumber == 10 || Guide.IsTrialMode == false)
                        && currentLevel.LevelNumber != 29 && currentLevel.LevelNumber != 49
                        && currentLevel.LevelNumber != 69 && currentLevel.LevelNumber != 89  && currentLevel.LevelNumber != 99 && currentLevel.LevelNumber != 100
                        && thisGameObject.GameState == GameStates.Normal)
                        currentLevel.UpdateDoom(elapsed, Content, soundBank, currentPlayers);

                    // While freezeTimer is positive, every enemy is flagged Frozen each frame and
                    // the timer counts down in seconds. Once it is zero or below, every enemy is
                    // unfrozen each frame. Enemies spawned this frame join the list only at the
                    // end of this branch, so they pick up the flag on the next frame.
                    if (freezeTimer > 0)
                    {
                        foreach (Enemy thisEnemy in currentLevel.Enemies)
                        {
                            thisEnemy.Frozen = true;
                        }
                        freezeTimer -= 1f * elapsed;
                    }
                    else
                    {
                        foreach (Enemy thisEnemy in currentLevel.Enemies)
                        {
                            thisEnemy.Frozen = false;
                        }
                    }

                    foreach (Door thisDoor in currentLevel.doors)
                    {
                        thisDoor.Update(elapsed, gameTime);
                    }

                    // The second argument to each item update is true only in BattleMode.
                    for (int itemIndex = 0; itemIndex < currentLevel.items.Count; itemIndex++)
                    {
                        if (thisGameObject.GameState != GameStates.BattleMode)
                        {
                            currentLevel.items[itemIndex].Update(gameTime, false, levelBlocks);
                        }
                        else
                        {
                            currentLevel.items[itemIndex].Update(gameTime, true, levelBlocks);
                        }
                    }

                    // Start pauses into Paused from the story game and into BattlePaused from
                    // anything else. The music is paused and fTotalElapsedTime is zeroed. The rest
                    // of this frame still runs.
                    if (AllStartButtonPressed() == true)
                    {
                        if (thisGameObject.GameState == GameStates.Normal)
                            thisGameObject.GameState = GameStates.Paused;
                        else
                            thisGameObject.GameState = GameStates.BattlePaused;

                        gameMusic.Pause();
                        fTotalElapsedTime = 0f;
                    }

                    // Players treat both BattleMode and BattlePaused as battle.
                    bool battleMode;
                    if (thisGameObject.GameState == GameStates.BattleMode || thisGameObject.GameState == GameStates.BattlePaused)
                        battleMode = true;
                    else
                        battleMode = false;

                    // Players move and collect items before the enemy pass, so the collision
                    // checks below use this frame's player positions.
                    for (int playerIndex = 0; playerIndex < currentPlayers.Count; playerIndex++)
                    {
                        currentPlayers[playerIndex].Update(gameTime, levelBlocks, soundBank, battleMode);
                        CheckItemCollision(currentPlayers[playerIndex]);
                    }

                    // allDead starts true and is cleared by any active enemy other than a
                    // DoomBolt, by any enemy with CreateEnemy set, or by a DoomBoltBoss warping
                    // in. It is read after the enemy loop to decide level completion.
                    allDead = true;

                    // Enemies are walked by index while nested foreach loops enumerate the same
                    // list. Spawns therefore go to NewEnemyQueue and are added after the loop,
                    // because changing a standard .NET list while a foreach walks it invalidates
                    // that enumerator.
                    for (int EnemyIndex = 0; EnemyIndex < currentLevel.Enemies.Count; EnemyIndex++)
                    {

                        //Special case for snake bosses.  You need to strip
                        //off how much damage the children are going to 
                        //take and apply it to the head too.


                        if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.SnakeBossHead)
                        {
                            // The head's TotalHitPoints is rebuilt every frame as its own hit
                            // points plus those of every active body piece. A head with 10 and
                            // active pieces with 5 and 7 gives 22.
                            currentLevel.Enemies[EnemyIndex].TotalHitPoints =
                            currentLevel.Enemies[EnemyIndex].HitPoints;


                            foreach (Enemy nextEnemy in currentLevel.Enemies)
                            {
                                if (nextEnemy.EnemyType == Enemy.enemyType.SnakeBossBody &&
                                    nextEnemy.CurrentState == Enemy.enemyState.Active)
                                {
                                    currentLevel.Enemies[EnemyIndex].TotalHitPoints += nextEnemy.HitPoints;
                                    // Every active body piece copies the head's direction and
                                    // position as its parent state each frame, before the head
                                    // itself moves in its Update below.
                                    nextEnemy.ParentDirection = currentLevel.Enemies[EnemyIndex].EnemyDirection;
                                    nextEnemy.ParentPosition = currentLevel.Enemies[EnemyIndex].CurrentPosition;
                                }
                            }
                        }

                        // Any enemy with AddWaypoint set appends a waypoint to every
                        // SnakeBossBody, active or not. The waypoint holds the enemy's direction
                        // and its Middle. The flag is cleared afterwards, so each request adds one
                        // waypoint.
                        if (currentLevel.Enemies[EnemyIndex].AddWaypoint == true)
                        {
                            //add the waypoints to the body pieces
                            foreach (Enemy nextEnemey in currentLevel.Enemies)
                            {
                                if (nextEnemey.EnemyType == Enemy.enemyType.SnakeBossBody)
                                    nextEnemey.Waypoints.Add(new Waypoint(currentLevel.Enemies[EnemyIndex].EnemyDirection, currentLevel.Enemies[EnemyIndex].Middle));
                            }
                            currentLevel.Enemies[EnemyIndex].AddWaypoint = false;

                        }
                        if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.SnakeBossHead)
                        {
                            // Every SnakeBossBody counts here whatever its state, so inactive
                            // pieces still take part in the nearest-distance search.
                            float? shortestDistance = null;
                            float thisDistance;
                            foreach (Enemy foundEnemy in currentLevel.Enemies)
                            {
                                if (foundEnemy.EnemyType == Enemy.enemyType.SnakeBossBody)
                                {
                                    //set how far away this child is
                                    thisDistance = ((currentLevel.Enemies[EnemyIndex].Middle) - foundEnemy.Middle).Length();
                                    //if its the first one set the variable
                                    if (!shortestDistance.HasValue)
                                        shortestDistance = thisDistance;
                                    //if its smaller than the last one found
                                    //set the shortest distance
                                    else if (thisDistance < shortestDistance)
                                        shortestDistance = thisDistance;
                                }
                            }
                            //if you never found an enemy child set it to zero
                            if (!shortestDistance.HasValue)
                                shortestDistance = 0f;
                            // For example, body pieces 30 and 45 units from the head's Middle give
                            // NearestChild 30. With no body pieces it is 0.
                            currentLevel.Enemies[EnemyIndex].NearestChild = shortestDistance.Value;
                        }
                        // The enemy updates after the snake bookkeeping above, so it sees this
                        // frame's TotalHitPoints, NearestChild and waypoints.
                        currentLevel.Enemies[EnemyIndex].Update(gameTime, levelBlocks, soundBank, currentPlayers, Content);

                        // This scan runs once for every enemy in the outer loop, so it repeats
                        // many times per frame. IsTail is only ever set true here, never cleared.
                        foreach (Enemy searchEnemy in currentLevel.Enemies)
                        {
                            if (searchEnemy.EnemyType == Enemy.enemyType.SnakeBossBody &&
                                searchEnemy.CurrentState == Enemy.enemyState.Active)
                            {
                                bool isTail = true;
                                foreach (Enemy checkEnemy in currentLevel.Enemies)
                                {
                                    // A body piece is the tail when no active enemy of any type
                                    // has a larger ChildNumber.
                                    if (searchEnemy.ChildNumber < checkEnemy.ChildNumber &&
                                        checkEnemy.CurrentState == Enemy.enemyState.Active)
                                    {
                                        isTail = false;
                                        break;
                                    }
                                }

                                if (isTail == true)
                                {
                                    searchEnemy.IsTail = true;
                                    // This break leaves the whole searchEnemy scan, not just the
                                    // inner loop. A snake head listed after the tail is therefore
                                    // not handled in that pass, though later passes of the outer
                                    // loop may reach it.
                                    break;
                                }

                            }
                            else if (searchEnemy.EnemyType == Enemy.enemyType.SnakeBossHead)
                            {
                                //make the body come out after the head is 
                                //destroyed
                                //one bit of body is always in
                                bool foundBody = false;
                                // For each body piece, a JustDetroyed flag is consumed only while
                                // the head's BodyDestroyedTimer is at zero or below. Consuming one
                                // resets the timer to 1200.
                                foreach (Enemy bodyEnemy in currentLevel.Enemies)
                                {
                                    if (searchEnemy.BodyDestroyedTimer <= 0
                                        && bodyEnemy.EnemyType == Enemy.enemyType.SnakeBossBody
                                        && bodyEnemy.JustDetroyed == true)
                                    {
                                        // After the first consumed flag, the timer is no longer at
                                        // zero or below. Other pieces destroyed in the same frame
                                        // keep their flag until the timer runs down again.
                                        searchEnemy.BodyDestroyedTimer = 1200f;
                                        bodyEnemy.JustDetroyed = false;
                                    }

                                    // foundBody records whether any SnakeBossBody is still active.
                                    if (bodyEnemy.EnemyType == Enemy.enemyType.SnakeBossBody
                                        && bodyEnemy.CurrentState == Enemy.enemyState.Active)
                                    {
                                        foundBody = true;
                                    }
                                }

                                //The head is the last one to die 
                                //when the body pieces are gone
                                if (foundBody == false && searchEnemy.EnemyType == Enemy.enemyType.SnakeBossHead)
                                {
                                    // With no active body piece left, the head becomes the tail.
                                    searchEnemy.IsTail = true;

                                }

                            }
                        }


                        // A pending spawn keeps the level open this frame. The number queued
                        // depends on the spawner: EnemyBox and EnemyBoxFire queue 1, GreenGhost 3,
                        // SnakeBossBody 4, DrSlug 6 or none, and RedGhost 1 or none.
                        if (currentLevel.Enemies[EnemyIndex].CreateEnemy == true)
                        {
                            allDead = false;

                            if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.EnemyBox ||
                                currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.EnemyBoxFire)
                            {
                                //add slugs to create
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));

                            }
                            else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.GreenGhost)
                            {
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                            }
                            else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.SnakeBossBody)
                            {
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                            }
                            else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.DrSlug)
                            {
                                // DrSlug spawns depend on living players. With one alive it queues
                                // six Create calls with argument 1. With two alive it queues three
                                // with argument 1 and three with argument 2. With none, three or
                                // four alive it queues nothing.
                                int playersAlive = 0;
                                foreach (Player thisPlayer in currentPlayers)
                                {
                                    if (thisPlayer.CurrentStatus != Player.Status.Dead)
                                        playersAlive++;
                                }

                                if (playersAlive == 1)
                                {
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                }
                                else if (playersAlive == 2)
                                {
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 2, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 2, thisGameObject.DifficultyLevel));
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 2, thisGameObject.DifficultyLevel));
                                }
                            }
                            else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.RedGhost)
                            {
                                //check first to see how many red ghosts 
                                //are on the screen
                                //only allow 5 at a time
                                int redGhostCount = 0;
                                // Every active red ghost, the spawner included if it is active, is
                                // counted, has its CreateEnemy cleared and gains 2 CoolDown. So at
                                // most one red ghost is queued per frame from this branch, and
                                // only while fewer than 5 are active. For example, 4 active gives
                                // one spawn and 5 active gives none.
                                foreach (Enemy checkEnemy in currentLevel.Enemies)
                                {
                                    if (checkEnemy.EnemyType == Enemy.enemyType.RedGhost &&
                                        checkEnemy.CurrentState == Enemy.enemyState.Active)
                                    {
                                        redGhostCount += 1;
                                        checkEnemy.CreateEnemy = false;
                                        checkEnemy.CoolDown += 2f;
                                    }
                                }
                                if (redGhostCount < 5)
                                    NewEnemyQueue.Add(currentLevel.Enemies[EnemyIndex].Create(Content, soundBank, 1, thisGameObject.DifficultyLevel));
                            }

                        }

                        // Dropped items are centred on the enemy's last texture. Position
                        // (100,200) with a 40 by 32 texture gives (120,216). They go straight into
                        // currentLevel.items, which is not being walked at this point.
                        if (currentLevel.Enemies[EnemyIndex].DropItems == true)
                        {
                            foreach (Item item in currentLevel.Enemies[EnemyIndex].ItemsToDrop)
                            {
                                Vector2 itemCenter = new Vector2(currentLevel.Enemies[EnemyIndex].CurrentPosition.X 
                                    + currentLevel.Enemies[EnemyIndex].LastEnemyTexture.Width / 2f,
                                    currentLevel.Enemies[EnemyIndex].CurrentPosition.Y 
                                    + currentLevel.Enemies[EnemyIndex].LastEnemyTexture.Height / 2f);

                                item.CurrentPosition = itemCenter;

                                currentLevel.items.Add(item);
                            }
                            // Clearing DropItems makes each drop list spawn once.
                            currentLevel.Enemies[EnemyIndex].DropItems = false;
                        }

                        // Only active enemies can collide with players or take player shots.
                        if (currentLevel.Enemies[EnemyIndex].CurrentState == Enemy.enemyState.Active)
                        {
                            //doom bolts are always guarding
                            if (currentLevel.Enemies[EnemyIndex].EnemyType != Enemy.enemyType.DoomBolt)
                                allDead = false;

                            for (int playerIndex = 0; playerIndex < currentPlayers.Count; playerIndex++)
                            {
                                if (currentPlayers[playerIndex].CurrentStatus != Player.Status.Dead)
                                {
                                    // Contact with a living player kills that player, extends the
                                    // doom timer and calls dismissDoom for that player.
                                    // playerIndex.Value requires that the player has a controller
                                    // index, since Nullable.Value throws when it is empty.
                                    if (CheckEnemyCollision(currentPlayers[playerIndex], currentLevel.Enemies[EnemyIndex]) == true)
                                    {
                                        currentPlayers[playerIndex].Killed(soundBank);
                                        currentLevel.ExtendDoom();
                                        dismissDoom(currentPlayers[playerIndex].playerIndex.Value);

                                        // A SlugShot is also destroyed by the contact, with null
                                        // passed as the killer.
                                        if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.SlugShot)
                                            currentLevel.Enemies[EnemyIndex].Killed(soundBank, null);
                                    }

                                    // A shot counts only while it is Active and its Cooldown is
                                    // zero or below.
                                    for (int shotIndex = 0; shotIndex < currentPlayers[playerIndex].PlayerShots.Count; shotIndex++)
                                    {
                                        if (currentPlayers[playerIndex].PlayerShots[shotIndex].CurrentState == PlayerShot.shotState.Active
                                            && currentPlayers[playerIndex].PlayerShots[shotIndex].Cooldown <= 0f)
                                        {
                                            if (CheckShotCollision(currentPlayers[playerIndex].PlayerShots[shotIndex], currentLevel.Enemies[EnemyIndex]) == true)
                                            {

                                                // A normal shot is spent on its first hit. A power
                                                // shot survives and is blocked by Cooldown for 0.2
                                                // seconds at shot speed 900, or 0.5 seconds
                                                // otherwise, before it can register again.
                                                if (currentPlayers[playerIndex].PlayerShots[shotIndex].PowerShot == false)
                                                    currentPlayers[playerIndex].PlayerShots[shotIndex].DestroyShot();
                                                else
                                                {
                                                    if (currentPlayers[playerIndex].CurrentShotSpeed == 900)
                                                        currentPlayers[playerIndex].PlayerShots[shotIndex].Cooldown = 0.2f;
                                                    else
                                                        currentPlayers[playerIndex].PlayerShots[shotIndex].Cooldown = 0.5f;
                                                }
                                                // ShotsHit rises on every registered hit, including
                                                // hits the enemy deflects and repeat power-shot
                                                // hits. It feeds the Accuracy bonus at level end.
                                                currentPlayers[playerIndex].ShotsHit++;

                                                // A DoomBoltBoss also counts hits in ShotCount, and
                                                // then takes normal damage through the final else
                                                // below.
                                                if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.DoomBoltBoss)
                                                    currentLevel.Enemies[EnemyIndex].ShotCount++;

                                                // A CannonBoss is hurt only by hits inside its
                                                // damage area; other hits just ping. While ShotCount
                                                // is below 4, an area hit only raises it. Once
                                                // ShotCount is 4, each area hit subtracts
                                                // CurrentShotPower. For example, ShotCount 2 becomes
                                                // 3 and no damage is done.
                                                if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.CannonBoss)
                                                {
                                                    if (CheckShotDamageAreaCollision(currentPlayers[playerIndex].PlayerShots[shotIndex], currentLevel.Enemies[EnemyIndex]) == true)
                                                    {
                                                        if (currentLevel.Enemies[EnemyIndex].ShotCount < 4)
                                                        {
                                                            currentLevel.Enemies[EnemyIndex].ShotCount++;
                                                        }
                                                        else
                                                        {
                                                            currentLevel.Enemies[EnemyIndex].HitPoints -= currentPlayers[playerIndex].CurrentShotPower;
                                                        }

                                                        // Every damage-area hit raises TurnAroundCounter and
                                                        // calls IsShot, whether or not hit points were
                                                        // taken.
                                                        currentLevel.Enemies[EnemyIndex].TurnAroundCounter++;

                                                        currentLevel.Enemies[EnemyIndex].IsShot();
                                                        // A kill pays the enemy's Points to the shooter,
                                                        // extends the shooter's kill streak and updates
                                                        // their best streak. Killed is then given the
                                                        // shooter's index.
                                                        if (currentLevel.Enemies[EnemyIndex].HitPoints < 1)
                                                        {
                                                            currentPlayers[playerIndex].Score += currentLevel.Enemies[EnemyIndex].Points;
                                                            currentPlayers[playerIndex].CurrentKillCounter++;
                                                            if (currentPlayers[playerIndex].CurrentKillCounter > currentPlayers[playerIndex].HighKillCounter)
                                                                currentPlayers[playerIndex].HighKillCounter = currentPlayers[playerIndex].CurrentKillCounter;
                                                            currentLevel.Enemies[EnemyIndex].Killed(soundBank, currentPlayers[playerIndex].playerIndex);
                                                        }
                                                        else
                                                        {
                                                            soundBank.PlayCue("EnemyHit");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        soundBank.PlayCue("MetalPing");
                                                    }
                                                }
                                                else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.DoomBolt)
                                                {
                                                    // Hits on a DoomBolt cost it no hit points here.
                                                    // They trigger IsShot and the hit cue and set its
                                                    // CoolDown to 1.
                                                    currentLevel.Enemies[EnemyIndex].IsShot();
                                                    soundBank.PlayCue("EnemyHit");
                                                    currentLevel.Enemies[EnemyIndex].CoolDown = 1;
                                                }
                                                else if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.SnakeBossHead
                                                    || currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.GreenGhost)
                                                {
                                                    //head of snake boss or green ghost

                                                    currentLevel.Enemies[EnemyIndex].AllowDamage = true;

                                                    // Damage is allowed by default and blocked by any
                                                    // active enemy that still shields the target. For a
                                                    // GreenGhost that is any active GreenGhostSmall. For
                                                    // a snake head it is any active enemy with a larger
                                                    // ChildNumber.
                                                    foreach (Enemy searchEnemy in currentLevel.Enemies)
                                                    {
                                                        if (searchEnemy.CurrentState == Enemy.enemyState.Active)
                                                        {
                                                            if (currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.GreenGhost)
                                                            {
                                                                if (searchEnemy.EnemyType == Enemy.enemyType.GreenGhostSmall)
                                                                {
                                                                    currentLevel.Enemies[EnemyIndex].AllowDamage = false;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (searchEnemy.ChildNumber > currentLevel.Enemies[EnemyIndex].ChildNumber)
                                                                {
                                                                    currentLevel.Enemies[EnemyIndex].AllowDamage = false;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (currentLevel.Enemies[EnemyIndex].AllowDamage == true)
                                                    {
                                                        //is the the last body piece or supporter still out
                                                        DamageEnemy(EnemyIndex, playerIndex);
                                                    }
                                                    else
                                                        soundBank.PlayCue("MetalPing");

                                                }
                                                else
                                                {
                                                    // Every other enemy type, DoomBoltBoss included,
                                                    // takes damage through DamageEnemy, which is given
                                                    // the enemy and player list indexes rather than the
                                                    // objects.
                                                    DamageEnemy(EnemyIndex, playerIndex);
                                                }

                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Among enemies that are not active, only a DoomBoltBoss that is
                            // warping in keeps the level from completing.
                            if (currentLevel.Enemies[EnemyIndex].CurrentState == Enemy.enemyState.WarpIn
                                && currentLevel.Enemies[EnemyIndex].EnemyType == Enemy.enemyType.DoomBoltBoss)
                            {
                                allDead = false;
                            }
                        }


                        // Enemy shots are checked for every enemy in the list, whatever its state,
                        // so shots already fired remain deadly. A LightningBolt is not destroyed
                        // on a hit and can kill several players in one frame.
                        foreach (Enemy_Shot enemyShot in currentLevel.Enemies[EnemyIndex].enemyShots)
                        {

                            foreach (Player thisPlayer in currentPlayers)
                            {
                                if (thisPlayer.CurrentStatus != Player.Status.Dead)
                                {
                                    if (CheckEnemyShotCollision(thisPlayer, enemyShot) == true)
                                    {
                                        if (enemyShot.CurrentShotType != Enemy_Shot.ShotType.LightningBolt)
                                            enemyShot.DestroyShot();
                                        thisPlayer.Killed(soundBank);
                                        currentLevel.ExtendDoom();
                                        dismissDoom(thisPlayer.playerIndex.Value);
                                    }
                                }
                            }

                        }


                    }

                    // Player-versus-player shots are resolved only in BattleMode, so BattlePaused
                    // skips them. A target must have Normal status, so players who are dead or
                    // respawning cannot be hit.
                    if (thisGameObject.GameState == GameStates.BattleMode)
                    {
                        foreach (Player searchPlayer in currentPlayers)
                        {
                            foreach (PlayerShot searchShot in searchPlayer.PlayerShots)
                            {
                                if (searchShot.CurrentState == PlayerShot.shotState.Active)
                                {
                                    foreach (Player checkPlayer in currentPlayers)
                                    {
                                        if (searchPlayer.playerIndex != checkPlayer.playerIndex &&
                                            checkPlayer.CurrentStatus == Player.Status.Normal)
                                        {
                                            if (CheckBattlePlayerShotCollision(searchShot, checkPlayer) == true)
                                            {
                                                // In every battle type except 1, the victim gets the
                                                // lost life back, so deaths never use up lives. The
                                                // shooter gains a kill and 500 points.
                                                checkPlayer.Killed(soundBank);
                                                if (thisGameObject.CurrentBattle.BattleTypeIndex != 1)
                                                    checkPlayer.Lives++;
                                                searchShot.DestroyShot();
                                                searchPlayer.Kills++;
                                                searchPlayer.Score += 500;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Level completion applies only to the story game. If allDead is still true
                    // here, no enemy other than a DoomBolt is active, so any enemies warped out
                    // below are DoomBolts.
                    if (thisGameObject.GameState == GameStates.Normal)
                    {
                        //make the level normal when the player killed
                        //all the enemies
                        if (allDead == true)
                        {
                            
                            foreach (Enemy thisEnemy in currentLevel.Enemies)
                            {
                                if (thisEnemy.CurrentState == Enemy.enemyState.Active)
                                {
                                    thisEnemy.CurrentState = Enemy.enemyState.WarpOut;
                                    soundBank.PlayCue("DoomWarp");
                                }
                            }
                            // Each closed exit door opens once, with a particle burst 20 units in
                            // from its left edge at half its height. Then any living player
                            // standing on the ground and touching an exit door ends the level.
                            foreach (Door searchDoor in currentLevel.doors)
                            {
                                if (searchDoor.CurrentState == Door.state.Closed &&
                                    searchDoor.CurrentType == Door.doorType.Exit)
                                {
                                    soundBank.PlayCue("DoorOpen");
                                    searchDoor.StartOpenAnimation();
                                    searchDoor.CurrentParticles.StartExplosion(new Vector2(searchDoor.CurrentPosition.X + 20,
                                        searchDoor.CurrentPosition.Y + searchDoor.DoorSize.Height / 2));
                                    searchDoor.CurrentState = Door.state.Open;
                                }

                                foreach (Player thisPlayer in currentPlayers)
                                {
                                    if (thisPlayer.CurrentStatus != Player.Status.Dead)
                                    {
                                        if (thisPlayer.OnGround == true && CheckDoorCollision(thisPlayer, searchDoor) == true &&
                                            searchDoor.CurrentType == Door.doorType.Exit)
                                        {
                                            // Setting Ending hands the next frame to the Ending
                                            // branch, which does the scoring and advances the
                                            // level.
                                            currentLevel.LevelStatus = Level.LevelStatusEnum.Ending;
                                            currentLevel.HideLevelNumber = false;
                                            allDead = false;
                                            soundBank.PlayCue("VictoryMusic");

                                        }
                                    }
                                }
                            }

                            // Level 100 ends as soon as the enemies are cleared, without a player
                            // reaching a door.
                            if (currentLevel.LevelNumber == 100)
                            {
                                currentLevel.LevelStatus = Level.LevelStatusEnum.Ending;
                                allDead = false;
                            }
                        }
                    }

                    //add queued enemies
                    foreach (Enemy thisEnemy in NewEnemyQueue)
                    {
                        // Spawns queued during the enemy loop join the level only now, after every
                        // foreach over Enemies has finished.
                        currentLevel.Enemies.Add(thisEnemy);
                    }

                    // Clearing the queue makes each queued enemy join the level once.
                    NewEnemyQueue.Clear();


                    //check to see if all players are dead
                    AllPlayersDead = true;

                    // AllPlayersDead is rebuilt every frame and is true only when no player is
                    // alive. The story game reads it below for game over; elimination battles
                    // count living players themselves.
                    foreach (Player playerCheck in currentPlayers)
                    {
                        if (playerCheck.CurrentStatus != Player.Status.Dead)
                        {
                            AllPlayersDead = false;
                            break;
                        }
                    }

                    //This is for the battle, 
                    //can handle multiple game types
                    if (thisGameObject.GameState == GameStates.BattleMode)
                    {
                        // Battle type 0 is won on kills, 1 by elimination and 2 on score. The
                        // target for types 0 and 2 comes from LifeAmounts at LifeAmountIndex.
                        switch (thisGameObject.CurrentBattle.BattleTypeIndex)
                        {
                            case 0:
                                //Kills Battle
                                foreach (Player thisPlayer in currentPlayers)
                                {
                                    // For example, a selected amount of 5 means the first player
                                    // to reach 5 kills wins.
                                    int killsForWin = thisGameObject.CurrentBattle.LifeAmounts[thisGameObject.CurrentBattle.LifeAmountIndex];

                                    // The loop does not stop at the first winner. Every player at
                                    // the target in the same frame is credited a win, and Winner
                                    // ends as the last of them in list order.
                                    if (thisPlayer.Kills >= killsForWin)
                                    {
                                        gameMusic.Stop();
                                        soundBank.PlayCue("Fanfare");

                                        thisGameObject.GameState = GameStates.BattleOver;
                                        // Winner is the player's number converted to an int. Only
                                        // the values 1 to 4 add to a win tally; any other value
                                        // sets Winner and records nothing.
                                        thisGameObject.CurrentBattle.Winner = Convert.ToInt32(thisPlayer.CurrentPlayerNumber);

                                        switch (thisGameObject.CurrentBattle.Winner)
                                        {
                                            case 1:
                                                thisGameObject.CurrentBattle.Player1Wins += 1;
                                                break;
                                            case 2:
                                                thisGameObject.CurrentBattle.Player2Wins += 1;
                                                break;
                                            case 3:
                                                thisGameObject.CurrentBattle.Player3Wins += 1;
                                                break;
                                            case 4:
                                                thisGameObject.CurrentBattle.Player4Wins += 1;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                break;
                            case 1:
                                //Elimination
                                int playersAlive = 0;
                                foreach (Player thisPlayer in currentPlayers)
                                {
                                    if (thisPlayer.CurrentStatus != Player.Status.Dead)
                                        playersAlive++;
                                }

                                // With exactly one player alive, that player wins, and the break
                                // stops after crediting them.
                                if (playersAlive == 1)
                                {
                                    gameMusic.Stop();
                                    soundBank.PlayCue("Fanfare");

                                    thisGameObject.GameState = GameStates.BattleOver;
                                    foreach (Player searchForWin in currentPlayers)
                                    {
                                        if (searchForWin.CurrentStatus != Player.Status.Dead)
                                        {
                                            thisGameObject.CurrentBattle.Winner = Convert.ToInt32(searchForWin.CurrentPlayerNumber);

                                            switch (thisGameObject.CurrentBattle.Winner)
                                            {
                                                case 1:
                                                    thisGameObject.CurrentBattle.Player1Wins += 1;
                                                    break;
                                                case 2:
                                                    thisGameObject.CurrentBattle.Player2Wins += 1;
                                                    break;
                                                case 3:
                                                    thisGameObject.CurrentBattle.Player3Wins += 1;
                                                    break;
                                                case 4:
                                                    thisGameObject.CurrentBattle.Player4Wins += 1;
                                                    break;
                                                default:
                                                    break;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (playersAlive == 0)
                                {
                                    // If the last players die in the same frame, the battle ends
                                    // with the game-over cue and Winner is left unchanged here.
                                    gameMusic.Stop();
                                    soundBank.PlayCue("GameOverBlip");

                                    thisGameObject.GameState = GameStates.BattleOver;
                                }

                                break;
                            case 2:
                                //score battle
                                foreach (Player thisPlayer in currentPlayers)
                                {
                                    // The score target is the selected amount times 1000, so 5
                                    // means the first player to reach 5000 points. As in the kills
                                    // battle, several players can be credited in one frame.
                                    int scoreForWin = thisGameObject.CurrentBattle.LifeAmounts[thisGameObject.CurrentBattle.LifeAmountIndex] * 1000;

                                    if (thisPlayer.Score >= scoreForWin)
                                    {
                                        gameMusic.Stop();
                                        soundBank.PlayCue("Fanfare");

                                        thisGameObject.GameState = GameStates.BattleOver;
                                        thisGameObject.CurrentBattle.Winner = Convert.ToInt32(thisPlayer.CurrentPlayerNumber);

                                        switch (thisGameObject.CurrentBattle.Winner)
                                        {
                                            case 1:
                                                thisGameObject.CurrentBattle.Player1Wins += 1;
                                                break;
                                            case 2:
                                                thisGameObject.CurrentBattle.Player2Wins += 1;
                                                break;
                                            case 3:
                                                thisGameObject.CurrentBattle.Player3Wins += 1;
                                                break;
                                            case 4:
                                                thisGameObject.CurrentBattle.Player4Wins += 1;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        // in the normal game when all players are dead
                        if (AllPlayersDead == true)
                        {
                            // preSaveHighScores gates the game-over handling, and clearing it
                            // first makes it run once. When the flag is false, a party that is all
                            // dead just waits here each frame.
                            if (preSaveHighScores == true)
                            {
                                preSaveHighScores = false;
                                gameMusic.Stop();
                                soundBank.PlayCue("GameOverBlip");
                                thisGameObject.GameState = GameStates.GameOver;
                                InitialTransitionBlinds();

                                // newHighScore and errorSaving are reset before saving, so they
                                // describe only this save attempt.
                                newHighScore = false;
                                errorSaving = false;

                                try
                                {
                                    foreach (Player thisPlayer in currentPlayers)
                                    {
                                        // Only players with a controller index save a score. The
                                        // name is the signed-in gamer's gamertag, or Guest when
                                        // the signed-in gamer entry for that index is null or has
                                        // an empty tag.
                                        if (thisPlayer.playerIndex != null)
                                        {
                                            string playerName = "Guest";
                                            SignedInGamer thisGamer = SignedInGamer.SignedInGamers[(PlayerIndex)thisPlayer.playerIndex];
                                            if (thisGamer != null && string.IsNullOrEmpty(thisGamer.Gamertag) == false)
                                            {
                                                playerName = thisGamer.Gamertag;
                                            }
                                            SaveScore(playerName, thisPlayer.Score);
                                        }
                                    }

                                }
                                catch (System.Exception)
                                {
                                    // Any exception stops the loop, so players after the failing
                                    // one are not saved, and errorSaving records the failure.
                                    errorSaving = true;
                                }
                            }
                        }
                    }
                    break;
            }

            // An open system guide pauses play after this frame's update has been applied. Normal
            // maps to Paused and BattleMode to BattlePaused; any other state is left as it is,
            // unlike the controller-disconnect check at the start.
            if (Guide.IsVisible == true)
            {
                if (thisGameObject.GameState == GameStates.Normal)
                    thisGameObject.GameState = GameStates.Paused;
                else if (thisGameObject.GameState == GameStates.BattleMode)
                    thisGameObject.GameState = GameStates.BattlePaused;
            }
        }
        #endregion
    }
}
