/*
 * Holds the shared state of a partial XNA Game class for a local game of up to four players:
 * graphics settings, audio engine and banks, per-device input snapshots, textures, fonts, timers,
 * flags and a high-score table. The constructor fixes a 1280x720 windowed back buffer, registers
 * the gamer services component and creates the level and the player and enemy lists. Initialize
 * then builds the audio engine and its banks, loads a few early textures, songs and the version
 * font, and initializes the level. Its base.Initialize call makes XNA run LoadContent, which
 * creates the four players, all marked Dead, and loads the remaining fonts, music helper and UI
 * and player textures.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Nasty {
    public partial class Game1 : Game {
        /// <summary>
        /// Start value of introMusicTimer; being slightly above zero, it differs from the 0.0f that
        /// every other timer field starts at.
        /// </summary>
        const float INITIAL_INTRO_MUSIC_TIMER = 0.000001f;

        /// <summary>
        /// Created in the constructor, since XNA needs the device manager to exist before
        /// Initialize runs.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        // audio
        AudioEngine audioEngine;
        /// <summary>
        /// Both banks are built on audioEngine in Initialize, so they are only usable after that
        /// call.
        /// </summary>
        WaveBank waveBank;
        SoundBank soundBank;
        Music gameMusic;
        /// <summary>
        /// Taken from the engine's "Default" category in Initialize and handed to gameMusic in
        /// LoadContent, which depends on Initialize having run first.
        /// </summary>
        AudioCategory soundEffectCategory;


        /// <summary>
        /// One keyboard state and one state per gamepad, with a matching previous-state field below
        /// for each device.
        /// </summary>
        KeyboardState keyboardState;
        GamePadState player1GamePadState;        
        GamePadState player2GamePadState;
        GamePadState player3GamePadState;
        GamePadState player4GamePadState;

        KeyboardState previousKeyboardState;
        GamePadState previousPlayer1GamePadState;
        GamePadState previousPlayer2GamePadState;
        GamePadState previousPlayer3GamePadState;
        GamePadState previousPlayer4GamePadState;

        PlayerIndex lastPlayerIndex;

        List<Block> levelBlocks;//blocks to use while in game
        List<Block> displayBlocks;//blocks to use while displaying graphics
        List<Player> currentPlayers;
        List<Enemy> NewEnemyQueue;
        Level currentLevel;
        /// <summary>
        /// 64 by 35 tiles of 16 pixels span 1024 by 560 pixels; placed at (128, 80) this is the
        /// same area as the level BackgroundRectangle set in LoadContent, leaving 128 pixel margins
        /// left and right and 80 top and bottom on the 1280x720 screen.
        /// </summary>
        Vector2 mapDisplayOffset = new Vector2(128, 80);
        Vector2 mapTileCount = new Vector2(64, 35);
        Vector2 mapTileSize = new Vector2(16, 16);

        Texture2D gameOverTitle;
        Texture2D BlackTexture;
        /// <summary>
        /// Eight slots, each null until a texture is stored in it.
        /// </summary>
        Texture2D[] t2dTiles = new Texture2D[8];
        Texture2D normalGameTitle;
        Texture2D joinBattle;
        Texture2D AButton;
        Texture2D AButtonSmall;
        Texture2D BButton;
        Texture2D BButtonSmall;
        Texture2D XButton;
        Texture2D StartButton;
        Texture2D BackButton;
        Texture2D guyStandingRight;
        Texture2D bobStandingLeft;
        Texture2D player3StandingLeft;
        Texture2D player4StandingRight;
        Texture2D player1LivesIcon;
        Texture2D player2LivesIcon;
        Texture2D player3LivesIcon;
        Texture2D player4LivesIcon;
        Texture2D titleBackground;
        Texture2D titleBackgroundLight;
        Texture2D MedalRed;
        Texture2D MedalBlue;
        Texture2D levelClearedBackground;
        Texture2D levelStartingBackground;
        Texture2D displayBlockTexture;
        Texture2D enterDoor;
        Texture2D disconnectBackground;
        Texture2D LoadingMessage;
        Texture2D SavingMessage;
        Texture2D GotNasty;
        Texture2D menuBar;
        Texture2D XButtonSmall;
        /// <summary>
        /// Set in the constructor to the full 1280x720 screen.
        /// </summary>
        Rectangle displayBlockDestination;
        Texture2D joinStartCancel;
        
        /// <summary>
        /// Created when the game object is constructed; its content is loaded in LoadContent.
        /// </summary>
        GameObject thisGameObject = new GameObject();

        SpriteFont versionSpriteFont;
        SpriteFont scoreSpriteFont;
        SpriteFont levelSpriteFont;
        SpriteFont menuSpriteFont;
        SpriteFont menuSelectedSpriteFont;
        SpriteFont readySpriteFont;
        SpriteFont completeSpriteFont;
        SpriteFont awardSpriteFont;
        SpriteFont continuesSpriteFont;
        SpriteFont newHighScoreSpriteFont;

        float fTotalElapsedTime = 0.0f;
        float freezeTimer = 0.0f;
        float introTimer = 0.0f;
        float endTimer = 0.0f;
        float thanksTimer = 0.0f;
        float needTwoPlayerCounter = 0.0f;
        float thanksAnimation = 0.0f;
        float introMusicTimer = INITIAL_INTRO_MUSIC_TIMER;
        float titleScreenTimer = 0.0f;
        float AButtonScale = 1.0f;
        float startButtonScale = 1.0f;
        float creditScroll = 0.0f;
        float levelTime = 0.0f;
        float transitionBlindTransparency = 1.0f;

        float LiveRequired = 0.0f;
        float showFriendMessage = 0.0f;

        bool AButtonScaleUp = true;
        bool startButtonScaleUp = true;
        bool allDead;
        bool firstEnding = true;
        bool loadHighScores = false;
        bool newHighScore = false;
        bool showPauseConfirm = false;
        bool showGameOverConfirm = false;
        bool storageUnplugged = false;
        bool introSoundPlayed = false;
        bool preSaveComplete = false;
        bool preSaveHighScores = false;
        bool AllPlayersDead = false;

        string PlayerOneHealthString = "";
        string PlayerOneScoreString = "";
        string PlayerTwoHealthString = "";
        string PlayerTwoScoreString = "";

        /// <summary>
        /// Null until a controller number is stored for that player slot.
        /// </summary>
        int? player1Controller = null;
        int? player2Controller = null;
        int? player3Controller = null;
        int? player4Controller = null;

        /// <summary>
        /// Ten rows of two strings each; every entry starts null.
        /// </summary>
        string[,] highScores = new string[10, 2];

        Song titleMusic;
        Song introMusic;
        Song endMusic;

        StorageDevice storageDevice;

        bool storageDeviceSelected = false;
        bool errorSaving = false;
        bool errorLoading = false;
        bool newNormalGame = false;
        bool introMusicPlaying = false;
        bool updateHighLevels = false;    
    
        Vector2 transitionBlind1Position;
        Vector2 transitionBlind2Position;
        Vector2 transitionBlind3Position;
        Vector2 transitionBlind4Position;
        Vector2 transitionBlind5Position;
        Vector2 transitionBlind6Position;

        Texture2D transitionBlindTexture;

        bool previousTrialState;

        /// <summary>
        /// Values set here use only the constructor, so nothing that needs the graphics device or
        /// loaded content may appear in it.
        /// </summary>
        public Game1() {
            this.Content.RootDirectory = "Content";

            // Registered before the signed-in gamer loop below, which reads gamer services data.
            Components.Add(new GamerServicesComponent(this));
            currentLevel = new Level();
            currentPlayers = new List<Player>();
            NewEnemyQueue = new List<Enemy>();

            graphics = new GraphicsDeviceManager(this);

            firstEnding = true;

            displayBlockDestination = new Rectangle(0, 0, 1280, 720);

            // The preferred size and windowed mode take effect when the device manager creates the
            // device.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.IsFullScreen = false;
            IsMouseVisible = true;

            // These assignments repeat the values the field initializers already gave, so the
            // flags start false even if those initializers change.
            storageDeviceSelected = false;
            loadHighScores = false;
            newHighScore = false;
            errorSaving = false;
            errorLoading = false;
            newNormalGame = false;
            storageUnplugged = false;
            introSoundPlayed = false;
            preSaveComplete = false;
            preSaveHighScores = false;
            AllPlayersDead = false;
            // Sets every signed-in gamer's presence mode to the enum value cast from the integer;
            // with no gamer signed in, the loop does nothing.
            foreach(SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                gamer.Presence.PresenceMode = (GamerPresenceMode)47;
            }

            // Keeps the Guide trial-mode value as it was at construction.
            previousTrialState = Guide.IsTrialMode;
        }

        protected override void Initialize() {
            // The engine is built first because the wave and sound banks on the next lines both
            // take it as an argument; these files are opened by path with their extensions rather
            // than through the content manager.
            audioEngine = new AudioEngine("Content\\sounds\\nastySounds.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\sounds\\WaveBank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\sounds\\SoundBank.xsb");

            // Loaded here, ahead of base.Initialize and therefore ahead of LoadContent, so these
            // textures, songs and the version font are available before the rest of the content.
            BlackTexture = Content.Load<Texture2D>("level_graphics\\Black");
            SavingMessage = Content.Load<Texture2D>("ui\\Saving");
            LoadingMessage = Content.Load<Texture2D>("ui\\Loading");
            GotNasty = Content.Load<Texture2D>("ui\\GotNasty");
            XButtonSmall = Content.Load<Texture2D>("ui\\XButtonSmall");
            titleMusic = Content.Load<Song>("sounds\\LevelMusic3");
            introMusic = Content.Load<Song>("sounds\\NewIntro");
            endMusic = Content.Load<Song>("sounds\\LevelMusic1");
            versionSpriteFont = Content.Load<SpriteFont>("fonts\\Version");


            // Instantiate the audio components.
            soundEffectCategory = audioEngine.GetCategory("Default");
            
            // create levels
            currentLevel.Initialize(Content);

            // Both flags start false each time Initialize runs.
            introMusicPlaying = false;
            updateHighLevels = false;

            // Initializes the registered components and then calls LoadContent, so everything
            // above is ready before LoadContent runs.
            base.Initialize();

        }        

        /// <summary>
        /// Runs after Initialize, when GraphicsDevice exists, which the SpriteBatch needs.
        /// </summary>
        protected override void LoadContent() {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //initialize player list
            Player guy = new Player(Player.PlayerNumber.PlayerOne);
            // Every player starts Dead, so no player is active until some later step changes that
            // status.
            guy.CurrentStatus = Player.Status.Dead;

            Player bob = new Player(Player.PlayerNumber.PlayerTwo);
            bob.CurrentStatus = Player.Status.Dead;

            Player player3 = new Player(Player.PlayerNumber.PlayerThree);
            player3.CurrentStatus = Player.Status.Dead;

            Player player4 = new Player(Player.PlayerNumber.PlayerFour);
            player4.CurrentStatus = Player.Status.Dead;

            // The add order fixes list positions: index 0 is player one through index 3 for player
            // four.
            currentPlayers.Add(guy);
            currentPlayers.Add(bob);
            currentPlayers.Add(player3);
            currentPlayers.Add(player4);

            //initialize levels
            currentLevel.BackgroundRectangle = new Rectangle(128, 80, 1024, 560);
            // Each font is loaded from the fonts folder of the content root set in the
            // constructor.
            scoreSpriteFont = Content.Load<SpriteFont>("fonts\\default");
            levelSpriteFont = Content.Load<SpriteFont>("fonts\\levelNumber");
            menuSpriteFont = Content.Load<SpriteFont>("fonts\\menu");
            menuSelectedSpriteFont = Content.Load<SpriteFont>("fonts\\MenuSelected");
            readySpriteFont = Content.Load<SpriteFont>("fonts\\Ready");
            completeSpriteFont = Content.Load<SpriteFont>("fonts\\Complete");
            awardSpriteFont = Content.Load<SpriteFont>("fonts\\Award");
            continuesSpriteFont = Content.Load<SpriteFont>("fonts\\Continue");
            newHighScoreSpriteFont = Content.Load<SpriteFont>("fonts\\NewHighScore");

            //initialize custom music class
            gameMusic = new Music(Content);
            // Uses soundEffectCategory, which is null unless Initialize already ran.
            gameMusic.SetSoundEffectVolume(soundEffectCategory);

            //initialize level editor objects
            thisGameObject.LoadContent(Content);

            // Loaded after the players and fonts; none of these textures is read during loading
            // itself.
            gameOverTitle = Content.Load<Texture2D>("ui\\GameOver");
            titleBackground = Content.Load<Texture2D>("ui\\NewBackground");
            titleBackgroundLight = Content.Load<Texture2D>("ui\\NewBackgroundLight");
            normalGameTitle = Content.Load<Texture2D>("ui\\NormalGame");
            joinBattle = Content.Load<Texture2D>("ui\\JoinBattle");
            AButton = Content.Load<Texture2D>("ui\\AButton");
            BButton = Content.Load<Texture2D>("ui\\BButton");
            XButton = Content.Load<Texture2D>("ui\\XButton");
            StartButton = Content.Load<Texture2D>("ui\\StartButton");
            BackButton = Content.Load<Texture2D>("ui\\BackButton");
            guyStandingRight = Content.Load<Texture2D>("player\\GuyStandingRight");
            bobStandingLeft = Content.Load<Texture2D>("player\\BobStandingLeft");
            player3StandingLeft = Content.Load<Texture2D>("player\\Player3StandingLeft");
            player4StandingRight = Content.Load<Texture2D>("player\\Player4StandingRight");
            player1LivesIcon = Content.Load<Texture2D>("player\\Player1LivesIcon");
            player2LivesIcon = Content.Load<Texture2D>("player\\Player2LivesIcon");
            player3LivesIcon = Content.Load<Texture2D>("player\\Player3LivesIcon");
            player4LivesIcon = Content.Load<Texture2D>("player\\Player4LivesIcon");
            MedalRed = Content.Load<Texture2D>("level_graphics\\MedalRed");
            MedalBlue = Content.Load<Texture2D>("level_graphics\\MedalBlue");
            levelClearedBackground = Content.Load<Texture2D>("ui\\LevelClearedBackground");
            levelStartingBackground = Content.Load<Texture2D>("ui\\LevelStartingBackground");
            joinStartCancel = Content.Load<Texture2D>("ui\\JoinStartCancel");
            AButtonSmall = Content.Load<Texture2D>("ui\\AButtonSmall");
            BButtonSmall = Content.Load<Texture2D>("ui\\BButtonSmall");
            transitionBlindTexture = Content.Load<Texture2D>("level_graphics\\TransitionBlind");
            enterDoor = Content.Load<Texture2D>("level_graphics\\enterDoor");
            disconnectBackground = Content.Load<Texture2D>("ui\\DisconnectBackground");
            menuBar = Content.Load<Texture2D>("ui\\MenuBar");
        }

        /// <summary>
        /// Marked Obsolete; when loadAllContent is true it replaces spriteBatch with a new one on
        /// the current device, and when false it does nothing.
        /// </summary>
        [Obsolete]
        protected void LoadGraphicsContent(bool loadAllContent) {
            if (loadAllContent)
            {
                spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            }
        }
        
    }
}
