/*
 * Runs a timed gamepad vibration for a player. The Rumble_ methods start the motors and set a
 * duration; Update, called every frame, counts it down and stops the motors when it expires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Nasty
{
    public class Rumble
    {
        private float rumbleTimer;
        private bool isRumbling;

        public Rumble()
        {

        }

        /// <summary>
        /// Whenever no rumble is active or the option is off, the motors are zeroed, so a pulse
        /// started while the option is disabled ends at the next call.
        /// </summary>
        public void Update(float elapsed, PlayerIndex playerIndex, bool rumbleOptionEnabled)
        {
            if (isRumbling && rumbleOptionEnabled)
            {
                if (rumbleTimer > 0)
                {
                    rumbleTimer -= elapsed;
                }
                else
                {
                    isRumbling = false;
                    rumbleTimer = 0;
                    GamePad.SetVibration(playerIndex, 0, 0);
                }
            }
            else
            {
                GamePad.SetVibration(playerIndex, 0, 0);
            }
        }

        public void Rumble_GunShot(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            isRumbling = true;
            GamePad.SetVibration(playerIndex, 1, 1);
        }

        public void Rumble_Killed(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.75f;
            isRumbling = true;
            GamePad.SetVibration(playerIndex, 0.75f, 0.75f);
        }
    }
}
