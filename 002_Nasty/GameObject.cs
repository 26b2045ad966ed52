/*
 * Holds the game-wide state (screen state, menu, battle, difficulty, continues, best level per
 * difficulty, rumble flag and three preloaded level sets) along with the textures and fonts for
 * the non-gameplay screens, and draws those screens: the timed intro movie, the ending, the title,
 * the exit and quit prompts and the thanks screen. The constructor sets defaults. LoadContent must
 * run before any Draw method, because it loads every texture and font and, through
 * SetIntroObjects, builds the intro and ending doodads, the two intro players and the menu
 * content. The intro, ending and thanks methods take an elapsed time from the caller and choose
 * what to draw from it. DrawIntro also moves and reconfigures the intro players as that time
 * advances. The static DrawCentered and DrawFontWithShadow helpers do all text output and can be
 * called without an instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Nasty
{
    public class GameObject
    {
        #region Properties -------------------------------------------------------
        
        /// <summary>
        /// Starts as GameStates.PreLoad in the constructor. The property lets callers switch
        /// screens freely, with no check on the transition.
        /// </summary>
        private GameStates gameState;
        public GameStates GameState
        {
            get { return gameState; }
            set { gameState = value; }
        }

        /// <summary>
        /// Created in the constructor, but its content is loaded only when SetIntroObjects runs.
        /// </summary>
        private Menu gameMenu;
        public Menu GameMenu
        {
            get { return gameMenu; }
            set { gameMenu = value; }
        }

        private Battle currentBattle;
        public Battle CurrentBattle
        {
            get { return currentBattle; }
            set { currentBattle = value; }
        }

        private SpriteFont titleSpriteFont;
        private SpriteFont introStorySpriteFont;
        private SpriteFont endingStorySpriteFont;

        private Texture2D companyLogo;
        private Texture2D gameTitle;
        private Texture2D gameTitleBig;
        private Texture2D titleBackground;
        private Texture2D titleBackgroundLight;

        private Texture2D AButton;
        private Texture2D BButton;

        private Texture2D storyPanelTexture;
        private Texture2D introDoor;
        private Texture2D introBlock;
        private Texture2D maroonBackground;
        private Texture2D training1;
        private Texture2D training2;
        private Texture2D training3;

        private Texture2D starfieldLarge;
        private Texture2D thanksForPlaying1;
        private Texture2D thanksForPlaying2;

        private Texture2D copyrightBar;
        private Texture2D pressStart;

        /// <summary>
        /// Tracks the intro scene phase across frames. It is set to "Training" during the 40 to 46
        /// second slideshow and switched to "Enter" on the first frame at or after 46, which
        /// triggers the one-time repositioning of the intro players. It stays null until the timer
        /// first reaches 40.
        /// </summary>
        private string introMovieState;

        /// <summary>
        /// Static and writable, so it is shared by every instance. 1152 by 640 is the 1280 by 720
        /// canvas used by the draw methods minus 128 horizontally and 80 vertically, the same two
        /// values held in MinScreenSize.
        /// </summary>
        public static Vector2 MaxScreenSize = new Vector2(1152, 640);
        public static Vector2 MinScreenSize = new Vector2(128, 80);

        //Game vars
        /// <summary>
        /// The values DifficultyLevel takes
        /// </summary>
        public enum DifficultyLevels { Easy = 1, Medium = 2, Hard = 3 };

        /// <summary>
        /// Stored as a plain int rather than the enum, so the setter accepts any value, not just 1
        /// to 3. The constructor sets it to Medium again.
        /// </summary>
        private int difficultyLevel = (int)DifficultyLevels.Medium;
        public int DifficultyLevel
        {
            get { return difficultyLevel; }
            set { difficultyLevel = value; }
        }

        /// <summary>
        /// Starts at 0, and the setter accepts any value, including negatives.
        /// </summary>
        private int continues = 0;
        public int Continues
        {
            get { return continues; }
            set { continues = value; }
        }

        /// <summary>
        /// Each of the three per-difficulty values starts at 1 in the constructor, and any
        /// assignment replaces it outright; no maximum is taken here.
        /// </summary>
        private int highLevelEasy;
        public int HighLevelEasy
        {
            get { return highLevelEasy; }
            set { highLevelEasy = value; }
        }

        private int highLevelMedium;
        public int HighLevelMedium
        {
            get { return highLevelMedium; }
            set { highLevelMedium = value; }
        }

        private int highLevelHard;
        public int HighLevelHard
        {
            get { return highLevelHard; }
            set { highLevelHard = value; }
        }

        /// <summary>
        /// Replaced by SetIntroObjects with the starfield, Earth and ship shown during the first 40
        /// seconds of the intro.
        /// </summary>
        private Doodads introDoodads;
        public Doodads IntroDoodads
        {
            get { return introDoodads; }
            set { introDoodads = value; }
        }

        private Doodads endingDoodads;
        public Doodads EndingDoodads
        {
            get { return endingDoodads; }
            set { endingDoodads = value; }
        }

        private Player introGuy;
        public Player IntroGuy
        {
            get { return introGuy; }
            set { introGuy = value; }
        }

        private Player introBob;
	    public Player IntroBob
	    {
		    get { return introBob;}
		    set { introBob = value;}
	    }

        private bool endingCredits;
        public bool EndingCredits
        {
            get { return endingCredits; }
            set { endingCredits = value; }
        }

        /// <summary>
        /// Backing field for enableRumble, which the constructor turns on.
        /// </summary>
        private bool rumbleEnabled;
        public bool enableRumble
        {
            get { return rumbleEnabled; }
            set { rumbleEnabled = value; }
        }

        //Preload levels
        private PreloadLevels normalLevels;
        /// <summary>
        /// The normal, battle and trial level sets are not assigned by the constructor or by
        /// LoadContent, so they stay null until a caller sets them.
        /// </summary>
        public PreloadLevels NormalLevels
        {
            get { return normalLevels; }
            set { normalLevels = value; }
        }

        private PreloadLevels battleLevels;
        public PreloadLevels BattleLevels
        {
            get { return battleLevels; }
            set { battleLevels = value; }
        }

        private PreloadLevels trialLevels;
        public PreloadLevels TrialLevels
        {
            get { return trialLevels; }
            set { trialLevels = value; }
        }

        #endregion

        /// <summary>
        /// Creates only the objects that need no content. Textures, fonts, doodads and intro
        /// players stay null until LoadContent runs, and every Draw method depends on them.
        /// </summary>
        public GameObject()
        {
            gameMenu = new Menu();
            currentBattle = new Battle();
            gameState = GameStates.PreLoad;

            DifficultyLevel = (int)DifficultyLevels.Medium;
            Continues = 0;

            enableRumble = true;

            HighLevelEasy = 1;
            HighLevelMedium = 1;
            HighLevelHard = 1;

            EndingCredits = false;
        }

        /// <summary>
        /// Asset paths are relative to the ContentManager's root directory, and a missing asset
        /// makes Load throw. The call to SetIntroObjects at the end means this one call prepares
        /// everything the draw methods use.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            companyLogo = content.Load<Texture2D>("ui\\ElnoRia");

            gameTitle = content.Load<Texture2D>("ui\\Title");
            gameTitleBig = content.Load<Texture2D>("ui\\TitleBig");
            titleBackgroundLight = content.Load<Texture2D>("ui\\NewBackgroundLight");
            titleBackground = content.Load<Texture2D>("ui\\NewBackground");

            titleSpriteFont = content.Load<SpriteFont>("fonts\\Title");
            introStorySpriteFont = content.Load<SpriteFont>("fonts\\IntroStory");
            endingStorySpriteFont = content.Load<SpriteFont>("fonts\\EndingStory");

            AButton = content.Load<Texture2D>("ui\\AButton");
            BButton = content.Load<Texture2D>("ui\\BButton");

            storyPanelTexture = content.Load<Texture2D>("level_graphics\\StoryPanel");
            introDoor = content.Load<Texture2D>("level_graphics\\DoorOpen");
            introBlock = content.Load<Texture2D>("level_graphics\\block_red");
            maroonBackground = content.Load<Texture2D>("level_graphics\\maroonBackground");
            training1 = content.Load<Texture2D>("level_graphics\\training1");
            training2 = content.Load<Texture2D>("level_graphics\\training2");
            training3 = content.Load<Texture2D>("level_graphics\\training3");

            starfieldLarge = content.Load<Texture2D>("level_graphics\\StarFieldLarge");
            thanksForPlaying1 = content.Load<Texture2D>("level_graphics\\ThanksForPlaying1");
            thanksForPlaying2 = content.Load<Texture2D>("level_graphics\\ThanksForPlaying2");

            copyrightBar = content.Load<Texture2D>("ui\\CopyrightBar");

            pressStart = content.Load<Texture2D>("ui\\PressStart");

            SetIntroObjects(content);
        }

        /// <summary>
        /// Replaces both doodad collections and both intro players each time it runs, so calling it
        /// again resets the intro to its starting layout. It also loads the menu's content, which
        /// relies on gameMenu having been created in the constructor.
        /// </summary>
        public void SetIntroObjects(ContentManager content)
        {
            IntroDoodads = new Doodads();
            EndingDoodads = new Doodads();

            // The third constructor argument is 0 for the starfield and Earth and 0.75 for the
            // ship; Doodad defines what it means.
            Doodad doodad1 = new Doodad(Doodad.DoodadTypeEnum.MovingStarfield, new Vector2(250, 150), 0.000f, content);
            IntroDoodads.Add(doodad1);

            Doodad doodad2 = new Doodad(Doodad.DoodadTypeEnum.Earth, new Vector2(-100, 250), 0.000f, content);
            IntroDoodads.Add(doodad2);

            Doodad doodad3 = new Doodad(Doodad.DoodadTypeEnum.DrSlugShip, new Vector2(900, 250), 0.75f, content);
            IntroDoodads.Add(doodad3);

            // Rebuilds EndingDoodads, replacing the empty collection created just above.
            ResetEndingDoodads(content);

            //Bob and Guy for intro scene
            IntroGuy = new Player(Player.PlayerNumber.PlayerOne);
            // Both players start at scale 3, 100 px apart and facing each other. DrawIntro later
            // shrinks them to scale 2 and moves them when the elevator scene begins.
            IntroGuy.Scale = 3.0f;
            IntroGuy.CurrentPosition = new Vector2(600, 300);
            IntroGuy.LoadContent(content);
            IntroGuy.CurrentDirection = Player.Direction.Left;

            IntroBob = new Player(Player.PlayerNumber.PlayerTwo);
            IntroBob.Scale = 3.0f;
            IntroBob.CurrentPosition = new Vector2(700, 300);
            IntroBob.LoadContent(content);
            IntroBob.CurrentDirection = Player.Direction.Right;

            gameMenu.LoadContent(content);
        }

        /// <summary>
        /// Restores the ending to its starting layout: Earth at (850, 400) with its speed zeroed,
        /// and the ship at (1000, 500) with Scale zero. Any changes made to the doodads during an
        /// earlier ending are dropped along with the old collection.
        /// </summary>
        public void ResetEndingDoodads(ContentManager content)
        {
            EndingDoodads = new Doodads();

            Doodad doodad2 = new Doodad(Doodad.DoodadTypeEnum.Earth, new Vector2(850, 400), 0.000f, content);
            doodad2.Speed = new Vector2(0.00f, 0.00f);
            Doodad doodad3 = new Doodad(Doodad.DoodadTypeEnum.DrSlugShip, new Vector2(1000, 500), 0.75f, content);
            doodad3.Scale = 0.0f;

            EndingDoodads.Add(doodad2);
            EndingDoodads.Add(doodad3);
        }

        /// <summary>
        /// Draws one frame of the intro from the seconds elapsed, as given by the caller. From 0 to
        /// 2.5 the logo fades in, from 2.5 to 5 it fades out, from 5 to 100 the story scenes play
        /// with captions, and past 100 nothing is drawn. It also changes introMovieState and the
        /// intro players, so it should be called once per frame with an increasing timer.
        /// </summary>
        public void DrawIntro(SpriteBatch spriteBatch, float introTimer)
        {
            Color drawColor;

            if (introTimer <= 2.5f)
            {
                // Alpha is introTimer / 2.5, rising from 0 at the start to 1 at 2.5 s; for
                // example, 1.25 s gives 0.5.
                drawColor = new Color(255f, 255f, 255f, introTimer / 2.5f);
                spriteBatch.Draw(companyLogo, new Rectangle(0, 0, companyLogo.Width, companyLogo.Height), drawColor);
            }
            else if (introTimer <= 5.0f)
            {
                // Mirrors the fade-in. At 2.5 s alpha is 1 - (1 - 1) = 1, at 3.75 s it is 1 - (1.5
                // - 1) = 0.5, and at 5 s it reaches 0.
                float alpha = 1.0f - ((introTimer / 2.5f) - 1) ;
                drawColor = new Color(255f, 255f, 255f, alpha );
                spriteBatch.Draw(companyLogo, new Rectangle(0, 0, companyLogo.Width, companyLogo.Height), drawColor);
            }
            else if (introTimer <= 100.0f)
            {
                //Draw Characters
                if (introTimer < 40)
                {
                    // The space-scene doodads appear only before 40 s; after that the training
                    // slides and then the elevator scene take their place.
                    IntroDoodads.Draw(spriteBatch);
                }

                if (introTimer >= 40 && introTimer < 46)
                {
                    introMovieState = "Training";

                    // Each training image shows for 2 seconds: the first from 40 to 42, the second
                    // from 42 to 44 and the third from 44 to 46.
                    if (introTimer < 42)
                    {
                        spriteBatch.Draw(training1, new Rectangle(367, 160, training1.Width, training1.Height), Color.White);
                    }
                    else if (introTimer < 44)
                    {
                        spriteBatch.Draw(training2, new Rectangle(367, 160, training1.Width, training1.Height), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(training3, new Rectangle(367, 160, training1.Width, training1.Height), Color.White);
                    }
                }
                else if (introTimer >= 46)
                {
                    // Runs only on the first frame of this branch after the training phase. Later
                    // frames see "Enter" and skip it, so these positions are not reapplied and the
                    // walk-off below can accumulate. If no frame fell between 40 and 46, the state
                    // is never "Training" and this setup is skipped.
                    if (introMovieState == "Training")
                    {
                        introMovieState = "Enter";
                        IntroGuy.CurrentPosition = new Vector2(700, 322);
                        IntroBob.CurrentPosition = new Vector2(800, 322);
                        IntroGuy.Scale = 2.0f;
                        IntroBob.Scale = 2.0f;
                    }
                    //Enter the elevator
                    spriteBatch.Draw(maroonBackground, new Rectangle(350, 64, maroonBackground.Width, maroonBackground.Height), Color.White);
                    // The door and the blocks are drawn at scale 2. The row of 18 blocks runs from
                    // x 364 to x 908 in steps of 32, at y 450.
                    spriteBatch.Draw(introDoor, new Vector2(400, 300), new Rectangle(0, 0, introDoor.Width, introDoor.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(364, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(396, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(428, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(460, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(492, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(524, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(556, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(588, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(620, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(652, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(684, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(716, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(748, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(780, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(812, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(844, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(876, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(introBlock, new Vector2(908, 450), new Rectangle(0, 0, introBlock.Width, introBlock.Height), Color.White, 0.0f, Vector2.Zero, 2f, SpriteEffects.None, 0);
                    
                    // After 53 s both players walk left. Because f grows with time and is
                    // subtracted from the position already stored, the step per frame increases:
                    // at 54 s each frame moves them 1 px, and at 56 s it moves them 3 px.
                    if (introTimer > 53)
                    {
                        IntroGuy.MovementState = Player.MovementStateEnum.WalkingLeft;
                        IntroBob.MovementState = Player.MovementStateEnum.WalkingLeft;

                        float f = (introTimer - 53);
                        IntroGuy.CurrentPosition = new Vector2(IntroGuy.CurrentPosition.X - f, 322);
                        IntroBob.CurrentPosition = new Vector2(IntroBob.CurrentPosition.X - f, 322);
                    }
                    else
                    {
                        //Turn Players
                        if (introTimer > 47.0f && introTimer < 49.0f)
                        {
                            // Between 46 and 53 the players stand and turn by time window. Guy
                            // looks up-right from 47 to 49 and down-right from 50 to 52, and faces
                            // left otherwise.
                            IntroGuy.MovementState = Player.MovementStateEnum.StandingRightUp;
                        }
                        else if (introTimer > 50.0f && introTimer < 52.0f)
                        {
                            IntroGuy.MovementState = Player.MovementStateEnum.StandingRightDown;
                        }
                        else
                        {
                            IntroGuy.MovementState = Player.MovementStateEnum.StandingLeft;
                        }

                        if (introTimer > 48.0f && introTimer < 50.0f)
                        {
                            // Bob looks up-left from 48 to 50 and up-right from 45 to 47, which
                            // within this branch means 46 to 47; otherwise he faces right.
                            IntroBob.MovementState = Player.MovementStateEnum.StandingLeftUp;
                        }
                        else if (introTimer > 45.0f && introTimer < 47.0f)
                        {
                            IntroBob.MovementState = Player.MovementStateEnum.LookingUpRight;
                        }
                        else
                        {
                            IntroBob.MovementState = Player.MovementStateEnum.StandingRight;
                        }
                    }

                    // Each player is drawn only while its X is above 440, so once the walk carries
                    // a player to 440 or less it stops being drawn.
                    if (IntroGuy.CurrentPosition.X > 440.0f)
                    {
                        IntroGuy.Draw(spriteBatch, null);
                    }
                    if (IntroBob.CurrentPosition.X > 440.0f)
                    {
                        IntroBob.Draw(spriteBatch, null);
                    }
                }

                //Draw a nice background panel
                spriteBatch.Draw(storyPanelTexture, new Rectangle(0, 0, 1280, 720), Color.White);

                // The panel is drawn after the scene so it covers it, and the captions go on top.
                // Every caption window is open at both ends, so gaps such as 11 to 12, exactly 22,
                // and 46 to 46.5 show no text. The last caption stays from 46.5 s until the intro
                // stops drawing at 100.
                if (introTimer > 7.0f && introTimer < 11.0f)
                {
                    DrawCentered("Space holds evils more sinister than you could possibly imagine...", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                }
                else if (introTimer > 12.0f && introTimer < 22.0f)
                {
                    DrawCentered("Things so terrible they can make the strongest of men soil themselves,", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("cry uncontrollably for their mommies, or both.", 1280, 570, Color.White, introStorySpriteFont, spriteBatch, false);
                }
                else if (introTimer > 22.0f && introTimer < 32)
                {
                    DrawCentered("Traveling from planet to planet, the evil Dr Slug enslaves entire", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("races and forces them to join his unholy army. Worse still, the", 1280, 570, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("the health benefits for the enslaved are adequate at best.", 1280, 600, Color.White, introStorySpriteFont, spriteBatch, false);
                }
                else if (introTimer > 33.0f && introTimer < 39)
                {
                    DrawCentered("While some planets might be okay or even embrace having their cities destroyed", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("and life forms enslaved, Earth isn't about to be anyone's bitch.", 1280, 570, Color.White, introStorySpriteFont, spriteBatch, false);
                }
                else if (introTimer > 40.0f && introTimer < 46)
                {
                    DrawCentered("Trained since birth in the unlikely event that a cruel warlord from space were", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("to attack Earth, Guy and Bob are humanity's last hope for survival.", 1280, 570, Color.White, introStorySpriteFont, spriteBatch, false);
                }
                else if (introTimer > 46.5f)
                {
                    DrawCentered("Against all odds and armed with only wits, weapons, and love for violence, our", 1280, 540, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("heroes have entered Dr. Slug's Flying Fortress of Doom, prepared for an epic ", 1280, 570, Color.White, introStorySpriteFont, spriteBatch, false);
                    DrawCentered("battle to determine the fate of all humanity.", 1280, 600, Color.White, introStorySpriteFont, spriteBatch, false);
                }
            }
        }

        /// <summary>
        /// Draws the starfield and the ending doodads every frame, then after 1 s adds six shadowed
        /// caption lines, 50 px apart, starting at y 140. Unlike DrawIntro it changes no state, so
        /// any motion comes from EndingDoodads.
        /// </summary>
        public void DrawEnding(SpriteBatch spriteBatch, float endingTimer)
        {
            spriteBatch.Draw(starfieldLarge, new Rectangle(0, 0, starfieldLarge.Width, starfieldLarge.Height), Color.White);

            EndingDoodads.Draw(spriteBatch);

            if (endingTimer > 1)
            {
                DrawCentered("After a long and difficult battle, the evil Dr. Slug is finally defeated.", 1280, 140, Color.White, endingStorySpriteFont, spriteBatch, true);
                DrawCentered("Earth is safe once more and its people rejoice with song and dance.", 1280, 190, Color.White, endingStorySpriteFont, spriteBatch, true);
                DrawCentered("Guy and Bob have prevailed and celebrate their victory by drinking diet sodas.", 1280, 240, Color.White, endingStorySpriteFont, spriteBatch, true);
                DrawCentered("With their leader destroyed, Dr. Slug's minions have fled Earth for parts unknown.", 1280, 290, Color.White, endingStorySpriteFont, spriteBatch, true);
                DrawCentered("Since none of them know how to fly a giant spaceship, they will probably fly into the sun.", 1280, 340, Color.White, endingStorySpriteFont, spriteBatch, true);
                DrawCentered("Of course if they really did that, they wouldn't be around for the inevitable sequel...", 1280, 390, Color.White, endingStorySpriteFont, spriteBatch, true);
            }
            
        }


        

        /// <summary>
        /// The caller supplies startButtonScale, so any pulsing of the start prompt is driven from
        /// outside this method.
        /// </summary>
        public void DrawTitle(SpriteBatch spriteBatch, float startButtonScale)
        {
            Rectangle drawTitleRectangle = new Rectangle(0, 0, gameTitleBig.Width, gameTitleBig.Height);
            Rectangle drawBackgroundRectangle = new Rectangle(0, 0, 1280, 720);

            spriteBatch.Draw(titleBackgroundLight, new Vector2(0, 0), drawBackgroundRectangle, Color.White);
            spriteBatch.Draw(gameTitleBig, new Vector2(128, 80), drawTitleRectangle, Color.White);

            Rectangle drawStartButton = new Rectangle(0, 0, pressStart.Width, pressStart.Height);
            // The offsets are half the scaled size, which keeps the scaled prompt centred on (640,
            // 555). For example, a 200 px wide image at scale 1.2 becomes 240 px wide, adjustLeft
            // is 120, and it is drawn from x 520. Convert.ToInt32 rounds to the nearest integer
            // instead of truncating.
            int adjustLeft = Convert.ToInt32(startButtonScale * pressStart.Width / 2);
            int adjustUp = Convert.ToInt32(startButtonScale * pressStart.Height / 2);

            spriteBatch.Draw(pressStart, new Vector2(640 - adjustLeft, 555 - adjustUp), drawStartButton, Color.White, 0.00f, Vector2.Zero, startButtonScale, SpriteEffects.None, 0);

            // The bar is drawn at 15% alpha, so the background shows through beneath the shadowed
            // line of text at y 600.
            spriteBatch.Draw(copyrightBar, new Rectangle(0, 595, copyrightBar.Width, copyrightBar.Height), new Color(1.0f, 1.0f, 1.0f, 0.15f));
            DrawCentered("Copyright 2009 Sample Studio", 1280, 600, Color.WhiteSmoke, introStorySpriteFont, spriteBatch, true);

            DrawFontWithShadow("v1.75", new Vector2(1000.0f, 600.0f), Color.White, introStorySpriteFont, spriteBatch);
        }

        /// <summary>
        /// Draws a confirmation screen with labelled A and B button icons; each label sits 60 px
        /// right of and 5 px below its icon. This method only draws; input is handled elsewhere.
        /// </summary>
        public void DrawExit(SpriteBatch spriteBatch)
        {
            Rectangle drawTitleRectangle = new Rectangle(0, 0, gameTitle.Width, gameTitle.Height);
            Rectangle drawBackgroundRectangle = new Rectangle(0, 0, 1280, 720);

            spriteBatch.Draw(titleBackground, new Vector2(0, 0), drawBackgroundRectangle, Color.White);

            // Unlike the pause and game-over prompts, these two lines are drawn without a shadow.
            DrawCentered("Are you sure you want to exit?", 1280, 100, Color.White, titleSpriteFont, spriteBatch, false);
            DrawCentered("The world isn't going to save itself.", 1280, 140, Color.White, titleSpriteFont, spriteBatch, false);

            spriteBatch.Draw(AButton, new Vector2(400, 540), new Rectangle(0, 0, AButton.Width, AButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Exit Game", new Vector2(460, 545), Color.White, spriteBatch);

            spriteBatch.Draw(BButton, new Vector2(700, 540), new Rectangle(0, 0, BButton.Width, BButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Cancel", new Vector2(760, 545), Color.White, spriteBatch);
        }

        /// <summary>
        /// Shows the first image until thanksAnimation reaches 0.75, then the second. Both are
        /// sized using the first image's dimensions.
        /// </summary>
        public void DrawThanks(SpriteBatch spriteBatch, float thanksAnimation)
        {
            if (thanksAnimation < 0.75f)
            {
                spriteBatch.Draw(thanksForPlaying1, new Rectangle(0, 0, thanksForPlaying1.Width, thanksForPlaying1.Height), Color.White);
            }
            else
            {
                spriteBatch.Draw(thanksForPlaying2, new Rectangle(0, 0, thanksForPlaying1.Width, thanksForPlaying1.Height), Color.White);
            }
        }

        /// <summary>
        /// Uses the same layout as DrawExit, but with shadowed question text and a "Quit Game"
        /// label.
        /// </summary>
        public void DrawPauseExit(SpriteBatch spriteBatch)
        {
            Rectangle drawTitleRectangle = new Rectangle(0, 0, gameTitle.Width, gameTitle.Height);
            Rectangle drawBackgroundRectangle = new Rectangle(0, 0, 1280, 720);

            spriteBatch.Draw(titleBackground, new Vector2(0, 0), drawBackgroundRectangle, Color.White);

            DrawCentered("Are you sure you want to quit this game?", 1280, 100, Color.White, titleSpriteFont, spriteBatch, true);
            DrawCentered("Your parents are going to be so disappointed.", 1280, 140, Color.White, titleSpriteFont, spriteBatch, true);

            spriteBatch.Draw(AButton, new Vector2(400, 540), new Rectangle(0, 0, AButton.Width, AButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Quit Game", new Vector2(460, 545), Color.White, spriteBatch);

            spriteBatch.Draw(BButton, new Vector2(700, 540), new Rectangle(0, 0, BButton.Width, BButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Cancel", new Vector2(760, 545), Color.White, spriteBatch);
        }

        /// <summary>
        /// Draws exactly the same frame as DrawPauseExit, as a separate entry point for the
        /// game-over screen.
        /// </summary>
        public void DrawGameOverExit(SpriteBatch spriteBatch)
        {
            Rectangle drawTitleRectangle = new Rectangle(0, 0, gameTitle.Width, gameTitle.Height);
            Rectangle drawBackgroundRectangle = new Rectangle(0, 0, 1280, 720);

            spriteBatch.Draw(titleBackground, new Vector2(0, 0), drawBackgroundRectangle, Color.White);

            DrawCentered("Are you sure you want to quit this game?", 1280, 100, Color.White, titleSpriteFont, spriteBatch, true);
            DrawCentered("Your parents are going to be so disappointed.", 1280, 140, Color.White, titleSpriteFont, spriteBatch, true);

            spriteBatch.Draw(AButton, new Vector2(400, 540), new Rectangle(0, 0, AButton.Width, AButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Quit Game", new Vector2(460, 545), Color.White, spriteBatch);

            spriteBatch.Draw(BButton, new Vector2(700, 540), new Rectangle(0, 0, BButton.Width, BButton.Height), Color.White);
            DrawFontWithShadow(titleSpriteFont, "Cancel", new Vector2(760, 545), Color.White, spriteBatch);
        }
        
        /// <summary>
        /// Centres the text horizontally by subtracting half its measured width from half of
        /// ScreenWidth, using integer division. For example, a 1280 px screen and text measuring
        /// 401 px gives 640 - 200 = 440. yPosition is the top of the text and is not centred. With
        /// addShadow, a black copy is drawn 2 px right and 2 px down first, so the coloured text
        /// lands on top of it.
        /// </summary>
        public static void DrawCentered(string myText, int ScreenWidth, int yPosition, Color drawColor, SpriteFont spriteFont, SpriteBatch spriteBatch, bool addShadow)
        {
            Vector2 measureString = spriteFont.MeasureString(myText);
            int linePosition = (ScreenWidth / 2) - (((int)measureString.X) / 2);

            if (addShadow)
            {
                spriteBatch.DrawString(spriteFont, myText, new Vector2(linePosition + 2, yPosition + 2), Color.Black);
            }

            spriteBatch.DrawString(spriteFont, myText, new Vector2(linePosition, yPosition), drawColor);
        }

        /// <summary>
        /// Draws a black copy 2 px right and 2 px down, then the text itself, so the second call
        /// draws over the first in call order.
        /// </summary>
        public static void DrawFontWithShadow(string myText, Vector2 position, Color drawColor, SpriteFont spriteFont, SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(spriteFont, myText, new Vector2(position.X + 2, position.Y + 2), Color.Black);
            spriteBatch.DrawString(spriteFont, myText, position, drawColor);
        }
        
        /// <summary>
        /// Takes the same parameters as the other overload in a different order, and only forwards
        /// to it.
        /// </summary>
        public static void DrawFontWithShadow(SpriteFont spriteFont, string myText, Vector2 position, Color drawColor, SpriteBatch spriteBatch)
        {
            DrawFontWithShadow(myText, position, drawColor, spriteFont, spriteBatch);
        }
    }
}
