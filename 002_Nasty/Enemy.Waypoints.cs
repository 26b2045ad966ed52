/*
 * Snaps the enemy to the first queued waypoint and takes on that waypoint's direction, then drops
 * the waypoint from the queue.
 */
using Microsoft.Xna.Framework;

namespace Nasty
{
    public partial class Enemy
    {

        #region WaypointsNavigation

        private void NextWayPoint()
        {
            // Subtracting half the source size centers the sprite on the waypoint; for example, X
            // 100 with width 32 gives 84.
            float x = Waypoints[0].Position.X - source.Width / 2;
            float y = Waypoints[0].Position.Y - source.Height / 2;

            currentPosition = new Vector2(x, y);
            enemyDirection = Waypoints[0].Direction;
            Waypoints.RemoveAt(0);
        }

        #endregion
    }
}
