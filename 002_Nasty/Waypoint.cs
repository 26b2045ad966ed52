/*
 * Pairs a direction vector with a target position; the constructor stores both through their
 * public setters, and either can be replaced afterwards.
 */
using Microsoft.Xna.Framework;

namespace Nasty
{
    public class Waypoint
    {
        private Vector2 direction;
        public Vector2 Direction { get { return direction; } set { direction = value; } }

        private Vector2 position;
        public Vector2 Position { get { return position; } set { position = value; } }

        /// <summary>
        /// Both vectors are stored exactly as given, without normalising or checking.
        /// </summary>
        public Waypoint(Vector2 initialDirection, Vector2 targetPosition)
        {
            this.Direction = initialDirection;
            this.Position = targetPosition;
        }
    }
}
