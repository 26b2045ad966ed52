/*
 * Turns a text level description into one level's live state and draws its static layers. The
 * static LoadLevel(string) returns a level file's text, which the instance LoadLevel parses
 * section by section into a player start, doors, enemies, items, decorations, a background path, a
 * 35-by-64 character map and tiles. It then adjusts enemies for difficulty and, outside the
 * editor, pre-renders the tiles into one screen-sized texture. Initialize must run before
 * DrawHurry can show anything, and LoadLevel must run before Draw, UpdateDoom or the enemy counts.
 * During play UpdateDoom, DrawHurry and ExtendDoom share doomTimer, which drives a warning banner,
 * a countdown and, past 50 seconds, a wave of DoomBolt enemies.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.IO;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

namespace Nasty
{
    /// <summary>
    /// Other code reads and changes the per-level collections directly through public fields.
    /// LoadLevel assigns brand-new lists on every call, so a reference taken before a reload keeps
    /// pointing at the previous level's objects.
    /// </summary>
    public class Level
    {
        /// <summary>
        /// StartingTimer is reset to this value on every load. This class resets the timer but
        /// never decrements it.
        /// </summary>
        private const float INITIAL_STARTING_COUNTER = 3f;
        /// <summary>
        /// EndingTimer is reset to this value on every load.
        /// </summary>
        public const float INITIAL_ENDING_COUNTER = 3.25f;
        /// <summary>
        /// UpdateDoom spawns DoomBolt enemies once doomTimer passes this many seconds. DrawHurry
        /// also counts down toward it, showing 50 minus doomTimer once the timer reaches 40.
        /// </summary>
        private const float DOOM_TIME_AMOUNT = 50f;
        /// <summary>
        /// This is the column count of iMap. A map-section row longer than 64 characters writes
        /// past the array and throws IndexOutOfRangeException.
        /// </summary>
        private const int iMapWidth = 64;
        /// <summary>
        /// This is the row count of iMap. A 36th line in the map section throws
        /// IndexOutOfRangeException.
        /// </summary>
        private const int iMapHeight = 35;

        /// <summary>
        /// The constructor sets the backing field to 1. LoadLevel never touches it, because its own
        /// levelNumber parameter hides this field inside that method.
        /// </summary>
        public int LevelNumber
        {
            get { return levelNumber; }
            set { this.levelNumber = value; }
        }

        public bool LevelCleared
        {
            get { return levelCleared; }
            set { this.levelCleared = value; }
        }

        /// <summary>
        /// DrawHurry rewrites this on every call, so it is true only while the doom countdown is
        /// showing and always reflects the last drawn frame. UpdateDoom also clears it when the
        /// bolts spawn.
        /// </summary>
        public bool HideLevelNumber { get; set; }

        public string LevelName { get; set; }
        /// <summary>
        /// These expose the fixed map size, so callers can bound loops over iMap, which is indexed
        /// [row, column].
        /// </summary>
        public int IMapWidth
        {
            get { return iMapWidth; }
        }
        public int IMapHeight
        {
            get { return iMapHeight; }
        }

        public float LevelItemTimeLimit { get; set; }

        /// <summary>
        /// This holds only a content path, built by LoadLevel from the levelbackground section.
        /// This class never loads the texture, so a caller must assign BackgroundImage before Draw.
        /// </summary>
        public string BackgroundFile
        {
            get { return backgroundFile; }
        }

        public Texture2D BackgroundImage
        {
            get { return backgroundImage; }
            set { this.backgroundImage = value; }
        }

        /// <summary>
        /// The setter is private. Each player-section line overwrites it, so with several lines the
        /// last one wins.
        /// </summary>
        public Vector2 Player1StartPosition
        {
            get { return player1StartPosition; }
        }

        /// <summary>
        /// LoadLevel sets this to the exit door's position offset by (10, 15). LoadLevelOLD leaves
        /// it unchanged.
        /// </summary>
        public Vector2 Player1EndPosition { get; set; }

        /// <summary>
        /// Draw uses this as the destination for BackgroundImage. Nothing in this class assigns it,
        /// so it stays the default empty Rectangle until a caller does.
        /// </summary>
        public Rectangle BackgroundRectangle
        {
            get { return backgroundRectangle; }
            set { backgroundRectangle = value; }
        }

        public int IMapX
        {
            get { return iMapX; }
            set { this.iMapX = value; }
        }

        public int IMapY
        {
            get { return iMapY; }
            set { this.iMapY = value; }
        }
        public float StartingTimer { get; set; }
        public float EndingTimer { get; set; }

        /// <summary>
        /// After a non-editor load this is the render target that holds every tile. A caller may
        /// replace it through the setter, and the next non-editor load disposes whatever it holds
        /// at that time.
        /// </summary>
        public Texture2D TileTexture
        {
            get { return tileTexture; }
            set { this.tileTexture = value; }
        }

        /// <summary>
        /// LoadLevel puts the level in Starting. No method here moves it on to Normal or Ending.
        /// </summary>
        public LevelStatusEnum LevelStatus
        {
            get { return levelStatus; }
            set { this.levelStatus = value; }
        }

        private int levelNumber;
        private bool levelCleared;
        private string backgroundFile;
        /// <summary>
        /// One generator per Level is shared by all the randomised enemy timers in a load, so each
        /// enemy draws its own values.
        /// </summary>
        private Random newRandom = new Random();
        /// <summary>
        /// The map is indexed [row, column], 35 by 64, and is reallocated on each load. Cells the
        /// map section does not reach keep the default '\0'.
        /// </summary>
        public char[,] iMap;
        private int iMapX = 0;
        private int iMapY = 0;
        /// <summary>
        /// UpdateDoom accumulates seconds here. LoadLevel zeroes it, and so does each bolt spawn;
        /// ExtendDoom reduces it; DrawHurry reads it to choose its phase.
        /// </summary>
        private float doomTimer;
        /// <summary>
        /// This latch lets the siren play once per entry into the window above 34 and below 40
        /// seconds. DrawHurry re-arms it whenever doomTimer is 34 or less.
        /// </summary>
        private bool firstHurryDisplay;
        private Texture2D backgroundImage;
        private Rectangle backgroundRectangle;
        private Vector2 player1StartPosition;
        /// <summary>
        /// Font for the countdown text, loaded by Initialize.
        /// </summary>
        private SpriteFont timerSpritefont;
        /// <summary>
        /// LoadLevel creates these lists afresh and they are null until then, so Draw and the enemy
        /// counters need a load first.
        /// </summary>
        public List<BackgroundItem> backgroundItems;
        public List<Enemy> Enemies;
        public List<Item> items;
        public List<Door> doors;
        /// <summary>
        /// The tiles section fills this collection and, outside the editor, it is flattened into
        /// tileTexture. Draw uses only that texture, never this collection.
        /// </summary>
        public Tiles currentTiles;
        /// <summary>
        /// Banner texture loaded by Initialize. DrawHurry sizes the banner from the texture's own
        /// width and height.
        /// </summary>
        private Texture2D hurryMessage;
        private Texture2D tileTexture;
        private LevelStatusEnum levelStatus;

        /// <summary>
        /// The numeric values are explicit, so casts between this enum and int stay stable.
        /// </summary>
        public enum LevelStatusEnum
        {
            Starting = 0,
            Normal = 1,
            Ending = 2
        }

        /// <summary>
        /// These members give the section order of a level file. Parsing starts at player, and each
        /// *END* line moves to the next member, so the members' order and their consecutive values
        /// define the file format. After the ninth *END* the value is 10, which matches no case,
        /// and later lines produce nothing.
        /// </summary>
        enum LoadType
        {
            player = 1,
            enterDoor = 2,
            exitDoor = 3,
            enemy = 4,
            item = 5,
            dodad = 6,
            levelbackground = 7,
            level = 8,
            tiles = 9
        }
        /// <summary>
        /// The constructor sets only scalars. The collections, iMap and both content-backed
        /// textures stay null until LoadLevel and Initialize run.
        /// </summary>
        public Level()
        {
            levelCleared = false;
            HideLevelNumber = false;
            levelNumber = 1;
            LevelItemTimeLimit = 0;
            doomTimer = 0;
        }

        /// <summary>
        /// Loads the banner texture and countdown font that DrawHurry needs; call this once before
        /// the first DrawHurry.
        /// </summary>
        public void Initialize(ContentManager content)
        {
            hurryMessage = content.Load<Texture2D>("level_graphics\\Hurry");
            timerSpritefont = content.Load<SpriteFont>("fonts\\Timer");
        }

        /// <summary>
        /// Draw paints back to front: the background image, the pre-rendered tile layer across the
        /// full 1280x720 screen, the doors unless in battle mode, then the decorations. Enemies and
        /// items are not drawn here. Both textures must be set beforehand; for TileTexture that
        /// means a non-editor LoadLevel or an explicit assignment.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, bool BattleMode)
        {
            // The background is drawn first so everything after it overlays it; the White tint
            // leaves its colours unchanged.
            spriteBatch.Draw(BackgroundImage, BackgroundRectangle, Color.White);

            // A single draw call covers all tiles, because LoadLevel has already rendered them
            // into this screen-sized texture.
            spriteBatch.Draw(TileTexture, new Rectangle(0, 0, 1280, 720), Color.White);

            // In battle mode the doors are skipped here, although LoadLevel still created them.
            if (!BattleMode) 
            {
                foreach (Door thisDoor in doors)
                {
                    thisDoor.Draw(spriteBatch);
                }
            }

            // Decorations are drawn last, so they sit on top of the tiles and doors.
            foreach (BackgroundItem thisBackgroundItem in backgroundItems)
            {
                thisBackgroundItem.Draw(spriteBatch);
            }
        }
        /// <summary>
        /// This should be drawn last.
        /// </summary>
        public void DrawHurry(SpriteBatch spriteBatch,  SoundBank soundBank)
        {
            // The flag is cleared first, so it ends up true only on frames that reach the
            // countdown branch below.
            HideLevelNumber = false;
            // There are three phases by doomTimer. Above 34 and below 40 shows the banner; 40 or
            // more shows the countdown; 34 or less re-arms the siren. A timer of exactly 34 falls
            // in the last phase, and exactly 40 in the countdown.
            if (doomTimer > 34f && doomTimer < 40f)
            {
                // The latch makes the siren cue play once per entry into the window. If ExtendDoom
                // drops the timer from 38 to 28, the else branch re-arms the latch, and the siren
                // sounds again when the timer passes 34 once more.
                if (firstHurryDisplay == true)
                {
                    soundBank.PlayCue("SirenMod");
                    firstHurryDisplay = false;
                }

                // The banner is drawn at a fixed spot at its own size; an alpha of 200 out of 255
                // makes it partly transparent.
                spriteBatch.Draw(hurryMessage, new Rectangle(492, 250, hurryMessage.Width, hurryMessage.Height), new Color(255, 255, 255, 200));
            }
            else if (doomTimer >= 40f)
            {
                // The flag is set only in this branch, so callers can read it to tell that the
                // countdown is showing.
                HideLevelNumber = true;
                // This is the time left before UpdateDoom's threshold. At doomTimer 43.5 it is
                // 6.5, which the two-decimal format shows as 6.50.
                float doomCountDown = DOOM_TIME_AMOUNT - doomTimer;
                GameObject.DrawCentered(string.Format("{0:0.00}", doomCountDown), 1280, 90, Color.Red, timerSpritefont, spriteBatch, true);
            }
            else
            {
                // At or below 34 seconds the latch re-arms, ready for the next entry into the
                // window.
                firstHurryDisplay = true;
            }
        }

        /// <summary>
        /// Returns the whole text of a file under the title's levels folder, ready for the instance
        /// LoadLevel. The using block closes the reader even if reading throws, and a missing file
        /// surfaces as the exception File.OpenText throws.
        /// </summary>
        public static string LoadLevel(string levelFileName)
        {
            using (StreamReader levelFile = File.OpenText(StorageContainer.TitleLocation + "/" + "levels" + "/" + levelFileName))
                return levelFile.ReadToEnd();
        }

        /// <summary>
        /// Rebuilds all level state from levelText. Empty lines and lines starting with '-' are
        /// skipped, *END* moves to the next section, and every other line is split on commas and
        /// handled by the current section. Numeric fields go through Convert, so a missing field
        /// throws IndexOutOfRangeException and a non-numeric one throws FormatException, leaving
        /// the level partly built.
        /// </summary>
        public void LoadLevel(string levelText, ContentManager contentManager, GraphicsDeviceManager graphicsDevice, SpriteBatch spriteBatch, bool editor, int difficultyLevel, int? levelNumber)
        {
            // The phase and timers are reset before parsing, so a reload starts from the same
            // state as a first load.
            levelStatus = LevelStatusEnum.Starting;
            this.StartingTimer = INITIAL_STARTING_COUNTER;
            this.EndingTimer = INITIAL_ENDING_COUNTER;
            doomTimer = 0;
            // Every collection is new on each call, so nothing from a previous level survives. The
            // exception is tileTexture, which is replaced only at the end and only outside the
            // editor.
            backgroundItems = new List<BackgroundItem>();
            Enemies = new List<Enemy>();
            items = new List<Item>();
            doors = new List<Door>();
            currentTiles = new Tiles();
            string line;
            // y counts map-section rows and counterY counts tiles-section rows, independently of
            // each other. counter is the column within whichever row is being read.
            int y = 0;

            // Parsing always begins in the player section, whatever the file's first data line is.
            LoadType currentLoadLevel = LoadType.player;


            int counter = 0;
            int counterY = 0;
            // This cycles 1, 2, 3, 1 across the shrubs of this load and is passed to each Shrub's
            // constructor, so four shrubs get 1, 2, 3 and 1.
            int shrubCounter = 1;
            iMap = new char[iMapHeight, iMapWidth];

            // Reading from a StringReader keeps this method free of file access; the static
            // overload supplies the text.
            StringReader stringReader = new StringReader(levelText);
            while ((line = stringReader.ReadLine()) != null)
            {
                if (line.Length > 0)
                {
                    // Reading line[0] cannot fail here, because the length test has already
                    // filtered out blank lines.
                    if (line[0].ToString() != "-") //Comment check.
                    {
                        // The marker must match the whole line exactly. With trailing spaces or
                        // lower case it becomes an ordinary data line for the current section.
                        if (line == "*END*")
                        {
                            // Each marker moves on exactly one section, so a section with no data
                            // still needs its own *END* line to keep later sections aligned.
                            currentLoadLevel++;
                        }
                        else
                        {
                            //Remove off string value.
                            char[] delimiters = new char[] { ',' };
                            // The fields are used exactly as split, with no trimming. parts[0]
                            // holds the type code or the raw row text, depending on the section.
                            string[] parts = line.Split(delimiters);

                            //Easy and Hard Mode
                            switch (difficultyLevel)
                            {
                                // Difficulty swaps enemy codes before the enemy branch below sees
                                // them. Easy maps 14, 12, 16 and 20 to 2, 4, 9 and 8, and Hard
                                // maps each of those back. The checks run in sequence, but no
                                // replacement equals a later check's code, so each code changes at
                                // most once; a Hard line with code 4 becomes 12 and stays 12.
                                // Other difficulty values leave codes alone.
                                case (int)GameObject.DifficultyLevels.Easy:
                                    if (currentLoadLevel == LoadType.enemy)
                                    {
                                        if (parts[0] == "14") //Ghost
                                            parts[0] = "2";
                                        if (parts[0] == "12")
                                            parts[0] = "4"; //FireSlug
                                        if (parts[0] == "16")
                                            parts[0] = "9"; //MORE
                                        if (parts[0] == "20")
                                            parts[0] = "8";
                                    }
                                    break;
                                case (int)GameObject.DifficultyLevels.Hard:
                                    if (currentLoadLevel == LoadType.enemy)
                                    {
                                        if (parts[0] == "2") //Ghost
                                            parts[0] = "14";
                                        if (parts[0] == "4") //Slug
                                            parts[0] = "12";
                                        if (parts[0] == "9") //MoreAngry
                                            parts[0] = "16";
                                        if (parts[0] == "8")
                                            parts[0] = "20";
                                    }
                                    break;
                            }

                            //Load Level Dynamically for temporary board.
                            switch (currentLoadLevel)
                            {
                                // Dispatch goes by the section the line belongs to. Each player
                                // line overwrites the start position, whose whole-number fields
                                // are parsed as Int64 and stored as floats.
                                case LoadType.player:
                                    player1StartPosition = new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1]));
                                    break;

                                case LoadType.enterDoor:
                                    // Enter doors start Open, and each line adds one door.
                                    // LoadContent runs here at load time, so Draw never has to
                                    // load content.
                                    Door enterDoor = new Door(Door.state.Open, new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1])), Door.doorType.Enter);
                                    enterDoor.LoadContent(contentManager);
                                    doors.Add(enterDoor);
                                    break;

                                case LoadType.exitDoor:
                                    // The end position is offset from the exit door's position: a
                                    // door at (1000, 500) gives (1010, 515). It is set even when
                                    // no exit door is created.
                                    Player1EndPosition = new Vector2(System.Convert.ToInt64(parts[0]) + 10, System.Convert.ToInt64(parts[1]) + 15);
                                    // This compares the nullable parameter, not the field. Level
                                    // 100 gets no exit door, while null or any other number gets a
                                    // Closed exit door.
                                    if (levelNumber != 100)
                                    {
                                        Door exitDoor = new Door(Door.state.Closed, new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1])), Door.doorType.Exit);
                                        exitDoor.LoadContent(contentManager);
                                        doors.Add(exitDoor);
                                    }
                                    break;

                                // Enemy lines read code, x, y, direction x and direction y. The
                                // codes handled are 1-14, 16-21, 23-25, 27 and 28; any other code
                                // adds nothing and raises no error. The if/else chain restarts at
                                // 8, 9, 10, 20 and 21, but each line carries one code, so at most
                                // one branch runs.
                                case LoadType.enemy:
                                    if (parts[0] == "1")
                                    {
                                        Enemy aAngryGuy = new Enemy(Enemy.enemyType.AngryGuy, contentManager, 0);
                                        // Position and direction come from whole numbers in the
                                        // file and are converted to float by Vector2.
                                        aAngryGuy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aAngryGuy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aAngryGuy);
                                    }
                                    else if (parts[0] == "2")
                                    {
                                        Enemy aGhost = new Enemy(Enemy.enemyType.Ghost, contentManager,0);
                                        aGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGhost);
                                    }
                                    else if (parts[0] == "3")
                                    {
                                            Enemy aCloud = new Enemy(Enemy.enemyType.Cloud, contentManager, 0);
                                            aCloud.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                            aCloud.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                            // The shot timer starts at a random value in [0, 2),
                                            // the sum of two values in [0, 1).
                                            aCloud.ShotTimer = (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                            Enemies.Add(aCloud);
                                    }
                                    else if (parts[0] == "4")
                                    {
                                        Enemy aSlug = new Enemy(Enemy.enemyType.Slug, contentManager, 0);
                                        aSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aSlug);
                                    }
                                    else if (parts[0] == "5")
                                    {
                                        Enemy aGhostKing = new Enemy(Enemy.enemyType.GhostKing, contentManager, 0);
                                        aGhostKing.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGhostKing.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGhostKing);
                                    }
                                    else if (parts[0] == "6")
                                    {
                                        Enemy aBug = new Enemy(Enemy.enemyType.Bug, contentManager, 0);
                                        aBug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aBug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aBug);
                                    }
                                    else if (parts[0] == "7")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aSentinel = new Enemy(Enemy.enemyType.Sentinel, contentManager, enemyDirection);
                                        aSentinel.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSentinel.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aSentinel);
                                    }
                                    if (parts[0] == "8")
                                    {
                                        Enemy enemyBox = new Enemy(Enemy.enemyType.EnemyBox, contentManager, 0);
                                        enemyBox.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        enemyBox.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(enemyBox);
                                    }
                                    if (parts[0] == "9")
                                    {
                                        Enemy aMoreAngry = new Enemy(Enemy.enemyType.MoreAngryGuy, contentManager, 0);
                                        aMoreAngry.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMoreAngry.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aMoreAngry);
                                    }

                                    if (parts[0] == "10")
                                    {
                                     Enemy aCannonBoss = new Enemy(Enemy.enemyType.CannonBoss, contentManager, 0);
                                        aCannonBoss.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aCannonBoss.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aCannonBoss);

                                    }
                                    else if (parts[0] == "11")
                                    {
                                        Enemy aLandShark = new Enemy(Enemy.enemyType.LandShark, contentManager, 0);
                                        aLandShark.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aLandShark.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aLandShark);
                                    }
                                    else if (parts[0] == "12")
                                    {
                                        // Same facing rule as the code 7 branch.
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aFireSlug = new Enemy(Enemy.enemyType.FireSlug, contentManager, enemyDirection);
                                        aFireSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aFireSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aFireSlug);
                                    }
                                    else if (parts[0] == "13")
                                    {
                                        Enemy aDoomBoltEnemy = new Enemy(Enemy.enemyType.DoomBolt, contentManager, 0);
                                        aDoomBoltEnemy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDoomBoltEnemy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aDoomBoltEnemy);
                                    }
                                    else if (parts[0] == "14")
                                    {
                                        Enemy aGreenGhost = new Enemy(Enemy.enemyType.GreenGhost, contentManager,0);
                                        aGreenGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGreenGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGreenGhost);
                                    }

                                    else if (parts[0] == "16")
                                    {
                                        Enemy aMostAngryGuy = new Enemy(Enemy.enemyType.MostAngryGuy, contentManager, 0);
                                        aMostAngryGuy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMostAngryGuy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The movement timer starts in [0, 5): Next(0, 4) adds a
                                        // whole number from 0 to 3, then two values in [0, 1) are
                                        // added.
                                        aMostAngryGuy.MovementTimer = newRandom.Next(0, 4) + (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                        Enemies.Add(aMostAngryGuy);
                                    }
                                    else if (parts[0] == "17")
                                    {
                                        // shrubCounter is passed as the constructor's third
                                        // argument before it advances.
                                        Enemy aShrub = new Enemy(Enemy.enemyType.Shrub, contentManager, shrubCounter);
                                        aShrub.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aShrub.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aShrub.CoolDown = (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                        Enemies.Add(aShrub);
                                        // After 3 the counter wraps to 1, so the pattern restarts
                                        // no matter where the shrubs sit in the file.
                                        if (shrubCounter < 3)
                                            shrubCounter++;
                                        else 
                                           shrubCounter= 1;
                                    }
                                    else if (parts[0] == "18")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aMiniCannon = new Enemy(Enemy.enemyType.MiniCannon, contentManager, enemyDirection);
                                        aMiniCannon.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMiniCannon.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The cool-down starts in [0, 2): a whole 0 or 1 plus a
                                        // value in [0, 1).
                                        aMiniCannon.CoolDown = newRandom.Next(0, 2) + (float)newRandom.NextDouble();
                                        Enemies.Add(aMiniCannon);
                                    }
                                    else if (parts[0] == "19")
                                    {
                                        Enemy aDoomBoltBoss = new Enemy(Enemy.enemyType.DoomBoltBoss, contentManager, 0);
                                        aDoomBoltBoss.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDoomBoltBoss.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The boss starts with zero cool-down in the WarpIn state.
                                        // NormalEnemyCount counts only Active enemies, so until
                                        // its state changes it does not keep the doom timer
                                        // running.
                                        aDoomBoltBoss.CoolDown = 0;
                                        aDoomBoltBoss.CurrentState = Enemy.enemyState.WarpIn;
                                        Enemies.Add(aDoomBoltBoss);
                                    }
                                    if (parts[0] == "20")
                                    {
                                        Enemy enemyBoxFire = new Enemy(Enemy.enemyType.EnemyBoxFire, contentManager, 0);
                                        enemyBoxFire.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        enemyBoxFire.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(enemyBoxFire);
                                    }
                                    // One code-21 line produces four enemies, a head and three
                                    // body segments, and all of them go into Enemies.
                                    if (parts[0] == "21")
                                    {
                                        //Generate the boss.
                                        Enemy aSnakeBossHead = new Enemy(Enemy.enemyType.SnakeBossHead, contentManager, 0);
                                        aSnakeBossHead.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSnakeBossHead.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The head gets one waypoint, built from its direction
                                        // fields and its starting position.
                                        aSnakeBossHead.Waypoints.Add(new Waypoint(new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4])), aSnakeBossHead.CurrentPosition));
                                        Enemies.Add(aSnakeBossHead);

                                        // Three body segments follow, with 1, 2 and 3 as the
                                        // fourth constructor argument. They start at fixed
                                        // diagonal offsets from the head: a head at (600, 200)
                                        // puts them at (750, 350), (860, 460) and (950, 550). Each
                                        // takes the head's direction and position, as they stand
                                        // at load time, as its parent values.
                                        Enemy aSnakeBossBody1 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0,1);
                                        aSnakeBossBody1.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 150f, aSnakeBossHead.CurrentPosition.Y + 150f);
                                        aSnakeBossBody1.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody1.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody1.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody1);

                                        Enemy aSnakeBossBody2 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0,2);
                                        aSnakeBossBody2.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 260f, aSnakeBossHead.CurrentPosition.Y + 260f);
                                        aSnakeBossBody2.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody2.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody2.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody2);

                                        Enemy aSnakeBossBody3 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0,3);
                                        aSnakeBossBody3.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 350f, aSnakeBossHead.CurrentPosition.Y + 350f);
                                        aSnakeBossBody3.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody3.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody3.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody3);
                                    }
                                   
                                    else if (parts[0] == "23")
                                    {
                                        Enemy aRedGhost = new Enemy(Enemy.enemyType.RedGhost, contentManager, 0);
                                        aRedGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aRedGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aRedGhost);
                                    }
                                    else if (parts[0] == "24")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aSentinelLobber = new Enemy(Enemy.enemyType.SentinelLobber, contentManager, enemyDirection);
                                        aSentinelLobber.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSentinelLobber.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The cool-down starts in [0, 1), from a single random
                                        // value.
                                        aSentinelLobber.CoolDown = (float)newRandom.NextDouble();
                                        Enemies.Add(aSentinelLobber);
                                    }
                                    else if (parts[0] == "25")
                                    {
                                        Enemy aDrSlug = new Enemy(Enemy.enemyType.DrSlug, contentManager, 0);
                                        aDrSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDrSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aDrSlug);
                                    }
                                    else if (parts[0] == "27")
                                    {
                                        Enemy aBlueSlug = new Enemy(Enemy.enemyType.BlueSlug, contentManager, 0);
                                        aBlueSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aBlueSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aBlueSlug);
                                    }

                                    else if (parts[0] == "28")
                                    {
                                        // Code 28 always passes Left, unlike the other
                                        // facing-aware codes, which take the facing from the
                                        // direction field.
                                        Enemy.Direction enemyDirection = Enemy.Direction.Left;
                                        Enemy aGreenCloud = new Enemy(Enemy.enemyType.GreenCloud, contentManager, enemyDirection);
                                        aGreenCloud.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGreenCloud.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The cool-down starts in [0, 2), as for the mini cannon.
                                        aGreenCloud.CoolDown = newRandom.Next(0, 2) + (float)newRandom.NextDouble();
                                        Enemies.Add(aGreenCloud);

                                    }
                                    break;

                                case LoadType.dodad:
                                    BackgroundItem aBackgroundItem = new BackgroundItem();
                                    // Decoration lines read texture name, x and y. The texture
                                    // comes from the background content folder, and a missing
                                    // asset makes ContentManager.Load throw.
                                    aBackgroundItem.BackgroundTexture = contentManager.Load<Texture2D>("background" + "\\" + parts[0]);
                                    aBackgroundItem.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                    // The rectangle uses the position truncated to int and the
                                    // texture's own width and height.
                                    aBackgroundItem.BackgroundRectangle = new Rectangle((int)aBackgroundItem.CurrentPosition.X, (int)aBackgroundItem.CurrentPosition.Y, aBackgroundItem.BackgroundTexture.Width, aBackgroundItem.BackgroundTexture.Height);
                                    backgroundItems.Add(aBackgroundItem);
                                    break;
                                case LoadType.item:
                                    Item aItem = new Item();
                                    // Item lines read type code, x and y. The code is cast
                                    // straight to the enum, and C# allows a number with no
                                    // matching member, so an unknown code still yields an Item.
                                    aItem.ItemType = (Item.itemTypeEnum) System.Convert.ToInt32(parts[0]);
                                    aItem.LoadContent(contentManager);
                                    aItem.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                    items.Add(aItem);
                                    break;

                                case LoadType.levelbackground:
                                    // Only the path is stored; a later line in this section
                                    // replaces it.
                                    backgroundFile = "level_graphics" + "\\" + parts[0];
                                    break;

                                case LoadType.level:
                                    // Each map-section line fills the next row of iMap, one
                                    // character per column, from the text before any comma. A row
                                    // shorter than 64 leaves its remaining cells as '\0'.
                                    counter = 0;
                                    foreach (char part in parts[0])
                                    {
                                        iMap[y, counter] = part;
                                        counter += 1;
                                    }
                                    y++;
                                    break;

                                case LoadType.tiles:
                                    counter = 0;
                                    foreach (char part in parts[0])
                                    {
                                        // A '0' means no tile here but still advances the column,
                                        // which keeps later tiles in the row aligned.
                                        if (part != System.Convert.ToChar("0"))
                                        {
                                            // The screen position comes from the tile's own size.
                                            // If TileWidth were 32, column 3 would sit at x = 128
                                            // + 96 = 224; rows use TileHeight the same way,
                                            // starting from 80.
                                            Tile thisTile = new Tile(part,contentManager);
                                            thisTile.X = 128 + thisTile.TileWidth * counter; //128 is left border start.
                                            thisTile.Y = 80 + thisTile.TileHeight * counterY;   //80 is top border start.
                                            currentTiles.Add(thisTile);
                                        }
                                        counter += 1;
                                    }
                                    // counterY advances even for a row of all '0', so blank rows
                                    // still take up vertical space.
                                    counterY++;
                                    break;
                            }
                        }
                    }
                }

            }

            //Easy Mode Enemy hitpoint decreasdo.
            if (difficultyLevel == (int)GameObject.DifficultyLevels.Easy)
            {
                // This runs after parsing, so every enemy from the file, snake segments included,
                // is adjusted exactly once. Easy takes off 30 hit points but never leaves fewer
                // than 1: 100 becomes 70, and 20 becomes 1.
                foreach (Enemy thisEnemy in Enemies)
                {
                    thisEnemy.HitPoints -= 30;
                    if (thisEnemy.HitPoints <= 0)
                        thisEnemy.HitPoints = 1;
                }       
            }

            else if (difficultyLevel == (int)GameObject.DifficultyLevels.Hard)
            {
                // Hard adds 30 with no cap. Bolts that UpdateDoom spawns later are not adjusted by
                // either branch.
                foreach (Enemy thisEnemy in Enemies)
                {
                    thisEnemy.HitPoints += 30;
                }      
                 
            }

            // Outside the editor, all tiles are drawn once into an off-screen target that becomes
            // TileTexture. In the editor this step is skipped, so TileTexture keeps whatever a
            // previous load or a caller left there.
            if (editor == false)
            {
                // Each non-editor load creates a new 1280x720 target; the texture it replaces is
                // disposed below.
                RenderTarget2D renderTarget = new RenderTarget2D(graphicsDevice.GraphicsDevice, 1280, 720);
                RenderTargetBinding[] originalRenderTarget;
                // The current bindings are saved so that whatever target the caller had bound is
                // restored afterwards.
                originalRenderTarget = graphicsDevice.GraphicsDevice.GetRenderTargets();

                graphicsDevice.GraphicsDevice.SetRenderTarget(renderTarget);
                // The target is cleared to zero alpha, so cells without tiles stay fully
                // transparent in the texture.
                graphicsDevice.GraphicsDevice.Clear(ClearOptions.Target, new Color(255, 255, 255, 0), 0, 0);

                // The batch must be ended before the target is unbound, because End is what
                // flushes the queued tile draws into it.
                spriteBatch.Begin();

                currentTiles.Draw(spriteBatch);

                spriteBatch.End();

                // A render target must be unbound before it is used as a texture, so the saved
                // bindings are restored before it is stored.
                graphicsDevice.GraphicsDevice.SetRenderTargets(originalRenderTarget);
                // The previous tile texture is disposed only now, after the new one is complete;
                // any other reference to it becomes unusable.
                if (tileTexture != null)
                    tileTexture.Dispose();
                // The render target itself is kept as the tile texture, since RenderTarget2D
                // derives from Texture2D.
                tileTexture = renderTarget;
            }
        }

        /// <summary>
        /// Looks up a level number in a master list: levelMaster.txt, or trialMaster.txt for
        /// trials. Each line is split on ';' and its first field parsed as the level number. The
        /// fields of the first matching line come back whole, number included, and null means no
        /// line matched.
        /// </summary>
        private string[] GetLevelFileName(int levelNumber, bool isTrial)
        {

            string line;

            StreamReader levelFile;

            if (!isTrial)
                levelFile = File.OpenText(StorageContainer.TitleLocation + "/levels/levelMaster.txt");
            else
                levelFile = File.OpenText(StorageContainer.TitleLocation + "/levels/trialMaster.txt");
            
            while ((line = levelFile.ReadLine()) != null)
            {
                char[] delimiters = new[] { ';' };
                string[] parts = line.Split(delimiters);
                // Every line up to the match must start with a number. A blank line splits to one
                // empty field, and Convert.ToInt32 rejects that with FormatException.
                int currentLevelNumber = System.Convert.ToInt32(parts[0]);
                if (currentLevelNumber == levelNumber)
                {
                    // The reader is closed on both return paths.
                    levelFile.Close();
                    return parts;
                }
            }
            levelFile.Close();
            return null;
        }

        /// <summary>
        /// The doom timer advances only while at least one regular enemy is Active and no DoomBolt
        /// is Active; otherwise it pauses at its current value rather than resetting. Once it
        /// passes 50 seconds, one warping DoomBolt is spawned per player who is neither Dead nor
        /// Dying, each aimed at that player, one DoomWarp cue plays, and the timer starts again
        /// from zero.
        /// </summary>
        public void UpdateDoom(float elapsed, ContentManager contentManager, SoundBank soundBank, List<Player> currentPlayers)
        {
            if (NormalEnemyCount() > 0 && DoomEnemyCount() == 0)
            {
                doomTimer = doomTimer + elapsed;
                // The test is strictly greater than 50, so the spawn comes on the first update
                // past 50; any surplus above 50 is dropped by the reset.
                if (doomTimer > DOOM_TIME_AMOUNT)
                {
                    // Dead and Dying players are skipped, so with two players of whom one is dead,
                    // a single bolt spawns.
                    foreach (Player aPlayer in currentPlayers)
                    {

                        if (aPlayer.CurrentStatus != Player.Status.Dead && aPlayer.CurrentStatus != Player.Status.Dying)
                        {
                           // Each bolt starts at a fixed point moving (-1, -1) in WarpIn. While it
                           // warps in it is not Active, so DoomEnemyCount stays 0 and the
                           // restarted timer can run until the bolts' state changes.
                           Enemy aDoomBoltEnemy = new Enemy(Enemy.enemyType.DoomBolt, contentManager, 0);
                            aDoomBoltEnemy.CurrentPosition = new Vector2(500f, 260f);
                            aDoomBoltEnemy.EnemyDirection = new Vector2(-1, -1);
                            aDoomBoltEnemy.CurrentState = Enemy.enemyState.WarpIn;
                            // playerIndex is nullable, and .Value requires every living player to
                            // have one.
                            aDoomBoltEnemy.CurrentTarget = aPlayer.playerIndex.Value;

                            Enemies.Add(aDoomBoltEnemy);
                        }
                    }
                    // The cue plays once per spawn round, even when every player is dead and no
                    // bolt was added.
                    soundBank.PlayCue("DoomWarp");
                    // This clears the countdown flag until the next DrawHurry call recomputes it.
                    HideLevelNumber = false;
                    // The timer restarts from zero rather than having 50 subtracted, so the next
                    // round needs another full 50 seconds of qualifying time.
                    doomTimer = 0;
                }

            }
        }

        /// <summary>
        /// Gives back 10 seconds only while the timer is strictly between 10 and 40: 25 becomes 15.
        /// Below 10 nothing changes, which keeps the timer from going negative. Once the countdown
        /// has started at 40, it can no longer be extended.
        /// </summary>
        public void ExtendDoom()
        {
            if (doomTimer > 10f && doomTimer < 40f) //if that last killing amount of time.
                doomTimer -= 10f; //add a few seconds back.
        }

        /// <summary>
        /// Counts Active enemies of every type except DoomBolt. Enemies in any other state, such as
        /// WarpIn, are left out, and a DoomBoltBoss counts here because it is a different type.
        /// </summary>
        public int NormalEnemyCount()
        {
            int retVal = 0;

            foreach (Enemy aEnemy in Enemies)
            {
                // Both conditions must hold: the state test is what drops enemies that are still
                // warping in or otherwise not Active.
                if (aEnemy.CurrentState == Enemy.enemyState.Active && aEnemy.EnemyType != Enemy.enemyType.DoomBolt)
                {
                    retVal += 1;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Counts only Active DoomBolts, so bolts still warping in are not included. UpdateDoom
        /// pauses the timer while this count is above zero.
        /// </summary>
        public int DoomEnemyCount()
        {
            int retVal = 0;

            foreach (Enemy aEnemy in Enemies)
            {
                // Same state test as NormalEnemyCount with the opposite type test, so every Active
                // enemy is counted by exactly one of the two methods.
                if (aEnemy.CurrentState == Enemy.enemyState.Active && aEnemy.EnemyType == Enemy.enemyType.DoomBolt)
                {
                    retVal += 1;
                }
            }
            return retVal;
        }
        #region OLD LOADCODE!
        /// <summary>
        /// Builds the same level state as LoadLevel, but opens the file under the levels folder
        /// itself instead of taking text. There are two differences: exit-door lines do not set
        /// Player1EndPosition, and enemy code 28 is not handled, so such lines add nothing. The
        /// levelNumber parameter hides the field here as well.
        /// </summary>
        public void LoadLevelOLD(string levelFileName, ContentManager contentManager, GraphicsDeviceManager graphicsDevice, SpriteBatch spriteBatch, bool editor, int difficultyLevel, int? levelNumber)
        {
            //values
            levelStatus = LevelStatusEnum.Starting;
            // Same reset as LoadLevel: Starting phase, timers at their initial values, doom timer
            // at zero and empty collections.
            this.StartingTimer = INITIAL_STARTING_COUNTER;
            this.EndingTimer = INITIAL_ENDING_COUNTER;
            doomTimer = 0;
            backgroundItems = new List<BackgroundItem>();
            Enemies = new List<Enemy>();
            items = new List<Item>();
            doors = new List<Door>();
            currentTiles = new Tiles();

            string line;

            int y = 0;

            LoadType currentLoadLevel = LoadType.player;


            int counter = 0;
            int counterY = 0;
            // Shrub numbering restarts at 1 on each call and cycles up to 3.
            int shrubCounter = 1;

            //Read Level
            StreamReader levelFile = File.OpenText(StorageContainer.TitleLocation + "/" + "levels" + "/" + levelFileName);
            // The map array is allocated before the read loop, so map-section rows are written
            // straight into it.
            iMap = new char[iMapHeight, iMapWidth];

            // Lines come straight from the file and follow the same rules as in LoadLevel: blank
            // lines and lines starting with '-' are skipped, and *END* markers advance the
            // section.
            while ((line = levelFile.ReadLine()) != null)
            {

                //Check valid string.
                if (line.Length > 0)
                {
                    if (line[0].ToString() != "-") //Comment check.
                    {
                        if (line == "*END*")
                        {
                            currentLoadLevel++;
                        }
                        else
                        {
                            //Remove off string value.
                            char[] delimiters = new char[] { ',' };
                            string[] parts = line.Split(delimiters);

                            //Easy and Hard Mode
                            switch (difficultyLevel)
                            {
                                // Same code swaps as LoadLevel; they apply only to enemy lines and
                                // run before the enemy branch below.
                                case (int)GameObject.DifficultyLevels.Easy:
                                    if (currentLoadLevel == LoadType.enemy)
                                    {
                                        if (parts[0] == "14") //Ghost
                                            parts[0] = "2";
                                        if (parts[0] == "12")
                                            parts[0] = "4"; //FireSlug
                                        if (parts[0] == "16")
                                            parts[0] = "9"; //MORE
                                        if (parts[0] == "20")
                                            parts[0] = "8";
                                    }
                                    break;
                                case (int)GameObject.DifficultyLevels.Hard:
                                    if (currentLoadLevel == LoadType.enemy)
                                    {
                                        if (parts[0] == "2") //Ghost
                                            parts[0] = "14";
                                        if (parts[0] == "4") //Slug
                                            parts[0] = "12";
                                        if (parts[0] == "9") //MoreAngry
                                            parts[0] = "16";
                                        if (parts[0] == "8")
                                            parts[0] = "20";
                                    }
                                    break;
                            }

                            //Load Level Dynamically for temporary board.
                            switch (currentLoadLevel)
                            {
                                // Sections arrive in LoadType order, so in a file whose sections
                                // are out of order, the data reaches the wrong case.
                                case LoadType.player:
                                    player1StartPosition = new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1]));
                                    break;

                                case LoadType.enterDoor:
                                    Door enterDoor = new Door(Door.state.Open, new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1])), Door.doorType.Enter);
                                    enterDoor.LoadContent(contentManager);
                                    doors.Add(enterDoor);
                                    break;

                                case LoadType.exitDoor:
                                    // Level 100, compared through the nullable parameter, gets no
                                    // exit door. Here the door's position is not copied into
                                    // Player1EndPosition.
                                    if (levelNumber != 100)
                                    {
                                        Door exitDoor = new Door(Door.state.Closed, new Vector2(System.Convert.ToInt64(parts[0]), System.Convert.ToInt64(parts[1])), Door.doorType.Exit);
                                        exitDoor.LoadContent(contentManager);
                                        doors.Add(exitDoor);
                                    }
                                    break;

                                case LoadType.enemy:
                                    // Same enemy codes as LoadLevel except 28; a line with code 28
                                    // falls through every branch and is dropped.
                                    if (parts[0] == "1")
                                    {
                                        Enemy aAngryGuy = new Enemy(Enemy.enemyType.AngryGuy, contentManager, 0);
                                        aAngryGuy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aAngryGuy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aAngryGuy);
                                    }
                                    else if (parts[0] == "2")
                                    {
                                        Enemy aGhost = new Enemy(Enemy.enemyType.Ghost, contentManager,0);
                                        aGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGhost);
                                    }
                                    else if (parts[0] == "3")
                                    {
                                        Enemy aCloud = new Enemy(Enemy.enemyType.Cloud, contentManager, 0);
                                        aCloud.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aCloud.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aCloud.ShotTimer = (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                        Enemies.Add(aCloud);
                                    }
                                    else if (parts[0] == "4")
                                    {
                                        Enemy aSlug = new Enemy(Enemy.enemyType.Slug, contentManager, 0);
                                        aSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aSlug);
                                    }
                                    else if (parts[0] == "5")
                                    {
                                        Enemy aGhostKing = new Enemy(Enemy.enemyType.GhostKing, contentManager, 0);
                                        aGhostKing.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGhostKing.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGhostKing);
                                    }
                                    else if (parts[0] == "6")
                                    {
                                        Enemy aBug = new Enemy(Enemy.enemyType.Bug, contentManager, 0);
                                        aBug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aBug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aBug);
                                    }
                                    else if (parts[0] == "7")
                                    {
                                        Enemy.Direction enemyDirection;
                                        // The facing comes from the direction x field: positive
                                        // gives Left, otherwise Right.
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aSentinel = new Enemy(Enemy.enemyType.Sentinel, contentManager, enemyDirection);
                                        aSentinel.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSentinel.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aSentinel);
                                    }
                                    if (parts[0] == "8")
                                    {
                                        Enemy enemyBox = new Enemy(Enemy.enemyType.EnemyBox, contentManager, 0);
                                        enemyBox.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        enemyBox.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(enemyBox);
                                    }
                                    if (parts[0] == "9")
                                    {
                                        Enemy aMoreAngry = new Enemy(Enemy.enemyType.MoreAngryGuy, contentManager, 0);
                                        aMoreAngry.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMoreAngry.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aMoreAngry);
                                    }

                                    if (parts[0] == "10")
                                    {
                                        Enemy aCannonBoss = new Enemy(Enemy.enemyType.CannonBoss, contentManager, 0);
                                        aCannonBoss.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aCannonBoss.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aCannonBoss);

                                    }
                                    else if (parts[0] == "11")
                                    {
                                        Enemy aLandShark = new Enemy(Enemy.enemyType.LandShark, contentManager, 0);
                                        aLandShark.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aLandShark.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aLandShark);
                                    }
                                    else if (parts[0] == "12")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aFireSlug = new Enemy(Enemy.enemyType.FireSlug, contentManager, enemyDirection);
                                        aFireSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aFireSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aFireSlug);
                                    }
                                    else if (parts[0] == "13")
                                    {
                                        Enemy aDoomBoltEnemy = new Enemy(Enemy.enemyType.DoomBolt, contentManager, 0);
                                        aDoomBoltEnemy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDoomBoltEnemy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aDoomBoltEnemy);
                                    }
                                    else if (parts[0] == "14")
                                    {
                                        Enemy aGreenGhost = new Enemy(Enemy.enemyType.GreenGhost, contentManager,0);
                                        aGreenGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aGreenGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aGreenGhost);
                                    }

                                    else if (parts[0] == "16")
                                    {
                                        Enemy aMostAngryGuy = new Enemy(Enemy.enemyType.MostAngryGuy, contentManager, 0);
                                        aMostAngryGuy.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMostAngryGuy.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        // The movement timer starts at a random value in [0, 5),
                                        // as in LoadLevel.
                                        aMostAngryGuy.MovementTimer = newRandom.Next(0, 4) + (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                        Enemies.Add(aMostAngryGuy);
                                    }
                                    else if (parts[0] == "17")
                                    {
                                        Enemy aShrub = new Enemy(Enemy.enemyType.Shrub, contentManager, shrubCounter);
                                        aShrub.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aShrub.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aShrub.CoolDown = (float)newRandom.NextDouble() + (float)newRandom.NextDouble();
                                        Enemies.Add(aShrub);
                                        // The counter cycles 1, 2, 3 and then back to 1.
                                        if (shrubCounter < 3)
                                            shrubCounter++;
                                       else
                                           shrubCounter = 1;
                                    }
                                    else if (parts[0] == "18")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aMiniCannon = new Enemy(Enemy.enemyType.MiniCannon, contentManager, enemyDirection);
                                        aMiniCannon.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aMiniCannon.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aMiniCannon.CoolDown = newRandom.Next(0, 2) + (float)newRandom.NextDouble();
                                        Enemies.Add(aMiniCannon);
                                    }
                                    else if (parts[0] == "19")
                                    {
                                        Enemy aDoomBoltBoss = new Enemy(Enemy.enemyType.DoomBoltBoss, contentManager, 0);
                                        aDoomBoltBoss.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDoomBoltBoss.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aDoomBoltBoss.CoolDown = 0;
                                        // The boss starts warping in with zero cool-down, so it
                                        // stays out of NormalEnemyCount until it is Active.
                                        aDoomBoltBoss.CurrentState = Enemy.enemyState.WarpIn;
                                        Enemies.Add(aDoomBoltBoss);
                                    }
                                    if (parts[0] == "20")
                                    {
                                        Enemy enemyBoxFire = new Enemy(Enemy.enemyType.EnemyBoxFire, contentManager, 0);
                                        enemyBoxFire.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        enemyBoxFire.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(enemyBoxFire);
                                    }
                                    if (parts[0] == "21")
                                    {
                                        //Generate the boss.
                                        Enemy aSnakeBossHead = new Enemy(Enemy.enemyType.SnakeBossHead, contentManager, 0);
                                        aSnakeBossHead.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSnakeBossHead.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossHead.Waypoints.Add(new Waypoint(new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4])), aSnakeBossHead.CurrentPosition));
                                        Enemies.Add(aSnakeBossHead);

                                        // The segments sit +150, +260 and +350 from the head on
                                        // both axes and are numbered 1 to 3.
                                        Enemy aSnakeBossBody1 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0, 1);
                                        aSnakeBossBody1.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 150f, aSnakeBossHead.CurrentPosition.Y + 150f);
                                        aSnakeBossBody1.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody1.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody1.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody1);

                                        Enemy aSnakeBossBody2 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0, 2);
                                        aSnakeBossBody2.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 260f, aSnakeBossHead.CurrentPosition.Y + 260f);
                                        aSnakeBossBody2.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody2.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody2.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody2);

                                        Enemy aSnakeBossBody3 = new Enemy(Enemy.enemyType.SnakeBossBody, contentManager, 0, 3);
                                        aSnakeBossBody3.CurrentPosition = new Vector2(aSnakeBossHead.CurrentPosition.X + 350f, aSnakeBossHead.CurrentPosition.Y + 350f);
                                        aSnakeBossBody3.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSnakeBossBody3.ParentDirection = aSnakeBossHead.EnemyDirection;
                                        aSnakeBossBody3.ParentPosition = aSnakeBossHead.CurrentPosition;
                                        Enemies.Add(aSnakeBossBody3);
                                    }
                                    else if (parts[0] == "23")
                                    {
                                        Enemy aRedGhost = new Enemy(Enemy.enemyType.RedGhost, contentManager, 0);
                                        aRedGhost.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aRedGhost.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aRedGhost);
                                    }
                                    else if (parts[0] == "24")
                                    {
                                        Enemy.Direction enemyDirection;
                                        if (System.Convert.ToInt32(parts[3]) > 0)
                                            enemyDirection = Enemy.Direction.Left;
                                        else
                                            enemyDirection = Enemy.Direction.Right;

                                        Enemy aSentinelLobber = new Enemy(Enemy.enemyType.SentinelLobber, contentManager, enemyDirection);
                                        aSentinelLobber.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aSentinelLobber.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        aSentinelLobber.CoolDown = (float)newRandom.NextDouble();
                                        Enemies.Add(aSentinelLobber);
                                    }
                                    else if (parts[0] == "25")
                                    {
                                        Enemy aDrSlug = new Enemy(Enemy.enemyType.DrSlug, contentManager, 0);
                                        aDrSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aDrSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aDrSlug);
                                    }
                                    else if (parts[0] == "27")
                                    {
                                        Enemy aBlueSlug = new Enemy(Enemy.enemyType.BlueSlug, contentManager, 0);
                                        aBlueSlug.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                        aBlueSlug.EnemyDirection = new Vector2(System.Convert.ToInt64(parts[3]), System.Convert.ToInt64(parts[4]));
                                        Enemies.Add(aBlueSlug);
                                    }
                                    // Enemy lines whose code matched no branch arrive here having
                                    // added nothing.
                                    break;

                                case LoadType.dodad:
                                    BackgroundItem aBackgroundItem = new BackgroundItem();
                                    // Decoration textures load from the background folder, and
                                    // each rectangle matches its texture's size.
                                    aBackgroundItem.BackgroundTexture = contentManager.Load<Texture2D>("background" + "\\" + parts[0]);
                                    aBackgroundItem.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                    aBackgroundItem.BackgroundRectangle = new Rectangle((int)aBackgroundItem.CurrentPosition.X, (int)aBackgroundItem.CurrentPosition.Y, aBackgroundItem.BackgroundTexture.Width, aBackgroundItem.BackgroundTexture.Height);
                                    backgroundItems.Add(aBackgroundItem);
                                    break;
                                case LoadType.item:
                                    Item aItem = new Item();
                                    // An unknown item number still casts to the enum without
                                    // error.
                                    aItem.ItemType = (Item.itemTypeEnum) System.Convert.ToInt32(parts[0]);
                                    aItem.LoadContent(contentManager);
                                    aItem.CurrentPosition = new Vector2(System.Convert.ToInt64(parts[1]), System.Convert.ToInt64(parts[2]));
                                    items.Add(aItem);
                                    break;
                                case LoadType.levelbackground:
                                    backgroundFile = "level_graphics" + "\\" + parts[0];
                                    break;
                                case LoadType.level:
                                    // Each character before the first comma goes into one column
                                    // of row y.
                                    counter = 0;
                                    foreach (char part in parts[0])
                                    {
                                        iMap[y, counter] = part;
                                        counter += 1;
                                    }
                                    y++;
                                    break;

                                case LoadType.tiles:
                                    counter = 0;
                                    foreach (char part in parts[0])
                                    {
                                        // A '0' leaves a gap but still advances the column.
                                        if (part != System.Convert.ToChar("0"))
                                        {
                                            Tile thisTile = new Tile(part, contentManager);
                                            thisTile.X = 128 + thisTile.TileWidth * counter; //128 is left border start.
                                            thisTile.Y = 80 + thisTile.TileHeight * counterY;   //80 is top border start.
                                            currentTiles.Add(thisTile);
                                        }
                                        counter += 1;
                                    }
                                    counterY++;
                                    break;
                            }
                        }
                    }
                }

            }
            // The reader is closed after the loop; everything below works only on the parsed data.
            levelFile.Close();

            //Easy Mode Enemy hitpoint decreasdo.
            if (difficultyLevel == (int)GameObject.DifficultyLevels.Easy)
            {
                // Easy takes off 30 hit points, never going below 1.
                foreach (Enemy aEnemy in Enemies)
                {
                    aEnemy.HitPoints -= 30;
                    if (aEnemy.HitPoints <= 0)
                        aEnemy.HitPoints = 1;
                }
            }

            else if (difficultyLevel == (int)GameObject.DifficultyLevels.Hard)
            {
                // Hard adds 30 hit points with no cap.
                foreach (Enemy aEnemy in Enemies)
                {
                    aEnemy.HitPoints += 30;
                }

            }

            // Outside the editor, the tiles are flattened into one transparent 1280x720 texture,
            // which replaces and disposes the previous one.
            if (editor == false)
            {
                RenderTarget2D renderTarget = new RenderTarget2D(graphicsDevice.GraphicsDevice, 1280, 720);
                RenderTargetBinding[] originalRenderTarget;
                originalRenderTarget = graphicsDevice.GraphicsDevice.GetRenderTargets();

                graphicsDevice.GraphicsDevice.SetRenderTarget(renderTarget);
                graphicsDevice.GraphicsDevice.Clear(ClearOptions.Target, new Color(255, 255, 255,0), 0, 0);

                spriteBatch.Begin();

                currentTiles.Draw(spriteBatch);

                spriteBatch.End();

                // Restoring the saved bindings unbinds the new target, so Draw can sample it as a
                // texture.
                graphicsDevice.GraphicsDevice.SetRenderTargets(originalRenderTarget);
                if (tileTexture != null)
                    tileTexture.Dispose();
                tileTexture = renderTarget;
            }
        }

        #endregion

    }
}
