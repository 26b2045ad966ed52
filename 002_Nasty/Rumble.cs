using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Nasty
{
    public class Rumble
    {
        private float rumbleTimer;
        private bool enableRumble;

        public Rumble()
        {

        }

        public void Update(float elapsed, PlayerIndex playerIndex, bool rumbleOptionEnabled)
        {
            if (enableRumble && rumbleOptionEnabled)
            {
                if (rumbleTimer > 0)
                {
                    rumbleTimer -= elapsed;
                }
                else
                {
                    enableRumble = false;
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
            enableRumble = true;
            GamePad.SetVibration(playerIndex, 1, 1);
        }

        public void Rumble_Killed(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.75f;
            enableRumble = true;
            GamePad.SetVibration(playerIndex, 0.75f, 0.75f);
        }
    }
}
