/*
 * Draws the game's front-end screens through XNA's SpriteBatch: the main menu, options, difficulty
 * and starting-level pickers, help pages, credits, high scores, the purchase screen, the battle
 * lobby and the battle results. LoadContent must run first, because every draw method reads the
 * textures and fonts it assigns and builds source rectangles from their sizes. Each draw method
 * lays its art and text at fixed pixel positions on a 1280 by 720 layout. Most of them start by
 * painting titleBackground over the whole screen. Which row a menu highlights comes from the
 * Current* selection properties. The constructor and Reset put those on each menu's first entry,
 * callers change them between frames, and the draw methods only read them. The purchase screen
 * alone carries drawing state from frame to frame: it nudges its list of scrolling images upward
 * on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Nasty
{
    /// <summary>
    /// Holds the loaded menu art and fonts plus one cursor per menu, and renders one whole screen
    /// per draw call. None of the draw methods call Begin or End on the SpriteBatch. Each must
    /// therefore be called between the caller's own Begin and End. Every draw here uses layer depth
    /// 0, so what ends up on top follows call order under the caller's sort mode.
    /// </summary>
    public class Menu
    {
        #region Images

        /// <summary>
        /// All textures below stay null until LoadContent assigns them. The draw methods read their
        /// Width and Height to build source rectangles, so any draw call made before loading fails
        /// with a null reference.
        /// </summary>
        private Texture2D gameTitle;
        private Texture2D helpTitle;
        private Texture2D creditsTitle;
        private Texture2D controls;
        private Texture2D optionsTitle;
        /// <summary>
        /// Drawn five side by side as the volume meters in DrawOptions. The source rectangle for
        /// both images is cut from toggleOn's width and height.
        /// </summary>
        private Texture2D toggleOn;
        private Texture2D toggleOff;
        private Texture2D buyNowScreen;
        /// <summary>
        /// The full-size A and B images appear only on the purchase screen. The Small variants
        /// serve the help footer, the main menu hints and the lobby's change-players hint.
        /// </summary>
        private Texture2D AButton;
        private Texture2D BButton;
        private Texture2D AButtonSmall;
        private Texture2D BButtonSmall;
        private Texture2D highScores;
        private Texture2D titleBackground;
        private Texture2D lobbyTitle;
        private Texture2D battleResults;
        /// <summary>
        /// Winner portraits for DrawBattleOver, picked by winner numbers 1 to 4 in the order of
        /// these four fields and drawn at 1.5 times their size.
        /// </summary>
        private Texture2D guyJumping;
        private Texture2D bobJumping;
        private Texture2D player3Jumping;
        private Texture2D player4Jumping;
        private Texture2D XButton;
        private Texture2D XButtonSmall;
        private Texture2D YButtonSmall;
        private Texture2D RightTrigger;
        /// <summary>
        /// Arena previews for the lobby. DrawLobby maps battleLevelNumber 0 to BattleLevel1 and 9
        /// to BattleLevel10, and all ten are cut with a source rectangle sized from BattleLevel1.
        /// </summary>
        private Texture2D BattleLevel1;
        private Texture2D BattleLevel2;
        private Texture2D BattleLevel3;
        private Texture2D BattleLevel4;
        private Texture2D BattleLevel5;
        private Texture2D BattleLevel6;
        private Texture2D BattleLevel7;
        private Texture2D BattleLevel8;
        private Texture2D BattleLevel9;
        private Texture2D BattleLevel10;
        /// <summary>
        /// Header image of the purchase screen, drawn after the scrolling column so it stays on top
        /// of it.
        /// </summary>
        private Texture2D GetNastyTitle;
        /// <summary>
        /// Box drawn behind the value of the lobby setting being highlighted (type, level or the
        /// third row), at x 335.
        /// </summary>
        private Texture2D battleOptionBackground;
        private Texture2D difficultyTitle;
        private Texture2D startingLevelTitle;
        /// <summary>
        /// Arrows of the starting-level picker. The Off variants take their place when the number
        /// cannot move further in that direction.
        /// </summary>
        private Texture2D arrowUp;
        private Texture2D arrowDown;
        private Texture2D arrowUpOff;
        private Texture2D arrowDownOff;
        /// <summary>
        /// Highlight bars drawn behind the selected row, tinted white at 0.15 alpha so the
        /// background shows through. menuBar serves the main and difficulty menus, optionsBar the
        /// options rows and battleBar the lobby rows. Each is drawn at its own pixel size, not
        /// stretched.
        /// </summary>
        private Texture2D menuBar;
        private Texture2D optionsBar;
        private Texture2D battleBar;
        /// <summary>
        /// Panels placed under the help text at (150, 250) and under the high-score table at (410,
        /// 245), each at its own size.
        /// </summary>
        private Texture2D helpBackground;
        private Texture2D highScoresBackground;

        /// <summary>
        /// Twelve images for the purchase screen's rising column. LoadContent wraps each in a
        /// ScollableObject, 160 pixels below the previous one, in this numeric order.
        /// </summary>
        private Texture2D ScrollImage01;
        private Texture2D ScrollImage02;
        private Texture2D ScrollImage03;
        private Texture2D ScrollImage04;
        private Texture2D ScrollImage05;
        private Texture2D ScrollImage06;
        private Texture2D ScrollImage07;
        private Texture2D ScrollImage08;
        private Texture2D ScrollImage09;
        private Texture2D ScrollImage10;
        private Texture2D ScrollImage11;
        private Texture2D ScrollImage12;

        #endregion
    
        #region Fonts

        /// <summary>
        /// menuSpriteFont draws plain rows and menuSelectedSpriteFont the highlighted one. In every
        /// menu the highlighted row is also drawn about 5 pixels higher than its plain position.
        /// For example, Normal Game sits at y 150 plain and y 145 when selected.
        /// </summary>
        private SpriteFont menuSpriteFont;
        private SpriteFont menuSelectedSpriteFont;
        /// <summary>
        /// Small caption font for the button hints, the trial caption and the difficulty
        /// descriptions.
        /// </summary>
        private SpriteFont versionSpriteFont;
        /// <summary>
        /// Used for the high-score rows and also for the help body text and the purchase screen's
        /// feature list.
        /// </summary>
        private SpriteFont highScoreSpriteFont;
        /// <summary>
        /// Used for lobby names and win counts, the lobby's blue hint lines and the starting-level
        /// note.
        /// </summary>
        private SpriteFont lobbyPlayerInfo;
        /// <summary>
        /// Role and link lines of the credit roll. Group headings use menuSpriteFont instead.
        /// </summary>
        private SpriteFont creditsSubItem;
        private SpriteFont subMenuHeading;
        /// <summary>
        /// Large font used only for the number in the starting-level picker.
        /// </summary>
        private SpriteFont levelNumberSelect;

        #endregion

        #region Enums

        /// <summary>
        /// Rows of the main menu from top to bottom, numbered from 1. DrawMenu puts row n's plain
        /// text at y 100 + 50n: Normal Game is at 150 and Exit Game, row 7, at 450. UnlockGame, row
        /// 8 at y 500, is drawn only when TrialMode is true. If the cursor sits on it outside trial
        /// mode, no row is highlighted. A zero value names no member and would also leave every row
        /// plain.
        /// </summary>
        public enum MenuOption
        {
          NormalGame = 1,
          TwoPlayerBattle = 2,
          HighScores = 3,
          Options = 4,
          Help = 5,
          Credits = 6,
          Exit = 7,
          UnlockGame = 8,
        }

        /// <summary>
        /// Entries of the pause menu, numbered from 1. The constructor and Reset put the cursor on
        /// Resume.
        /// </summary>
        public enum PauseMenuOption
        {
            Resume =1,
            Options =2,
            Help =3,
            Quit =4,
        }

        /// <summary>
        /// Entries of the game-over menu, numbered from 1. The constructor and Reset put the cursor
        /// on Continue.
        /// </summary>
        public enum GameOverOption
        {
            Continue = 1,
            ChangePlayers = 2,
            Quit = 3,
        }

        /// <summary>
        /// Rows of DrawOptions from the top: Sound Effects Volume at y 300, Music Volume at 350,
        /// Rumble at 400 and Back at 450. The row matching the cursor is raised about 5 pixels in
        /// the selected font. A value outside 1 to 4 matches no case, and then no labels are drawn
        /// at all.
        /// </summary>
        public enum OptionsMenuOption
        {
            SoundEffectVolume = 1,
            MusicVolume = 2,
            Rumble = 3,
            Back = 4,
        }

        /// <summary>
        /// Rows of the lobby settings in draw order. Type is at y 300, Level at 340, the
        /// Kills/Lives/Score row at 380, Start Battle at 420 and Exit at 460. For Type, Level and
        /// Lives the lobby also draws battleOptionBackground behind that row's value. Start and
        /// Exit have no value box.
        /// </summary>
        public enum BattleMenuOption
        {
            Type = 1,
            Level = 2,
            Lives = 3,
            Start = 4,
            Exit = 5,
        }

        /// <summary>
        /// Help pages numbered 1 to 7, each drawn by its own case in DrawHelp. The help footer
        /// labels A as Next Page and B as Exit Help. Any value outside this range shows the panel
        /// and footer with no page content.
        /// </summary>
        public enum HelpSubMenuOption
        {
            HowToPlay = 1,
            Controls =2,
            Items =3,
            ItemEffects1 =4,
            ItemEffects2 = 5,
            Awards = 6,
            Battle = 7,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Main menu cursor, read only by DrawMenu to pick the highlighted row.
        /// </summary>
        public MenuOption CurrentMenuOption {get;set;}
        public GameOverOption CurrentGameOverOption { get; set; }
        public PauseMenuOption CurrentPauseMenuOption { get; set; }
        /// <summary>
        /// Options cursor, read by DrawOptions. It starts on SoundEffectVolume, the top row.
        /// </summary>
        public OptionsMenuOption CurrentOptionMenuOption { get; set; }
        /// <summary>
        /// Lobby cursor, read by DrawLobby to choose which of the five settings rows is highlighted
        /// and which value is drawn white.
        /// </summary>
        public BattleMenuOption CurrentBattleMenuOption { get; set; }
        /// <summary>
        /// Help page cursor, read by DrawHelp. The constructor sets it to HowToPlay.
        /// </summary>
        public HelpSubMenuOption CurrentHelpSubMenu { get; set; }

        #endregion

        /// <summary>
        /// Crop shared by every background draw: the top-left 1280 by 720 pixels of
        /// titleBackground, one full 720p screen. A larger background image is cut to this area
        /// rather than scaled down.
        /// </summary>
        private Rectangle titleBackgroundSource = new Rectangle(0, 0, 1280, 720);


        /// <summary>
        /// Scrolling images for DrawUnlockGame, moved in place on each of its calls. LoadContent
        /// appends twelve entries and nothing here removes any. A second LoadContent call therefore
        /// adds another twelve stacked on the first.
        /// </summary>
        private List<ScollableObject> currentScrollingObjects = new List<ScollableObject>();

        /// <summary>
        /// Puts each cursor on its enum's first entry, value 1, so every menu opens on its top row.
        /// Reset later sets the first five of these back to the same values.
        /// </summary>
        public Menu()
        {
            CurrentMenuOption = MenuOption.NormalGame;
            CurrentGameOverOption = GameOverOption.Continue;
            CurrentPauseMenuOption = PauseMenuOption.Resume;
            CurrentOptionMenuOption = OptionsMenuOption.SoundEffectVolume;
            CurrentBattleMenuOption = BattleMenuOption.Type;
            CurrentHelpSubMenu = HelpSubMenuOption.HowToPlay;
            
        }

        /// <summary>
        /// Loads every menu texture and font through the content pipeline, then builds the purchase
        /// screen's scrolling column. Asset names are paths under the ContentManager's root
        /// directory. A missing asset makes Load throw, which stops the rest of the loading and
        /// leaves later fields null. This must run before any draw method, and only once per Menu,
        /// because the scroll list is appended to rather than rebuilt.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            //Images
            gameTitle = content.Load<Texture2D>("ui/Title");
            helpTitle = content.Load<Texture2D>("ui/Help");
            creditsTitle = content.Load<Texture2D>("ui/Credits");
            controls = content.Load<Texture2D>("ui/Controls");
            optionsTitle = content.Load<Texture2D>("ui/Options");
            toggleOn = content.Load<Texture2D>("ui/toggleOn");
            toggleOff = content.Load<Texture2D>("ui/toggleOff");
            buyNowScreen = content.Load<Texture2D>("ui/buyNowScreen");
            AButton = content.Load<Texture2D>("ui/AButton");
            AButtonSmall = content.Load<Texture2D>("ui/AButtonSmall");
            BButton = content.Load<Texture2D>("ui/BButton");
            BButtonSmall = content.Load<Texture2D>("ui/BButtonSmall");
            YButtonSmall = content.Load<Texture2D>("ui/YButtonSmall");
            XButtonSmall = content.Load<Texture2D>("ui/XButtonSmall");
            RightTrigger = content.Load<Texture2D>("ui/Button_RightTrigger");
            highScores = content.Load<Texture2D>("ui/HighScores");
            // The main background used by every screen. titleBackgroundSource cuts its top-left
            // 1280 by 720 pixels.
            titleBackground = content.Load<Texture2D>("ui/NewBackground");
            lobbyTitle = content.Load<Texture2D>("ui/Lobby");
            XButton = content.Load<Texture2D>("ui/XButton");
            BattleLevel1 = content.Load<Texture2D>("ui/BattleLevel01");
            BattleLevel2 = content.Load<Texture2D>("ui/BattleLevel02");
            BattleLevel3 = content.Load<Texture2D>("ui/BattleLevel03");
            BattleLevel4 = content.Load<Texture2D>("ui/BattleLevel04");
            BattleLevel5 = content.Load<Texture2D>("ui/BattleLevel05");
            BattleLevel6 = content.Load<Texture2D>("ui/BattleLevel06");
            BattleLevel7 = content.Load<Texture2D>("ui/BattleLevel07");
            BattleLevel8 = content.Load<Texture2D>("ui/BattleLevel08");
            BattleLevel9 = content.Load<Texture2D>("ui/BattleLevel09");
            BattleLevel10 = content.Load<Texture2D>("ui/BattleLevel10");
            battleResults = content.Load<Texture2D>("ui/BattleResults");
            // The winner portraits come from the player folder, unlike the rest of the menu art,
            // which is under ui.
            guyJumping = content.Load<Texture2D>("player/GuyJumpingUpLeft");
            bobJumping = content.Load<Texture2D>("player/BobJumpingUpLeft");
            player3Jumping = content.Load<Texture2D>("player/Player3JumpingUpLeft");
            player4Jumping = content.Load<Texture2D>("player/Player4JumpingUpLeft");
            GetNastyTitle = content.Load<Texture2D>("ui/GetNasty");
            battleOptionBackground = content.Load<Texture2D>("ui/BattleOptionBackground");
            difficultyTitle = content.Load<Texture2D>("ui/Difficulty");
            startingLevelTitle = content.Load<Texture2D>("ui/Level");
            arrowUp = content.Load<Texture2D>("ui/arrowUp");
            arrowDown = content.Load<Texture2D>("ui/arrowDown");
            arrowUpOff = content.Load<Texture2D>("ui/arrowUpOff");
            arrowDownOff = content.Load<Texture2D>("ui/arrowDownOff");
            menuBar = content.Load<Texture2D>("ui/MenuBar");
            optionsBar = content.Load<Texture2D>("ui/OptionsBar");
            battleBar = content.Load<Texture2D>("ui/BattleBar");
            helpBackground = content.Load<Texture2D>("ui/HelpBackground");
            highScoresBackground = content.Load<Texture2D>("ui/HighScoresBackground");

            // The order here fixes the order of the scrolling column. ScrollImage01 starts at the
            // top and ScrollImage12 at the bottom.
            ScrollImage01 = content.Load<Texture2D>("ui/NastyScroll01");
            ScrollImage02 = content.Load<Texture2D>("ui/NastyScroll02");
            ScrollImage03 = content.Load<Texture2D>("ui/NastyScroll03");
            ScrollImage04 = content.Load<Texture2D>("ui/NastyScroll04");
            ScrollImage05 = content.Load<Texture2D>("ui/NastyScroll05");
            ScrollImage06 = content.Load<Texture2D>("ui/NastyScroll06");
            ScrollImage07 = content.Load<Texture2D>("ui/NastyScroll07");
            ScrollImage08 = content.Load<Texture2D>("ui/NastyScroll08");
            ScrollImage09 = content.Load<Texture2D>("ui/NastyScroll09");
            ScrollImage10 = content.Load<Texture2D>("ui/NastyScroll10");
            ScrollImage11 = content.Load<Texture2D>("ui/NastyScroll11");
            ScrollImage12 = content.Load<Texture2D>("ui/NastyScroll12");

            //Fonts
            menuSpriteFont = content.Load<SpriteFont>("fonts/menu");
            menuSelectedSpriteFont = content.Load<SpriteFont>("fonts/menuSelected");
            // Font asset names are under the fonts folder. Each is loaded once here and reused by
            // every draw call.
            versionSpriteFont = content.Load<SpriteFont>("fonts/Version");
            highScoreSpriteFont = content.Load<SpriteFont>("fonts/HighScore");
            lobbyPlayerInfo = content.Load<SpriteFont>("fonts/LobbyPlayerInfo");
            creditsSubItem = content.Load<SpriteFont>("fonts/CreditsSubItem");
            subMenuHeading = content.Load<SpriteFont>("fonts/SubMenuHeading");
            levelNumberSelect = content.Load<SpriteFont>("fonts/levelNumberSelect");
            
            // Builds the column for DrawUnlockGame: twelve images at x 900, with image n starting
            // at y 160 × (n − 1), so from 0 down to 1760. DrawUnlockGame moves them all up by the
            // same amount. Any image that passes above y -150 jumps back to 1760, the bottom slot
            // of this initial stack. The texture must be assigned before the first draw, because
            // DrawUnlockGame reads ItemTexture's width and height.
            ScollableObject object01 = new ScollableObject();
            object01.CurrentPosition = new Vector2(900, 0);
            object01.ItemTexture = ScrollImage01;
            currentScrollingObjects.Add(object01);

            ScollableObject object02 = new ScollableObject();
            object02.CurrentPosition = new Vector2(900, 160);
            object02.ItemTexture = ScrollImage02;
            currentScrollingObjects.Add(object02);

            ScollableObject object03 = new ScollableObject();
            object03.CurrentPosition = new Vector2(900, 320);
            object03.ItemTexture = ScrollImage03;
            currentScrollingObjects.Add(object03);

            ScollableObject object04 = new ScollableObject();
            object04.CurrentPosition = new Vector2(900, 480);
            object04.ItemTexture = ScrollImage04;
            currentScrollingObjects.Add(object04);

            ScollableObject object05 = new ScollableObject();
            object05.CurrentPosition = new Vector2(900, 640);
            object05.ItemTexture = ScrollImage05;
            currentScrollingObjects.Add(object05);

            ScollableObject object06 = new ScollableObject();
            object06.CurrentPosition = new Vector2(900, 800);
            object06.ItemTexture = ScrollImage06;
            currentScrollingObjects.Add(object06);

            ScollableObject object07 = new ScollableObject();
            object07.CurrentPosition = new Vector2(900, 960);
            object07.ItemTexture = ScrollImage07;
            currentScrollingObjects.Add(object07);

            ScollableObject object08 = new ScollableObject();
            object08.CurrentPosition = new Vector2(900, 1120);
            object08.ItemTexture = ScrollImage08;
            currentScrollingObjects.Add(object08);

            ScollableObject object09 = new ScollableObject();
            object09.CurrentPosition = new Vector2(900, 1280);
            object09.ItemTexture = ScrollImage09;
            currentScrollingObjects.Add(object09);

            ScollableObject object10 = new ScollableObject();
            object10.CurrentPosition = new Vector2(900, 1440);
            object10.ItemTexture = ScrollImage10;
            currentScrollingObjects.Add(object10);

            ScollableObject object11 = new ScollableObject();
            object11.CurrentPosition = new Vector2(900, 1600);
            object11.ItemTexture = ScrollImage11;
            currentScrollingObjects.Add(object11);

            ScollableObject object12 = new ScollableObject();
            object12.CurrentPosition = new Vector2(900, 1760);
            object12.ItemTexture = ScrollImage12;
            currentScrollingObjects.Add(object12);
            
        }

        /// <summary>
        /// Draws the title screen and main menu. Each row is drawn either highlighted or plain. A
        /// highlighted row has menuBar at x 480 three pixels above the text, and red text in
        /// menuSelectedSpriteFont 5 pixels higher than usual. A plain row is WhiteSmoke at its
        /// usual height. For example, with CurrentMenuOption at Credits, the bar lands at y 392 and
        /// the text at 395, while Help stays plain at 350. TrialMode adds the Unlock Full Game row
        /// and its X-button hint. A showFriendMessage above zero adds a two-line red notice.
        /// </summary>
        public void DrawMenu(SpriteBatch spriteBatch, bool TrialMode, float showFriendMessage)
        {
            // The title is cut at its full size, so the art sets its own footprint from (128, 80).
            Rectangle gameTitleSource = new Rectangle(0, 0, gameTitle.Width, gameTitle.Height);
            // The background is drawn first so that everything after it lies on top, given
            // call-order sorting in the caller's Begin.
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(gameTitle, new Vector2(128,80), gameTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

            // Each block follows the same pattern 50 pixels further down. The selected row gets a
            // bar at 142 + 50k and text at 145 + 50k. The plain row gets text at 150 + 50k.
            if (this.CurrentMenuOption == MenuOption.NormalGame)
            {
                // The tint is white with 0.15 alpha, so the bar shows as a faint band. Its
                // destination rectangle uses menuBar's own width and height, so the image is not
                // stretched.
                spriteBatch.Draw(menuBar, new Rectangle(480, 142, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                // GameObject.DrawCentered is given 1280, the width of the background crop, plus
                // the row's y position, font and colour. The trailing true is passed the same way
                // on every call in this class.
                GameObject.DrawCentered("Normal Game", 1280, 145, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Normal Game", 1280, 150, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            if (this.CurrentMenuOption == MenuOption.TwoPlayerBattle)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 192, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("Battle Mode", 1280, 195, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Battle Mode", 1280, 200, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            if (this.CurrentMenuOption == MenuOption.HighScores)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 242, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("High Scores", 1280, 245, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("High Scores", 1280, 250, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            if (this.CurrentMenuOption == MenuOption.Options)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 292, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("Options", 1280, 295, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Options", 1280, 300, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            if (this.CurrentMenuOption == MenuOption.Help)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 342, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("Help", 1280, 345, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Help", 1280, 350, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            if (this.CurrentMenuOption == MenuOption.Credits)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 392, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("Credits", 1280, 395, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Credits", 1280, 400, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }
            // Exit Game is the last row drawn in every mode. Its plain text sits at 450, leaving y
            // 500 for the trial-only row below it.
            if (this.CurrentMenuOption == MenuOption.Exit)
            {
                spriteBatch.Draw(menuBar, new Rectangle(480, 442, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                GameObject.DrawCentered("Exit Game", 1280, 445, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
            }
            else
            {
                GameObject.DrawCentered("Exit Game", 1280, 450, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
            }

            // The purchase entry and its X-button shortcut appear only in trial mode. Outside it,
            // the menu ends at Exit Game.
            if (TrialMode)
            {
                if (this.CurrentMenuOption == MenuOption.UnlockGame)
                {
                    spriteBatch.Draw(menuBar, new Rectangle(480, 492, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawCentered("Unlock Full Game", 1280, 495, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
                }
                else
                {
                    GameObject.DrawCentered("Unlock Full Game", 1280, 500, Color.WhiteSmoke, this.menuSpriteFont, spriteBatch, true);
                }
                // The small X button at (320, 595) is drawn 5 pixels above its caption at (360,
                // 600), so the icon and text line up. The Trial Mode caption sits further right at
                // x 800.
                spriteBatch.Draw(XButtonSmall, new Vector2(320, 595), new Rectangle(0, 0, XButtonSmall.Width, XButtonSmall.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                GameObject.DrawFontWithShadow("Unlock Full Game", new Vector2(360, 600), Color.WhiteSmoke, versionSpriteFont, spriteBatch);
                GameObject.DrawFontWithShadow("Trial Mode", new Vector2(800, 600), Color.WhiteSmoke, versionSpriteFont, spriteBatch);
            }

            // The Tell A Friend hint is drawn in every mode, with its Y icon at x 130 and caption
            // at x 170. It follows the same 5-pixel offset as the other hints.
            spriteBatch.Draw(YButtonSmall, new Vector2(130, 595), new Rectangle(0, 0, YButtonSmall.Width, YButtonSmall.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            GameObject.DrawFontWithShadow("Tell A Friend", new Vector2(170, 600), Color.WhiteSmoke, versionSpriteFont, spriteBatch);

            // Any value above zero shows the notice, and zero or a negative value hides it. The
            // notice is drawn last, so it lies over the menu rows.
            if (showFriendMessage > 0)
            {
                GameObject.DrawCentered("Your account must be logged on to Xbox Live", 1280, 500, Color.Red, this.menuSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("in order to send a message to a friend.", 1280, 550, Color.Red, this.menuSpriteFont, spriteBatch, true);
            }
        }

        /// <summary>
        /// Draws a vertical credit roll where every line sits at a fixed y minus creditScroll.
        /// Raising creditScroll by 1 moves the whole roll up one pixel. For example, at
        /// creditScroll 300 the header is at y -200 and the last line at 1240, below a 720-high
        /// screen. With endCredits true the background is skipped, so the roll lands on whatever
        /// the caller drew beforehand.
        /// </summary>
        public void DrawCredits(SpriteBatch spriteBatch, int creditScroll, bool endCredits)
        {
            Rectangle creditsTitleSource = new Rectangle(0, 0, creditsTitle.Width, creditsTitle.Height);
            if (endCredits == false)
            {
                spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            }
            // The header is the first item of the roll, at x 200 and y 100 minus the scroll.
            spriteBatch.Draw(creditsTitle, new Vector2(200, 100 - creditScroll), creditsTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

            // Credits come in groups. A name in menuSpriteFont is followed by its roles in
            // creditsSubItem, 40 pixels apart, with a 100-pixel gap before the next group. This
            // overload of GameObject.DrawFontWithShadow takes the font first. Elsewhere in this
            // class the font is passed after the colour.
            GameObject.DrawFontWithShadow(menuSpriteFont, "Alex Marlow", new Vector2(200, 300 - creditScroll), Color.White, spriteBatch);

            GameObject.DrawFontWithShadow(creditsSubItem, "Game Design / Concept", new Vector2(200, 340 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Programming", new Vector2(200, 380 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "So-so Enemy Artwork", new Vector2(200, 420 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Level Artwork", new Vector2(200, 460 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Sound Effects", new Vector2(200, 500 - creditScroll), Color.White, spriteBatch);

            GameObject.DrawFontWithShadow(menuSpriteFont, "Sam Rivers", new Vector2(200, 600 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Main Character Artwork", new Vector2(200, 640 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Good Enemy Artwork", new Vector2(200, 680 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Level Artwork", new Vector2(200, 720 - creditScroll), Color.White, spriteBatch);

            GameObject.DrawFontWithShadow(menuSpriteFont, "Jordan Lake", new Vector2(200, 820 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Music & Intro/Exit Jingles", new Vector2(200, 860 - creditScroll), Color.White, spriteBatch);

            GameObject.DrawFontWithShadow(menuSpriteFont, "Media Militia", new Vector2(200, 960 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Menu Background Textures", new Vector2(200, 1000 - creditScroll), Color.White, spriteBatch);

            GameObject.DrawFontWithShadow(menuSpriteFont, "SoundSnap.com", new Vector2(200, 1100 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "Sound Effects", new Vector2(200, 1140 - creditScroll), Color.White, spriteBatch);

            // The link group keeps the same 40-pixel rhythm. These lines are drawn as plain text.
            GameObject.DrawFontWithShadow(menuSpriteFont, "Links", new Vector2(200, 1240 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "http://www.studio.example/", new Vector2(200, 1280 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "http://www.artist.example/", new Vector2(200, 1320 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "http://www.composer.example/", new Vector2(200, 1360 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "http://www.MediaMilitia.com", new Vector2(200, 1400 - creditScroll), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(creditsSubItem, "http://www.soundsnap.com", new Vector2(200, 1440 - creditScroll), Color.White, spriteBatch);

            // The final line sits at 1540 − creditScroll, so it reaches the top edge of the screen
            // when creditScroll equals 1540. A caller that ends the roll must scroll at least that
            // far for the last line to pass.
            GameObject.DrawFontWithShadow(menuSpriteFont, "Copyright 2009 Bright Pixel Studio", new Vector2(200, 1540 - creditScroll), Color.White, spriteBatch);
        }

        /// <summary>
        /// Draws the high-score table over a panel. Column 1 of each row goes at x 450 and column 0
        /// at x 700. Rows start at y 275 and move down 35 pixels each, so row 9 lands at 590.
        /// currentHighScores must have at least 10 rows and 2 columns, or indexing throws
        /// IndexOutOfRangeException. Rows past the tenth are never drawn.
        /// </summary>
        public void DrawHighScores(string[,] currentHighScores, SpriteBatch spriteBatch)
        {
            Rectangle highScoresSource = new Rectangle(0, 0, highScores.Width, highScores.Height);
            int y = 275;

            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(highScores, new Vector2(128, 80), highScoresSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            // The panel's top is at 245, so the first row sits 30 pixels inside it.
            spriteBatch.Draw(highScoresBackground, new Rectangle(410, 245, highScoresBackground.Width, highScoresBackground.Height), Color.White);

            // Exactly ten rows are drawn whatever the array holds. The count is fixed here, not
            // taken from the array's length.
            for (int row = 0; row < 10; row++)
            {
                // Column 1 is drawn on the left and column 0 on the right, so the array's column
                // order is the reverse of the on-screen order.
                GameObject.DrawFontWithShadow(currentHighScores[row, 1], new Vector2(450, y), Color.White, highScoreSpriteFont, spriteBatch);
                GameObject.DrawFontWithShadow(currentHighScores[row, 0], new Vector2(700, y), Color.White, highScoreSpriteFont, spriteBatch);

                // Example: row 0 at 275, row 1 at 310 and row 4 at 415.
                y += 35;
            }
        }

        /// <summary>
        /// Draws the options screen: four labels with the selected one highlighted, the rumble
        /// state, and a five-step meter each for sound-effect and music volume. soundEffectLevel
        /// and musicLevel run from 0 to 5, and each equals the count of lit toggles counted from
        /// the left. A value outside 0 to 5 matches no case, and then that meter is not drawn at
        /// all.
        /// </summary>
        public void DrawOptions(SpriteBatch spriteBatch, int musicLevel, int soundEffectLevel, int difficultyLevel, bool inGame, bool enableRumble)
        {
            Rectangle optionsTitleSource = new Rectangle(0, 0, optionsTitle.Width, optionsTitle.Height);
            Rectangle toggleSource = new Rectangle(0, 0, toggleOn.Width, toggleOn.Height);
            Rectangle battleOptionSource = new Rectangle(0, 0, battleOptionBackground.Width, battleOptionBackground.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(optionsTitle, new Vector2(128, 80), optionsTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            // Every case redraws all four labels. The selected one moves up about 5 pixels into
            // the red selected font and gets optionsBar at x 220, 2 to 3 pixels above its text.
            // Labels sit at x 250, left-aligned, unlike the centred main menu.
            switch (this.CurrentOptionMenuOption)
            {
                case OptionsMenuOption.SoundEffectVolume:
                    spriteBatch.Draw(optionsBar, new Rectangle(220, 292, optionsBar.Width, optionsBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawFontWithShadow("Sound Effects Volume", new Vector2(250, 295), Color.Red, menuSelectedSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Music Volume", new Vector2(250, 350), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Rumble", new Vector2(250, 400), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Back", new Vector2(250, 450), Color.White, menuSpriteFont, spriteBatch);
                    break;
                case OptionsMenuOption.MusicVolume:
                    spriteBatch.Draw(optionsBar, new Rectangle(220, 343, optionsBar.Width, optionsBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawFontWithShadow("Sound Effects Volume", new Vector2(250, 300), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Music Volume", new Vector2(250, 345), Color.Red, menuSelectedSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Rumble", new Vector2(250, 400), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Back", new Vector2(250, 450), Color.White, menuSpriteFont, spriteBatch);
                    break;
                case OptionsMenuOption.Rumble:
                    spriteBatch.Draw(optionsBar, new Rectangle(220, 392, optionsBar.Width, optionsBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawFontWithShadow("Sound Effects Volume", new Vector2(250, 300), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Music Volume", new Vector2(250, 350), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Rumble", new Vector2(250, 395), Color.Red, menuSelectedSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Back", new Vector2(250, 450), Color.White, menuSpriteFont, spriteBatch);
                    break;
                case OptionsMenuOption.Back:
                    spriteBatch.Draw(optionsBar, new Rectangle(220, 442, optionsBar.Width, optionsBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawFontWithShadow("Sound Effects Volume", new Vector2(250, 300), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Music Volume", new Vector2(250, 350), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Rumble", new Vector2(250, 400), Color.White, menuSpriteFont, spriteBatch);
                    GameObject.DrawFontWithShadow("Back", new Vector2(250, 445), Color.Red, menuSelectedSpriteFont, spriteBatch);
                    break;
            }

            // Horizontal base of the value column. The rumble text and the first toggle both start
            // at firstPosition + 650 = 720, and each further toggle sits 30 pixels to the right,
            // up to 840.
            float firstPosition = 70;

            // The rumble state is gray text on the Rumble row's y of 400, whichever row is
            // selected.
            if (enableRumble == true)
            {
                GameObject.DrawFontWithShadow("On", new Vector2(firstPosition + 650, 400), Color.Gray, menuSpriteFont, spriteBatch);
            }
            else
            {
                GameObject.DrawFontWithShadow("Off", new Vector2(firstPosition + 650, 400), Color.Gray, menuSpriteFont, spriteBatch);
            }

            // Vertical positions of the two meters, placed against their labels at y 300 and 350.
            float soundYPosition = 297;
            float musicYPosition = 349;
            // Each case lights that many toggles from the left and leaves the rest off. Example:
            // soundEffectLevel 3 draws toggleOn at x 720, 750 and 780, and toggleOff at 810 and
            // 840.
            switch (soundEffectLevel)
            {
                case 0:
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 1:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 2:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 3:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 4:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 5:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+740, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+770, soundYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
            }

            // Same five-slot layout as the sound meter, one row lower at musicYPosition. Example:
            // musicLevel 0 draws all five off and 5 draws all five on.
            switch (musicLevel)
            {
                case 0:
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 1:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 2:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 3:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 4:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOff, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 5:
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+650, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+680, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+710, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+740, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(toggleOn, new Vector2(firstPosition+770, musicYPosition), toggleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
            }
        }

        /// <summary>
        /// Draws the difficulty choice. Easy, Medium and Hard are centred at y 300, 350 and 400,
        /// and the selected one is raised 5 pixels on a menuBar. A one-line PowderBlue description
        /// for the current choice goes at y 500. difficultyLevel is compared with
        /// GameObject.DifficultyLevels values cast to int, so it must use that enum's numbering.
        /// Any other value leaves only the background and the title.
        /// </summary>
        public void DrawDifficulty(SpriteBatch spriteBatch, int difficultyLevel)
        {
            Rectangle difficultySource = new Rectangle(0, 0, difficultyTitle.Width, difficultyTitle.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(difficultyTitle, new Vector2(128, 80), difficultySource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            switch (difficultyLevel)
            {
                // Each case draws the bar 3 pixels above its highlighted text: 292 for Easy, 342
                // for Medium, 392 for Hard.
                case (int)GameObject.DifficultyLevels.Easy:
                    spriteBatch.Draw(menuBar, new Rectangle(480, 292, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawCentered("Easy", 1280, 295, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Medium", 1280, 350, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Hard", 1280, 400, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("More lives, easier enemies, less crying for your mommy.", 1280, 500, Color.PowderBlue, this.versionSpriteFont, spriteBatch, true);
                    break;
                case (int)GameObject.DifficultyLevels.Medium:
                    spriteBatch.Draw(menuBar, new Rectangle(480, 342, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawCentered("Easy", 1280, 300, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Medium", 1280, 345, Color.Red, this.menuSelectedSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Hard", 1280, 400, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("The game as it was intended.", 1280, 500, Color.PowderBlue, this.versionSpriteFont, spriteBatch, true);
                    break;
                case (int)GameObject.DifficultyLevels.Hard:
                    spriteBatch.Draw(menuBar, new Rectangle(480, 392, menuBar.Width, menuBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    GameObject.DrawCentered("Easy", 1280, 300, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Medium", 1280, 350, Color.White, this.menuSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Hard", 1280, 395, Color.Red, menuSelectedSpriteFont, spriteBatch, true);
                    GameObject.DrawCentered("Fewer continues and harder enemies. Hardcore only, cowards need not apply.", 1280, 500, Color.PowderBlue, this.versionSpriteFont, spriteBatch, true);
                    break;
            }

        }

        /// <summary>
        /// Draws the starting-level picker: the level number centred at y 300, an up arrow at y 275
        /// and a down arrow at y 480, plus a note at y 600. Each arrow is drawn either lit or in
        /// its Off form depending on whether the number can move that way.
        /// </summary>
        public void DrawStartingLevel(SpriteBatch spriteBatch, int levelNumber, int maxLevelNumber)
        {
            Rectangle startingLevelTitleSource = new Rectangle(0, 0, startingLevelTitle.Width, startingLevelTitle.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(startingLevelTitle, new Vector2(128, 80), startingLevelTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            // The up arrow is lit only when ten more levels still fall below maxLevelNumber.
            // Example: level 21 with a maximum of 40 gives 31 < 40, so it is lit. Level 31 gives
            // 41, so the Off arrow is shown. Because the test is strict, level 30 with a maximum
            // of 40 also shows it off.
            if (levelNumber + 10 < maxLevelNumber)
            {
                spriteBatch.Draw(arrowUp, new Vector2(585, 275), new Rectangle(0, 0, arrowUp.Width, arrowUp.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(arrowUpOff, new Vector2(585, 275), new Rectangle(0, 0, arrowUpOff.Width, arrowUpOff.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            }
            // The down arrow is dimmed only at exactly 1. Any other value, including 0 or a
            // negative number, shows it lit.
            if (levelNumber != 1)
            {
                spriteBatch.Draw(arrowDown, new Vector2(585, 480), new Rectangle(0, 0, arrowDown.Width, arrowDown.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(arrowDownOff, new Vector2(585, 480), new Rectangle(0, 0, arrowDownOff.Width, arrowDownOff.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            }
            // The number is centred with the large levelNumberSelect font. The arrows use fixed x
            // 585 and are not recentred for wide numbers.
            GameObject.DrawCentered(levelNumber.ToString(), 1280, 300, Color.White, this.levelNumberSelect, spriteBatch, true);
            GameObject.DrawCentered("For every 10 levels completed, a save point is created that can be continued from.", 1280, 600, Color.PowderBlue, this.lobbyPlayerInfo, spriteBatch, true);
        }

        /// <summary>
        /// Draws the help screen: a fixed panel, then the page chosen by CurrentHelpSubMenu, then
        /// the A/B footer. Each page has a red heading at (200, 260) and body lines about 40 pixels
        /// apart from y 310. The item pages build their Item objects on every call. Each item gets
        /// its type, loads its content from the passed ContentManager and is drawn with gameTime.
        /// The items are kept nowhere after the call.
        /// </summary>
        public void DrawHelp(SpriteBatch spriteBatch, ContentManager content, GameTime gameTime)
        {
            // The footer icons use the small A and B images, cut at their full size.
            Rectangle AButtonSourceRect = new Rectangle(0, 0, AButtonSmall.Width, AButtonSmall.Height);
            Rectangle BButtonSourceRect = new Rectangle(0, 0, BButtonSmall.Width, BButtonSmall.Height);
            Rectangle controlsSourceRect = new Rectangle(0, 0, controls.Width, controls.Height);
            Rectangle helpTitleSource = new Rectangle(0, 0, helpTitle.Width, helpTitle.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(helpTitle, new Vector2(128, 80), helpTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            // The panel sits under all page text, which starts 10 pixels below its top at y 260.
            spriteBatch.Draw(helpBackground, new Rectangle(150, 250, helpBackground.Width, helpBackground.Height), Color.White);

            switch (this.CurrentHelpSubMenu)
            {
                // Text-only page of six rules, from y 310 to 510 in 40-pixel steps.
                case HelpSubMenuOption.HowToPlay:
                    GameObject.DrawFontWithShadow("How to Play", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Shoot enemies to kill them. Some require multiple shots.", new Vector2(200, 310), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Avoid enemies and the things they shoot.", new Vector2(200, 350), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Kill all enemies to open a door to the next level.", new Vector2(200, 390), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Lose all your lives and the game is over.", new Vector2(200, 430), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Complete all levels to win the game and save the world.", new Vector2(200, 470), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Take too long on a level and a Doom Bolt will appear to motivate you to finish faster.", new Vector2(200, 510), Color.White, spriteBatch);
                    break;
                // Six control lines on the same 40-pixel grid.
                case HelpSubMenuOption.Controls:
                    GameObject.DrawFontWithShadow("Controls", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Walk using the D-Pad or Left Analog Stick.", new Vector2(200, 310), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Aim your gun using the D-Pad or Left Analog Stick.", new Vector2(200, 350), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Press Down to duck.", new Vector2(200, 390), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "The longer you hold down A, the higher you will jump.", new Vector2(200, 430), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "When playing with 2 players, press Y to Gift a dead player a life.", new Vector2(200, 470), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Hold LT to stay in place, allowing you to aim your gun without moving.", new Vector2(200, 510), Color.White, spriteBatch);

                    // The controller image goes at (550, 100), above the panel and beside the
                    // title, rather than inside the text area.
                    spriteBatch.Draw(controls, new Vector2(550, 100), controlsSourceRect, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;

                // Four rule lines end at y 430, leaving room below for the sample item grid.
                case HelpSubMenuOption.Items:
                    GameObject.DrawFontWithShadow("Items", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Walk over an item to collect it.", new Vector2(200, 310), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Fruits and gems give you points. Other items have special effects.", new Vector2(200, 350), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Item effects last until you die.", new Vector2(200, 390), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Score 10,000 points to get a new life.", new Vector2(200, 430), Color.White, spriteBatch);

                    // Ten sample items in a grid of two rows of five: x 650 to 850 in 50-pixel
                    // steps, at y 460 and then 510. On every item, ItemType is set before
                    // LoadContent, and both come before the position. This order is kept on the
                    // other item pages too.
                    List<Item> itemList = new List<Item>();

                    Item cherry = new Item();
                    cherry.ItemType = Item.itemTypeEnum.Cherries;
                    cherry.LoadContent(content);
                    cherry.CurrentPosition = new Vector2(650, 460);

                    Item orange = new Item();
                    orange.ItemType = Item.itemTypeEnum.Orange;
                    orange.LoadContent(content);
                    orange.CurrentPosition = new Vector2(700, 460);

                    Item grapes = new Item();
                    grapes.ItemType = Item.itemTypeEnum.Grapes;
                    grapes.LoadContent(content);
                    grapes.CurrentPosition = new Vector2(750, 460);

                    Item blueGem = new Item();
                    blueGem.ItemType = Item.itemTypeEnum.Gem_Blue;
                    blueGem.LoadContent(content);
                    blueGem.CurrentPosition = new Vector2(800, 460);

                    Item lemon = new Item();
                    lemon.ItemType = Item.itemTypeEnum.Lemon;
                    lemon.LoadContent(content);
                    lemon.CurrentPosition = new Vector2(850, 460);

                    Item twoX = new Item();
                    twoX.ItemType = Item.itemTypeEnum.PowerMultiplier2x;
                    twoX.LoadContent(content);
                    twoX.CurrentPosition = new Vector2(650, 510);

                    Item apple = new Item();
                    apple.ItemType = Item.itemTypeEnum.Apple;
                    apple.LoadContent(content);
                    apple.CurrentPosition = new Vector2(700, 510);

                    Item shotSpeed = new Item();
                    shotSpeed.ItemType = Item.itemTypeEnum.ShotSpeed;
                    shotSpeed.LoadContent(content);
                    shotSpeed.CurrentPosition = new Vector2(750, 510);

                    Item greenGem = new Item();
                    greenGem.ItemType = Item.itemTypeEnum.Gem_Green;
                    greenGem.LoadContent(content);
                    greenGem.CurrentPosition = new Vector2(800, 510);

                    Item invincible = new Item();
                    invincible.ItemType = Item.itemTypeEnum.Invinsible;
                    invincible.LoadContent(content);
                    invincible.CurrentPosition = new Vector2(850, 510);


                    // The list order here is the draw order. It runs across the top row left to
                    // right and then the bottom row.
                    itemList.Add(cherry);
                    itemList.Add(orange);
                    itemList.Add(grapes);
                    itemList.Add(blueGem);
                    itemList.Add(lemon);
                    itemList.Add(twoX);
                    itemList.Add(apple);
                    itemList.Add(shotSpeed);
                    itemList.Add(greenGem);
                    itemList.Add(invincible);

                    // Each item draws itself with the frame's gameTime, passed through from the
                    // caller.
                    foreach (Item item in itemList)
                    {
                        item.Draw(spriteBatch, gameTime);
                    }
                    break;


                // Icons at x 160 sit left of their descriptions at x 200 on the same y, one every
                // 40 pixels from 310 to 510. The names itemList and twoX come from the Items case.
                // C# gives all sections of a switch one scope, so they are declared there and
                // assigned afresh here before use.
                case HelpSubMenuOption.ItemEffects1:
                    GameObject.DrawFontWithShadow("Item Effects Part 1", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);

                    itemList = new List<Item>();

                    twoX = new Item();
                    twoX.ItemType = Item.itemTypeEnum.PowerMultiplier2x;
                    twoX.LoadContent(content);
                    twoX.CurrentPosition = new Vector2 (160, 310);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "2x: Player shots cause 2 times their normal damage.", new Vector2(200, 310), Color.White, spriteBatch);

                    Item threeX = new Item();
                    threeX.ItemType = Item.itemTypeEnum.PowerMultiplier3x;
                    threeX.LoadContent(content);
                    threeX.CurrentPosition = new Vector2(160, 350);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "3x: Player shots cause 3 times their normal damage.", new Vector2(200, 350), Color.White, spriteBatch);

                    // The caption is drawn next to the FiveShot item type. The item type is what
                    // picks the icon.
                    Item fiveShot = new Item();
                    fiveShot.ItemType = Item.itemTypeEnum.FiveShot;
                    fiveShot.LoadContent(content);
                    fiveShot.CurrentPosition = new Vector2(160, 390);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "9 Shot: Player can have nine shots on screen at a time (normally five are allowed)", new Vector2(200, 390), Color.White, spriteBatch);

                    Item super = new Item();
                    super.ItemType = Item.itemTypeEnum.Jump;
                    super.LoadContent(content);
                    super.CurrentPosition = new Vector2(160, 430);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Super Jump: Jump much higher than normal.", new Vector2(200, 430), Color.White, spriteBatch);

                    Item stop = new Item();
                    stop.ItemType = Item.itemTypeEnum.StopWatch;
                    stop.LoadContent(content);
                    stop.CurrentPosition = new Vector2(160, 470);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Stopwatch: Stop time.", new Vector2(200, 470), Color.White, spriteBatch);

                    Item invinsible = new Item();
                    invinsible.ItemType = Item.itemTypeEnum.Invinsible;
                    invinsible.LoadContent(content);
                    invinsible.CurrentPosition = new Vector2(160, 510);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Invincible: Become impervious to damage. Hurt enemies by running into them.", new Vector2(200, 510), Color.White, spriteBatch);


                    // Six icons are added in top-to-bottom order and drawn after all captions, so
                    // the icons lie over anything at the same spot.
                    itemList.Add(twoX);
                    itemList.Add(threeX);
                    itemList.Add(fiveShot);
                    itemList.Add(super);
                    itemList.Add(stop);
                    itemList.Add(invinsible);

                    foreach (Item item in itemList)
                    {
                        item.Draw(spriteBatch, gameTime);
                    }
                    break;

                // Same icon-and-caption layout as part 1, with six more item types at y 310 to
                // 510.
                case HelpSubMenuOption.ItemEffects2:
                    GameObject.DrawFontWithShadow("Item Effects Part 2", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    itemList = new List<Item>();

                    Item speed = new Item();
                    speed.ItemType = Item.itemTypeEnum.Speed;
                    speed.LoadContent(content);
                    speed.CurrentPosition = new Vector2(160, 310);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Super Speed: Move much faster than normal.", new Vector2(200, 310), Color.White, spriteBatch);

                    // shotSpeed was declared in the Items case. It is given a new Item here
                    // because that earlier assignment does not run when this page is shown.
                    shotSpeed = new Item();
                    shotSpeed.ItemType = Item.itemTypeEnum.ShotSpeed;
                    shotSpeed.LoadContent(content);
                    shotSpeed.CurrentPosition = new Vector2 (160, 350);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Shot Speed: Shoot much faster than normal.", new Vector2(200, 350), Color.White, spriteBatch);
                                            
                    Item powerShot = new Item();
                    powerShot.ItemType = Item.itemTypeEnum.PowerShot;
                    powerShot.LoadContent(content);
                    powerShot.CurrentPosition = new Vector2 (160, 390);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Power Shot: Your shots will no longer be destroyed when they hit an enemy.", new Vector2(200, 390), Color.White, spriteBatch);

                    Item _grenadeShot = new Item();
                    _grenadeShot.ItemType = Item.itemTypeEnum.GrenadeShot;
                    _grenadeShot.LoadContent(content);
                    _grenadeShot.CurrentPosition = new Vector2(160, 430);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Grenade Shot: Shoot a powerful, slow moving projectile from your gun.", new Vector2(200, 430), Color.White, spriteBatch);
                    
                    Item _triShot = new Item();
                    _triShot.ItemType = Item.itemTypeEnum.TriShot;
                    _triShot.LoadContent(content);
                    _triShot.CurrentPosition = new Vector2(160, 470);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Tri Shot: Shoot a three-way shot from your gun.", new Vector2(200, 470), Color.White, spriteBatch);

                    Item _waveShot = new Item();
                    _waveShot.ItemType = Item.itemTypeEnum.WaveShot;
                    _waveShot.LoadContent(content);
                    _waveShot.CurrentPosition = new Vector2(160, 510);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Wave Shot: Shoot a slow waving shot from your gun.", new Vector2(200, 510), Color.White, spriteBatch);

                    itemList.Add(speed);
                    itemList.Add(shotSpeed);
                    itemList.Add(powerShot);
                    itemList.Add(_grenadeShot);
                    itemList.Add(_triShot);
                    itemList.Add(_waveShot);

                    foreach (Item item in itemList)
                    {
                        item.Draw(spriteBatch, gameTime);
                    }
                    break;

                // Text-only page. The intro lines are at 310 and 350, then five award lines from
                // 400 to 560 in 40-pixel steps, the lowest body line of any page.
                case HelpSubMenuOption.Awards:
                    GameObject.DrawFontWithShadow("Awards", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "At the conclusion of a level, living players are given awards.", new Vector2(200, 310), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Each award is worth 500 points.", new Vector2(200, 350), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Accuracy: Miss fewer than five shots.", new Vector2(200, 400), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Blazing: Finish the level quickly.", new Vector2(200, 440), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Collector: Collect five items or more.", new Vector2(200, 480), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Rampage: Kill ten enemies without dying.", new Vector2(200, 520), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Untouched: Finish a level without dying.", new Vector2(200, 560), Color.White, spriteBatch);

                    break;

                // The three mode descriptions are indented to x 220 under the two intro lines at x
                // 200.
                case HelpSubMenuOption.Battle:
                    GameObject.DrawFontWithShadow("Battle Mode", new Vector2(200, 260), Color.Red, this.subMenuHeading, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Battle with 2-4 players in one of five arenas.", new Vector2(200, 310), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Choose one of three modes:", new Vector2(200, 350), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Deathmatch: Get 1 point for each player you kill. First to the target kill amount wins.", new Vector2(220, 390), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Last Man Standing: Lose a life when you are killed. Last remaining player wins.", new Vector2(220, 430), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(highScoreSpriteFont, "Score Attack: First to reach the target score wins.", new Vector2(220, 470), Color.White, spriteBatch);
                    break;
            }
            
            // The footer is drawn on every page. The A icon is at x 380 and the B icon at x 630,
            // each with its caption 40 pixels to the right and 5 pixels lower.
            spriteBatch.Draw(AButtonSmall, new Vector2(380, 605), AButtonSourceRect, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(BButtonSmall, new Vector2(630, 605), BButtonSourceRect, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            GameObject.DrawFontWithShadow("Next Page", new Vector2(420, 610), Color.White, versionSpriteFont, spriteBatch);
            GameObject.DrawFontWithShadow("Exit Help", new Vector2(670, 610), Color.White, versionSpriteFont, spriteBatch);
        }

        /// <summary>
        /// Draws the purchase screen in layers: the background, the rising column of images on the
        /// right, the header, then either a sign-in notice or the sales list, and finally the A/B
        /// button hints. Each call moves every scrolling image up by elapsed × 25 pixels. With
        /// elapsed in seconds, the column climbs 25 pixels per second, whatever the frame rate. A
        /// LiveRequired above zero swaps the sales text for the two-line notice.
        /// </summary>
        public void DrawUnlockGame(SpriteBatch spriteBatch, float elapsed, float LiveRequired)
        {
            Rectangle AButtonSourceRect = new Rectangle(0, 0, AButton.Width, AButton.Height);
            Rectangle BButtonSourceRect = new Rectangle(0, 0, BButton.Width, BButton.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

            // Each image is drawn first and then moved, so what appears this frame is its position
            // from the previous call. The tint is white with alpha 200 out of 255, which lets the
            // background show faintly through the column.
            foreach (ScollableObject obj in currentScrollingObjects)
            {
                spriteBatch.Draw(obj.ItemTexture, obj.CurrentPosition, new Rectangle(0, 0, obj.ItemTexture.Width, obj.ItemTexture.Height), new Color(255, 255, 255, 200), 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                // Example: an elapsed of 0.016 moves an image 0.4 pixels. The full trip from 1760
                // to above -150 covers 1910 pixels, about 76 seconds at 25 pixels per second.
                obj.CurrentPosition = new Vector2(obj.CurrentPosition.X, obj.CurrentPosition.Y - (elapsed* 25));
                // Once an image's top passes above -150, it is set straight to 1760, the bottom
                // slot of the starting stack. The amount it overshot -150 is not carried over.
                if (obj.CurrentPosition.Y < -150)
                {
                    obj.CurrentPosition = new Vector2(obj.CurrentPosition.X, 1760);
                }

            }

            // The header is drawn after the column, so it covers any image passing behind it.
            spriteBatch.Draw(GetNastyTitle, new Vector2(128, 80), new Rectangle(0, 0, GetNastyTitle.Width, GetNastyTitle.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

            // Any positive LiveRequired shows only the account notice at y 350 and 400. Zero or a
            // negative value shows the sales list instead.
            if (LiveRequired > 0)
            {
                GameObject.DrawCentered("You must use an Xbox Live Gold", 1280, 350, Color.Red, menuSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("account to purchase Nasty.", 1280, 400, Color.Red, menuSpriteFont, spriteBatch, true);
            }
            else
            {
                // The sales list is a heading at y 250, five feature lines from 290 to 410 in
                // 30-pixel steps, and two red closing lines at 500 and 530, all centred across
                // 1280.
                GameObject.DrawCentered("Buy the full version of Nasty and get:", 1280, 250, Color.White, menuSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("100 normal levels & 10 battle levels!", 1280, 290, Color.White, highScoreSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("4 player battle mode!", 1280, 320, Color.White, highScoreSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("New enemies, bosses, and items!", 1280, 350, Color.White, highScoreSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("No 8 minute time restrictions!", 1280, 380, Color.White, highScoreSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("Free game updates!", 1280, 410, Color.White, highScoreSpriteFont, spriteBatch, true);


                GameObject.DrawCentered("All this (and the satisfaction that comes from saving", 1280, 500, Color.Red, highScoreSpriteFont, spriteBatch, true);
                GameObject.DrawCentered("the world from evil) for only 400 Microsoft Points", 1280, 530, Color.Red, highScoreSpriteFont, spriteBatch, true);
            }


            // The full-size A and B icons sit at x 380 and 630. Their captions are 60 pixels to
            // the right in menuSpriteFont, wider spacing than the small-icon hints elsewhere.
            spriteBatch.Draw(AButton, new Vector2(380, 595), AButtonSourceRect, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(BButton, new Vector2(630, 595), BButtonSourceRect, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            GameObject.DrawFontWithShadow("Buy Now", new Vector2(440, 600), Color.White, menuSpriteFont, spriteBatch);
            GameObject.DrawFontWithShadow("No Thanks", new Vector2(690, 600), Color.White, menuSpriteFont, spriteBatch);
        }

        /// <summary>
        /// Draws the battle lobby: the player list with win counts, the settings rows with one
        /// highlighted by CurrentBattleMenuOption, and a preview of the chosen arena. BattleType is
        /// matched as text against "Deathmatch", "Last Man Standing" and "Score Attack". Any other
        /// string gets the Score label on the third row. The win count shown for a player comes
        /// from the parameter matching their CurrentPlayerNumber, not from their position in
        /// currentPlayers.
        /// </summary>
        public void DrawLobby(SpriteBatch spriteBatch, int Lives, string LevelName, bool hasEnemies, string BattleType, int player1Wins, int player2Wins, int player3Wins, int player4Wins, int battleLevelNumber, List<Player> currentPlayers, bool trialMode)
        {
            Rectangle lobbyTitleSource = new Rectangle(0, 0, lobbyTitle.Width, lobbyTitle.Height);
            Rectangle battleOptionSource = new Rectangle(0, 0, battleOptionBackground.Width, battleOptionBackground.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(lobbyTitle, new Vector2(128, 80), lobbyTitleSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

            // The change-players hint is always drawn at the bottom right, whichever row is
            // selected.
            spriteBatch.Draw(BButtonSmall, new Vector2(700, 600), new Rectangle(0, 0, BButtonSmall.Width, BButtonSmall.Height), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            GameObject.DrawFontWithShadow(versionSpriteFont, "Change Players", new Vector2(740, 605), Color.White, spriteBatch);

            // Column headings. Names go under Players at x 650, and win counts under Wins, offset
            // to x 950.
            GameObject.DrawFontWithShadow(menuSpriteFont, "Players", new Vector2(650, 100), Color.White, spriteBatch);
            GameObject.DrawFontWithShadow(menuSpriteFont, "Wins", new Vector2(900, 100), Color.White, spriteBatch);
            // Rows start at y 140 and move down 30 pixels per listed player. Example: four players
            // get rows at 140, 170, 200 and 230.
            int playerY = 140;
            foreach (Player player in currentPlayers)
            {
                // A player with no playerIndex is skipped entirely and does not advance playerY,
                // so the remaining players close up the gap.
                if (player.playerIndex != null)
                {
                    // Looks up the gamer signed in on this player's controller. The name falls
                    // back to "Player N" when the lookup gives null or an empty gamertag.
                    SignedInGamer currentGamer = SignedInGamer.SignedInGamers[(PlayerIndex)player.playerIndex];
                    string gamerTag = "";
                    // If CurrentPlayerNumber matches none of the four cases, gamerTag stays empty.
                    // The row is then drawn with a blank name and no win count, and still takes up
                    // its 30 pixels.
                    switch (player.CurrentPlayerNumber)
                    {
                        case Player.PlayerNumber.PlayerOne:
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 1";
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, player1Wins.ToString(), new Vector2(950, playerY), Color.White, spriteBatch);
                            break;
                        case Player.PlayerNumber.PlayerTwo:
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 2";
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, player2Wins.ToString(), new Vector2(950, playerY), Color.White, spriteBatch);
                            break;
                        case Player.PlayerNumber.PlayerThree:
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 3";
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, player3Wins.ToString(), new Vector2(950, playerY), Color.White, spriteBatch);
                            break;
                        case Player.PlayerNumber.PlayerFour:
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 4";
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, player4Wins.ToString(), new Vector2(950, playerY), Color.White, spriteBatch);
                            break;
                    }

                    // The name is drawn after the switch, because the switch only picks it and
                    // draws the wins column.
                    GameObject.DrawFontWithShadow(lobbyPlayerInfo, gamerTag, new Vector2(650, playerY), Color.White, spriteBatch);
                    playerY += 30;
                }
            }

            // Every case redraws all five rows. The highlighted label moves into the red selected
            // font about 5 pixels higher, with battleBar behind it at x 125. Only the highlighted
            // row's value is drawn white, and the other values are gray. Type, Level and the third
            // row also get battleOptionBackground behind their value, 8 pixels below the bar's
            // top.
            switch (this.CurrentBattleMenuOption)
            {
                case BattleMenuOption.Exit:
                    spriteBatch.Draw(battleBar, new Rectangle(125, 452, battleBar.Width, battleBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    
                    GameObject.DrawFontWithShadow(menuSpriteFont, BattleType, new Vector2(360, 300), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, LevelName, new Vector2(360, 340), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Type", new Vector2(150, 300), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Level", new Vector2(150, 340), Color.White, spriteBatch);
                    // Score Attack shows its target score as Lives × 1000, so Lives 5 reads 5000.
                    // The other types show Lives itself, as a kill count or a life count.
                    if (BattleType != "Score Attack")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, Lives.ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, (Lives * 1000).ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    // The label on the third row follows the battle type: Kills for Deathmatch,
                    // Lives for Last Man Standing, and Score for anything else.
                    if (BattleType == "Deathmatch")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Kills", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else if (BattleType == "Last Man Standing")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Lives", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Score", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Start Battle", new Vector2(150, 420), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Exit", new Vector2(150, 455), Color.Red, spriteBatch);
                    break;
                case BattleMenuOption.Level:
                    spriteBatch.Draw(battleBar, new Rectangle(125, 332, battleBar.Width, battleBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    spriteBatch.Draw(battleOptionBackground, new Vector2(335, 340), battleOptionSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    
                    GameObject.DrawFontWithShadow(menuSpriteFont, BattleType, new Vector2(360, 300), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, LevelName, new Vector2(360, 340), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Type", new Vector2(150, 300), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Level", new Vector2(150, 335), Color.Red, spriteBatch);
                    // The trial note goes at (700, 310), in the space the Type case uses for its
                    // description. Only the Level row shows it.
                    if (trialMode == true)
                    {
                        GameObject.DrawFontWithShadow(lobbyPlayerInfo, "1 level available in trial. 10 in full version.", new Vector2(700, 310), Color.PowderBlue, spriteBatch);
                    }
                    if (BattleType != "Score Attack")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, Lives.ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, (Lives * 1000).ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    if (BattleType == "Deathmatch")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Kills", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else if (BattleType == "Last Man Standing")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Lives", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Score", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Start Battle", new Vector2(150, 420), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Exit", new Vector2(150, 460), Color.White, spriteBatch);
                    break;
                // The Lives value is drawn white because this row is the one being set. The red
                // label text changes with BattleType, like the plain label in the other cases.
                case BattleMenuOption.Lives:
                    spriteBatch.Draw(battleBar, new Rectangle(125, 375, battleBar.Width, battleBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    spriteBatch.Draw(battleOptionBackground, new Vector2(335, 383), battleOptionSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

                    GameObject.DrawFontWithShadow(menuSpriteFont, BattleType, new Vector2(360, 300), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, LevelName, new Vector2(360, 340), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Type", new Vector2(150, 300), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Level", new Vector2(150, 340), Color.White, spriteBatch);
                    if (BattleType != "Score Attack")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, Lives.ToString(), new Vector2(360, 382), Color.White, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, (Lives * 1000).ToString(), new Vector2(360, 382), Color.White, spriteBatch);
                    }
                    if (BattleType == "Deathmatch")
                    {
                        GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Kills", new Vector2(150, 375), Color.Red, spriteBatch);
                    }
                    else if (BattleType == "Last Man Standing")
                    {
                        GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Lives", new Vector2(150, 375), Color.Red, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Score", new Vector2(150, 375), Color.Red, spriteBatch);
                    }
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Start Battle", new Vector2(150, 420), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Exit", new Vector2(150, 460), Color.White, spriteBatch);
                    break;
                case BattleMenuOption.Start:
                    spriteBatch.Draw(battleBar, new Rectangle(125, 412, battleBar.Width, battleBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));

                    GameObject.DrawFontWithShadow(menuSpriteFont, BattleType, new Vector2(360, 300), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, LevelName, new Vector2(360, 340), Color.Gray, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Type", new Vector2(150, 300), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Level", new Vector2(150, 340), Color.White, spriteBatch);
                    if (BattleType != "Score Attack")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, Lives.ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, (Lives * 1000).ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    if (BattleType == "Deathmatch")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Kills", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else if (BattleType == "Last Man Standing")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Lives", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Score", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Start Battle", new Vector2(150, 415), Color.Red, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Exit", new Vector2(150, 460), Color.White, spriteBatch);
                    break;
                case BattleMenuOption.Type:
                    spriteBatch.Draw(battleBar, new Rectangle(125, 294, battleBar.Width, battleBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
                    spriteBatch.Draw(battleOptionBackground, new Vector2(335, 302), battleOptionSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);

                    GameObject.DrawFontWithShadow(menuSpriteFont, BattleType, new Vector2(360, 300), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, LevelName, new Vector2(360, 340), Color.Gray, spriteBatch);
                    if (BattleType != "Score Attack")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, Lives.ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, (Lives * 1000).ToString(), new Vector2(360, 382), Color.Gray, spriteBatch);
                    }
                    // Only the Type row shows a description of the chosen mode. A BattleType
                    // string outside these three cases gets none.
                    switch (BattleType)
                    {
                        case "Deathmatch":
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, "1 point per kill, first to reach the kill amount wins.", new Vector2(700, 310), Color.PowderBlue, spriteBatch);
                            break;
                        case "Score Attack":
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, "First to the target score wins.", new Vector2(700, 310), Color.PowderBlue, spriteBatch);
                            break;
                        case "Last Man Standing":
                            GameObject.DrawFontWithShadow(lobbyPlayerInfo, "Last player alive wins.", new Vector2(700, 310), Color.PowderBlue, spriteBatch);
                            break;
                    }

                    GameObject.DrawFontWithShadow(menuSelectedSpriteFont, "Type", new Vector2(150, 295), Color.Red, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Level", new Vector2(150, 340), Color.White, spriteBatch);
                    if (BattleType == "Deathmatch")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Kills", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else if (BattleType == "Last Man Standing")
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Lives", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    else
                    {
                        GameObject.DrawFontWithShadow(menuSpriteFont, "Score", new Vector2(150, 380), Color.White, spriteBatch);
                    }
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Start Battle", new Vector2(150, 420), Color.White, spriteBatch);
                    GameObject.DrawFontWithShadow(menuSpriteFont, "Exit", new Vector2(150, 460), Color.White, spriteBatch);
                    break;
            }

            // All ten previews are drawn at (700, 350). battleLevelNumber is zero-based, and a
            // value outside 0 to 9 matches no case, so no preview is drawn.
            Rectangle battleLevelSource = new Rectangle(0, 0, BattleLevel1.Width, BattleLevel1.Height);
            switch (battleLevelNumber)
            {
                case 0:
                    spriteBatch.Draw(BattleLevel1, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 1:
                    spriteBatch.Draw(BattleLevel2, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 2:
                    spriteBatch.Draw(BattleLevel3, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 3:
                    spriteBatch.Draw(BattleLevel4, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 4:
                    spriteBatch.Draw(BattleLevel5, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 5:
                    spriteBatch.Draw(BattleLevel6, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 6:
                    spriteBatch.Draw(BattleLevel7, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 7:
                    spriteBatch.Draw(BattleLevel8, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 8:
                    spriteBatch.Draw(BattleLevel9, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
                case 9:
                    spriteBatch.Draw(BattleLevel10, new Vector2(700, 350), battleLevelSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                    break;
            }
        }

        /// <summary>
        /// Draws the battle results: the winner's jumping sprite at 1.5 times its size at (600,
        /// 380), and a centred line reading the name followed by " wins!" at y 480. winner runs
        /// from 1 to 4 and maps to Player.PlayerNumber One to Four. Any other number draws only the
        /// background and the results header. The name is the gamertag of the first player in
        /// currentPlayers holding that number, or "Player N" when the lookup gives null or an empty
        /// tag. If no player holds the number, gamerTag stays empty.
        /// </summary>
        public void DrawBattleOver(SpriteBatch spriteBatch, int winner, List<Player> currentPlayers)
        {
            string gamerTag = "";
            Rectangle battleResultSource = new Rectangle(0, 0, battleResults.Width, battleResults.Height);
            spriteBatch.Draw(titleBackground, new Vector2(0, 0), titleBackgroundSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            spriteBatch.Draw(battleResults, new Vector2(128, 80), battleResultSource, Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
            switch (winner)
            {
                case 1:
                    // The break inside the loop leaves only the foreach, not the switch, so the
                    // first matching player decides the name.
                    foreach (Player player in currentPlayers)
                    {
                        if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerOne)
                        {
                            SignedInGamer currentGamer = SignedInGamer.SignedInGamers[(PlayerIndex)player.playerIndex];
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 1";
                            break;
                        }
                    }
                    Rectangle guyJumpingSource = new Rectangle(0, 0, guyJumping.Width, guyJumping.Height);
                    // The fifth-from-last argument, 1.5f, scales the whole sprite up by half about
                    // its top-left corner, so it grows toward the right and down from (600, 380).
                    spriteBatch.Draw(guyJumping, new Vector2(600, 380), guyJumpingSource, Color.White, 0, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    GameObject.DrawCentered(gamerTag + " wins!", 1280, 480, Color.White, menuSpriteFont, spriteBatch, true);
                    break;

                case 2:
                    foreach (Player player in currentPlayers)
                    {
                        if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerTwo)
                        {
                            SignedInGamer currentGamer = SignedInGamer.SignedInGamers[(PlayerIndex)player.playerIndex];
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 2";
                            break;
                        }
                    }
                    Rectangle BobJumpingSource = new Rectangle(0, 0, bobJumping.Width, bobJumping.Height);
                    spriteBatch.Draw(bobJumping, new Vector2(600, 380), BobJumpingSource, Color.White, 0, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    GameObject.DrawCentered(gamerTag + " wins!", 1280, 480, Color.White, menuSpriteFont, spriteBatch, true);
                    break;
                case 3:
                    foreach (Player player in currentPlayers)
                    {
                        if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerThree)
                        {
                            SignedInGamer currentGamer = SignedInGamer.SignedInGamers[(PlayerIndex)player.playerIndex];
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 3";
                            break;
                        }
                    }
                    // The sprite is cut with player3Jumping's width and a height taken from
                    // another texture, bobJumping.
                    Rectangle player3JumpingSource = new Rectangle(0, 0, player3Jumping.Width, bobJumping.Height);
                    spriteBatch.Draw(player3Jumping, new Vector2(600, 380), player3JumpingSource, Color.White, 0, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    GameObject.DrawCentered(gamerTag + " wins!", 1280, 480, Color.White, menuSpriteFont, spriteBatch, true);
                    break;

                case 4:
                    foreach (Player player in currentPlayers)
                    {
                        if (player.CurrentPlayerNumber == Player.PlayerNumber.PlayerFour)
                        {
                            SignedInGamer currentGamer = SignedInGamer.SignedInGamers[(PlayerIndex)player.playerIndex];
                            if (currentGamer != null && !String.IsNullOrEmpty(currentGamer.Gamertag))
                                gamerTag = currentGamer.Gamertag;
                            else
                                gamerTag = "Player 4";
                            break;
                        }
                    }
                    // As for player three, the width comes from player4Jumping and the height from
                    // bobJumping.
                    Rectangle player4JumpingSource = new Rectangle(0, 0, player4Jumping.Width, bobJumping.Height);
                    spriteBatch.Draw(player4Jumping, new Vector2(600, 380), player4JumpingSource, Color.White, 0, Vector2.Zero, 1.5f, SpriteEffects.None, 0f);
                    GameObject.DrawCentered(gamerTag + " wins!", 1280, 480, Color.White, menuSpriteFont, spriteBatch, true);
                    break;
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Puts the main, game-over, pause, options and lobby cursors back on their first entries,
        /// the same values the constructor chooses.
        /// </summary>
        public void Reset()
        {
            this.CurrentMenuOption = MenuOption.NormalGame;
            this.CurrentGameOverOption = GameOverOption.Continue;
            this.CurrentPauseMenuOption = PauseMenuOption.Resume;
            this.CurrentOptionMenuOption = OptionsMenuOption.SoundEffectVolume;
            this.CurrentBattleMenuOption = BattleMenuOption.Type;
        }

    }
}
