#region File Description
//-----------------------------------------------------------------------------
// Tiles.cs
//-----------------------------------------------------------------------------
#endregion
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.ObjectModel;
#endregion

namespace Nasty
{
    /// <summary>
    /// A background tile with no collision or type data. The constructor maps one character to a
    /// texture and fixes the size at 32 × 32, and Draw renders the tile only while it is marked
    /// visible.
    /// </summary>
    public class Tile
    {
        #region Properties

        //Stores the texture to be drawn.
        Texture2D tileTexture;

        //The X position of the tile.
        int x;
        public int X
        {
            get { return x; }
            set { x = value; }
        }

        //The Y position of the tile.
        int y;
        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        int tileWidth;

        //The width of the tile.
        public int TileWidth
        {
            get { return tileWidth; }
            set { tileWidth = value; }
        }

        int tileHeight;

        //The height of the tile.
        public int TileHeight
        {
            get { return tileHeight; }
            set { tileHeight = value; }
        }

        //States whether the tile is visible or not.
        public enum TileStatus { Visble, Hidden };
        /// <summary>
        /// The constructor does not set this, so it starts as Visble, the first enum member. A new
        /// tile is therefore drawn until it is set to Hidden.
        /// </summary>
        TileStatus tileStatus;

        public TileStatus currentStatus
        {
            get { return tileStatus; }
            set { tileStatus = value; }
        }

        //The character for listing/storing/displaying this tile and its texture.
        int tileID;

        /// <summary>
        /// Holds the numeric code of the character, not the digit or letter it shows. For example,
        /// '1' is stored as 49 and 'A' as 65.
        /// </summary>
        public int TileID
        {
            get { return tileID; }
            set { tileID = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Width and height are fixed at 32 here, while X and Y stay 0 until the caller places the
        /// tile. Each tile loads its texture through the content manager passed in.
        /// </summary>
        public Tile(char initialTileID, ContentManager contentManager)
        {
            TileHeight = 32;
            TileWidth = 32;
            // The char converts implicitly to int, so this stores the character code rather than a
            // parsed number.
            TileID = initialTileID;

            // This is a case-sensitive match on the one-character string. Only the digits 1–9 and
            // the capitals A–T have textures; everything else, lowercase letters included, gets
            // the error texture.
            switch(initialTileID.ToString())
            {
                case "1":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_LightGray");
                    break;
                case "2":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Maroon");  
                    break;
                case "3":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\GrayTile");
                    break;
                case "4":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Fense");
                    break;
                case "5":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_GrayMetal1");
                    break;
                case "6":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_GrayMetal2");
                    break;
                case "7":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_White");
                    break;
                case "8":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_FenseTop");
                    break;
                case "9":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Blue");
                    break;
                case "A":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Green");
                    break;
                case "B":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Orange");
                    break;
                case "C":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkMaroon");
                    break;
                case "D":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkBlue");
                    break;
                case "E":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Pink");
                    break;
                case "F":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_BlueGlass");
                    break;
                case "G":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkOrange");
                    break;
                case "H":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_GreenHalf");
                    break;
                case "I":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkBlueHalf");
                    break;
                case "J":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_GreenBlue");
                    break;
                case "K":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Purple");
                    break;
                case "L":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_GreenGlass");
                    break;
                case "M":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_OrangeGlass");
                    break;
                case "N":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_RedGlass");
                    break;
                case "O":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_OrangeTexture");
                    break;
                case "P":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkOrangeTexture");
                    break;
                case "Q":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_RedTexture");
                    break;
                case "R":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkRedTexture");
                    break;
                case "S":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_BlueTexture");
                    break;
                case "T":
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_DarkBlueTexture");
                    break;
                //If tile type is unknown, use the error tile.
                default:
                    tileTexture = contentManager.Load<Texture2D>(@"tiles\Tile_Error");
                    break;
            }
        }

        /// <summary>
        /// Must be called between SpriteBatch.Begin and End. Hidden tiles are skipped but keep
        /// their position and texture, so setting them back to Visble shows them again unchanged.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (currentStatus == TileStatus.Visble)
            {
                spriteBatch.Draw(tileTexture, new Rectangle(X ,Y, TileWidth, TileHeight), Color.White);
            }
        }
        #endregion
    }

    /// <summary>
    /// A collection of tiles that collectively make up a level. There is one tile for each gridSpace on the level.
    /// This is primarily used for editing levels, as basically the only thing done with it is drawing them.
    /// </summary>
    public class Tiles:Collection<Tile>
    {
        /// <summary>
        /// Draws every tile in index order, and each tile does its own visibility check, so a
        /// hidden tile costs only that status test. The caller must already have begun the sprite
        /// batch. An empty collection draws nothing.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Draw(spriteBatch);
            }
        }
    }
}
