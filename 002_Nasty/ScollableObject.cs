using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Nasty {
    public class ScollableObject
    {
        //This is the main x and y position of the object.
        private Vector2 currentPosition;
        /// <summary>
        /// Vector2 is a struct, so assign a whole new value; setting X through this property won't
        /// compile.
        /// </summary>
        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }
        //This is the texture of the items collectable in the game 
        private Texture2D itemTexture;
        //This is the getter and setter for the items collectable in the game. 
        public Texture2D ItemTexture
        {
            get { return itemTexture; }
            set { itemTexture = value; }
        }
    }
}
