/*
 * Holds a background texture, the screen rectangle it fills and a separate position value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Nasty
{
    public class BackgroundItem
    {
        private Vector2 currentPosition = new Vector2(0, 0);

        public Vector2 CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        private Texture2D backgroundTexture;
        public Texture2D BackgroundTexture
        {
            get { return backgroundTexture; }
            set { backgroundTexture = value; }
        }

        private Rectangle backgroundRectangle;
        public Rectangle BackgroundRectangle
        {
            get { return backgroundRectangle; }
            set { backgroundRectangle = value; }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Color.White leaves the texture untinted and it is stretched to the rectangle;
            // CurrentPosition plays no part here, so moving the background means setting a new
            // BackgroundRectangle.
            spriteBatch.Draw(backgroundTexture, backgroundRectangle, Color.White);
        }

    }
}
