#region File Description
//-----------------------------------------------------------------------------
// Block.cs
// Class that defines an individual block for the game.
//-----------------------------------------------------------------------------
#endregion
#region Using Statements
using System;
using System.Collections.Generic;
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
    //A Comparer class to sort the blocks.
    public class BlockComparer : IComparer<Block>
    {
        /// <summary>
        /// Orders blocks column by column: X is compared first, and Y only breaks ties. For
        /// example, (32, 64) sorts after (32, 0) because 64 &gt; 0, while (0, 500) sorts before
        /// (32, 0) because X alone decides. Both arguments are dereferenced, so a null block throws
        /// instead of sorting to one end.
        /// </summary>
        public int Compare(Block blockOne, Block blockTwo)
        {
            // Equal X means the same column, so the vertical position is the only thing left to
            // order by.
            if (blockOne.X == blockTwo.X)
            {
                return blockOne.Y.CompareTo(blockTwo.Y);
            }
            else
            {
                return blockOne.X.CompareTo(blockTwo.X);
            }
        }
    }

    /// <summary>
    /// A single level block built from one map character. The constructor loads its texture and
    /// sets its type and jump behaviour, and Draw renders it at its stored rectangle, animating the
    /// alpha of lava blocks on each call.
    /// </summary>
    public class Block 
    {
        #region Fields
        //Stores what this block is going to look like
        public enum BlockTextureEnum
        {
            /// <summary>
            /// Numbering starts at 1, so the default enum value 0 matches none of the named
            /// members.
            /// </summary>
            Blue = 1,
            Orange,
            Red, 
            OrangeSand,
            White,
            Pink,
            Green,
            Black,
            BlueBroken,
            BlueBig1,
            BlueBig2,
            BlueBig3,
            BlueBig4,
            OrangeBig1,
            OrangeBig2,
            OrangeBig3,
            OrangeBig4,
            BridgeBrown,
            BlueSand,
            BlackSolid,
            Lava,
            GrayOrange,
            BridgeWhite,
            SpikeBlock,
            LavaDeep,
            Bronze
        }

        //Represents the status of the block
        public enum BlockStatus
        {
            /// <summary>
            /// Active is the first member and so also the default value; Draw skips a block only
            /// when it is Destroyed.
            /// </summary>
            Active, Destroyed
        }

        //Represents the different types of blocks
        public enum BlockTypeEnum
        {
            /// <summary>
            /// Starts at 1 like the texture enum. The constructor assigns a named member in every
            /// branch, including the fallback, so a constructed block never holds 0.
            /// </summary>
            Normal = 1,
            Destroyable,
            Lava,
            DisplayOnly,
            Spike
        }

        //Each block has X and Y coordinates are width and height
        int x, y;
        //Tile width stores the block's width for collisions.
        int tileWidth;
        //Tile height stores the block's height for collisions.
        int tileHeight;

        //Distance between the screen's left and center of block.
        int mapDisplayOffsetX;
        //Distance between the screen's top and center of block.
        int mapDisplayOffsetY;

        //The timer for the animation
        float animationTimer;
        
        //Bool for the animation showing whether it is increasing or decreasing.
        bool animationIncrease; //True means increase, false means decrease;
        #endregion

        #region Properties

        //Handle to the X position of the block.
        public int X
        {
            get { return x; }
            set { x = value; }
        }

        //Handle to the Y position of the block.
        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        //Handle to the width of the block.
        public int TileWidth
        {
            get { return tileWidth; }
            set { tileWidth = value; }
        }

        //Handle to the height of the block.
        public int TileHeight
        {
            get { return tileHeight; }
            set { tileHeight = value; }
        }

        //Handle to the hidden level's X offset.
        public int MapDisplayOffsetX
        {
            get { return mapDisplayOffsetX; }
            set { mapDisplayOffsetX = value; }
        }

        //Handle to the hidden level's Y offset.
        public int MapDisplayOffsetY
        {
            get { return mapDisplayOffsetY; }
            set { mapDisplayOffsetY = value; }
        }

        //The texture to display on the block.
        Texture2D blockTexture1;

        public Texture2D BlockTexture1
        {
            get { return blockTexture1; }
            set { blockTexture1 = value; }
        }

        //For animating blocks like lava, there are three sprites to be displayed.
        Texture2D blockTexture2;

        public Texture2D BlockTexture2
        {
            get { return blockTexture2; }
            set { blockTexture2 = value; }
        }

        //For animating blocks like lava, there are three sprites to be displayed.
        Texture2D blockTexture3;

        public Texture2D BlockTexture3
        {
            get { return blockTexture3; }
            set { blockTexture3 = value; }
        }

        //The type of block.
        BlockTypeEnum blockType;

        public BlockTypeEnum BlockType
        {
            get { return blockType; }
            set { blockType = value; }
        }

        //The status of block.
        BlockStatus blockStatus;

        /// <summary>
        /// Despite its lower-case name, this is the property Draw tests before drawing or animating
        /// anything.
        /// </summary>
        public BlockStatus currentStatus
        {
            get { return blockStatus; }
            set { blockStatus = value; }
        }

        //Bool that says whether a block stops a jump or not.
        bool stopsJump;

        public bool StopsJump
        {
            get { return stopsJump; }
            set { stopsJump = value; }
        }

        //Bool that says whether a block collides with the player or not.
        bool colidable;

        /// <summary>
        /// The constructor sets this true for every character, including lava, spike and
        /// display-only blocks, so all block kinds start out collidable.
        /// </summary>
        public bool Colidable
        {
            get { return colidable; }
            set { colidable = value; }
        }

        //Char description for the block for listing
        char blockCharacter;

        public char BlockCharacter
        {
            get { return blockCharacter; }
            set { blockCharacter = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the block from one map character and loads its textures through the given content
        /// manager. X, Y, TileWidth and TileHeight are not set here, so they stay 0 until the
        /// caller assigns them. A block drawn before then covers a zero-size rectangle at the
        /// origin.
        /// </summary>
        public Block(char initialBlockID, ContentManager contentManager)
        {
            // Starts the block as Active so that Draw renders it.
            blockStatus = BlockStatus.Active;
            colidable = true;

            animationTimer = 0;
            // Keeps the map character this block was built from, so the block can be listed by it
            // later.
            BlockCharacter = initialBlockID;

            //Retrieves the texture for this block's type and stores it
            switch (initialBlockID.ToString())
            {
                case "1":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_blue");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "2":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_orange");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "3":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_red");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "4":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\texture_orange");
                    BlockType = BlockTypeEnum.Destroyable;
                    StopsJump = true;
                    break;
                case "5":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_white");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "6":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_pink");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "7":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_green");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "8":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\block_black");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "9":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_BlueCracked1");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                // The letters continue the numbering after 9, so a map can name more than nine
                // block kinds with one character each.
                case "A":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_blue1");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "B":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_blue2");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "C":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_blue3");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "D":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_blue4");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "E":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_orange1");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "F":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_orange2");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "G":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_orange3");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "H":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\bigblock_orange4");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                // Bridge blocks use the Normal type but leave StopsJump false.
                case "I":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_Bridge1");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = false;
                    break;
                case "J":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_BlueTexture");
                    BlockType = BlockTypeEnum.Destroyable;
                    StopsJump = true;
                    break;
                case "K":
                    // Although this block is DisplayOnly, StopsJump is still true and colidable
                    // stays true, as for every block.
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Black");
                    BlockType = BlockTypeEnum.DisplayOnly;
                    StopsJump = true;
                    break;
                // Lava loads three frames. Draw animates lava by varying the alpha of
                // blockTexture1 only.
                case "L":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Lava1");
                    blockTexture2 = contentManager.Load<Texture2D>(@"level_graphics\Lava2");
                    blockTexture3 = contentManager.Load<Texture2D>(@"level_graphics\Lava3");
                    BlockType = BlockTypeEnum.Lava;
                    StopsJump = false;
                    // Starting at 100 with animationIncrease true puts the lava at the bottom of
                    // its 100–200 cycle, so the first calls to Draw raise the alpha.
                    animationTimer = 100;
                    animationIncrease = true;          
                    break;
                case "M":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\GrayOrangeBlock");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "N":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_Bridge2");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = false;
                    break;
                case "O":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\LavaDeep1");
                    blockTexture2 = contentManager.Load<Texture2D>(@"level_graphics\LavaDeep2");
                    blockTexture3 = contentManager.Load<Texture2D>(@"level_graphics\LavaDeep3");
                    BlockType = BlockTypeEnum.Lava;
                    StopsJump = false;
                    animationTimer = 100;
                    animationIncrease = true;          
                    break;
                case "P":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_Bronze");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "Q":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_BronzeCracked");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "R":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_Purple");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
                case "S":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\SpikeBlock");
                    BlockType = BlockTypeEnum.Spike;
                    StopsJump = false;
                    break;
                case "T":
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\CeilingSpike");
                    BlockType = BlockTypeEnum.Spike;
                    StopsJump = false;
                    break;
                //If tile type is unknown, use the error tile.
                default:
                    blockTexture1 = contentManager.Load<Texture2D>(@"level_graphics\Block_Error");
                    BlockType = BlockTypeEnum.Normal;
                    StopsJump = true;
                    break;
            }
        }

        /// <summary>
        /// Draws the block at (X, Y) with size TileWidth × TileHeight, and must be called between
        /// SpriteBatch.Begin and End. The lava animation advances only inside this method, by an
        /// amount scaled by elapsed, so a lava block that is not drawn does not animate.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, float elapsed)
        {
            //Check if the block is active.
            if (currentStatus != BlockStatus.Destroyed)
            {
                //If it's a lava block, animate the lava by brightening and dimming.
                if(BlockType == BlockTypeEnum.Lava)
                {
                    // The timer ping-pongs, rising by elapsed × 50 per call until it reaches 200,
                    // then falling until it drops below 100. The bound is checked before the step,
                    // so the timer can overshoot by one step. For example, 195 with elapsed 0.2
                    // becomes 205, and the next call only flips direction without moving.
                    if (animationIncrease == true)
                    {
                        if (animationTimer >= 200)
                        {
                            animationIncrease = false;
                        }
                        else
                        {
                            animationTimer += elapsed*50;
                        }

                    }
                    else
                    {
                        // On the way down the flip happens only once the timer is below 100. For
                        // example, 104 − 0.2 × 50 = 94, and the following call turns it upward
                        // again without moving it.
                        if (animationTimer < 100)
                        {
                            animationIncrease = true;
                        }
                        else
                        {
                            animationTimer -= elapsed * 50;
                        }

                    }

                    // Because the fourth argument is a float, the float overload of Color is
                    // chosen and each channel is clamped to 0..1. The 255 values therefore give
                    // full red, green and blue, and the alpha is animationTimer / 255: about 0.39
                    // at 100 and 0.78 at 200.
                    Color Brightness = new Color(255, 255, 255, (animationTimer/255) );
                    spriteBatch.Draw(blockTexture1, new Rectangle(X, Y, TileWidth, TileHeight), Brightness);
                }
                else
                {
                    // Non-lava blocks are drawn untinted, with white as the tint.
                    spriteBatch.Draw(blockTexture1, new Rectangle(X, Y, TileWidth, TileHeight), Color.White);
                }
                
            }
        }

        /// <summary>
        /// Returns the same texture as the BlockTexture1 property, which for lava is the first
        /// frame.
        /// </summary>
        public Texture2D GetTexture()
        {
            return blockTexture1;
        }

        #endregion
    }
}
