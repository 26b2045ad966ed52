// TEMPORARY: replaced by the real Player.Draw (issue 5). Not to be kept.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Nasty
{
    public partial class Player
    {
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime) { }
    }
}
