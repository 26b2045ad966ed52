// Stand-in for the gamepad device: this machine has no controllers, so SDL2 (the library
// MonoGame reads gamepads through) is given virtual game controllers in-process, one for each
// player index that has no real controller, and tests press their buttons. See README.md.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Nasty
{
    /// <summary>
    /// Virtual SDL game controllers standing in for the gamepads of players 1-4.
    /// Call Attach after the game is constructed (MonoGame has started SDL) and before
    /// Run or the first RunOneFrame (the game's initialisation picks the new controllers up).
    /// </summary>
    public static class VirtualGamePads
    {
        #region SDL2

        /// <summary>
        /// The name MonoGame 3.8.3 opens SDL2 by on Linux, so that this is the same loaded
        /// library and MonoGame sees the controllers attached here.
        /// </summary>
        const string SdlLibrary = "libSDL2-2.0.so.0";

        const uint SDL_INIT_JOYSTICK = 0x00000200;
        const uint SDL_INIT_GAMECONTROLLER = 0x00002000;
        const ushort SDL_VIRTUAL_JOYSTICK_DESC_VERSION = 1;
        const ushort SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
        const int ButtonCount = 15;
        const int AxisCount = 6;

        /// <summary>
        /// SDL_VirtualJoystickDesc, version 1
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SDL_VirtualJoystickDesc
        {
            public ushort version;
            public ushort type;
            public ushort naxes;
            public ushort nbuttons;
            public ushort nballs;
            public ushort nhats;
            public ushort padding;
            public ushort vendor_id;
            public ushort product_id;
            public ushort padding2;
            public uint button_mask;
            public uint axis_mask;
            public IntPtr name;
            public IntPtr userdata;
            public IntPtr Update;
            public IntPtr SetPlayerIndex;
            public IntPtr Rumble;
            public IntPtr RumbleTriggers;
            public IntPtr SetLED;
            public IntPtr SendEffect;
        }

        [DllImport(SdlLibrary)]
        static extern int SDL_InitSubSystem(uint flags);

        [DllImport(SdlLibrary)]
        static extern uint SDL_WasInit(uint flags);

        [DllImport(SdlLibrary)]
        static extern int SDL_NumJoysticks();

        [DllImport(SdlLibrary)]
        static extern int SDL_JoystickIsVirtual(int deviceIndex);

        [DllImport(SdlLibrary)]
        static extern int SDL_IsGameController(int deviceIndex);

        [DllImport(SdlLibrary)]
        static extern int SDL_JoystickAttachVirtualEx(ref SDL_VirtualJoystickDesc desc);

        [DllImport(SdlLibrary)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(SdlLibrary)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(SdlLibrary)]
        static extern void SDL_JoystickUpdate();

        [DllImport(SdlLibrary)]
        static extern IntPtr SDL_GetError();

        #endregion

        #region Fields

        /// <summary>
        /// The opened virtual joystick of each player index, or zero where a real controller is
        /// </summary>
        static readonly IntPtr[] joysticks = new IntPtr[4];

        /// <summary>
        /// XNA buttons and the SDL game-controller button number each one is
        /// </summary>
        static readonly Buttons[] sdlButtons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight
        };

        #endregion

        #region Attach

        /// <summary>
        /// Attaches and opens a virtual game controller for each player index that no real
        /// controller takes. Real controllers take the first indices, as MonoGame numbers them
        /// in the order SDL lists them. Calling it again does nothing while the pads are there;
        /// after a game is disposed (MonoGame then quits SDL, which drops the pads) it attaches anew.
        /// </summary>
        public static void Attach()
        {
            uint subsystems = SDL_INIT_JOYSTICK | SDL_INIT_GAMECONTROLLER;
            if (SDL_WasInit(subsystems) != subsystems && SDL_InitSubSystem(subsystems) != 0)
                throw new InvalidOperationException("SDL_InitSubSystem: " + Error());

            int realControllers = 0;
            int count = SDL_NumJoysticks();
            for (int i = 0; i < count; i++)
            {
                if (SDL_JoystickIsVirtual(i) != 0)
                    return;
                if (SDL_IsGameController(i) != 0)
                    realControllers++;
            }

            Array.Clear(joysticks, 0, joysticks.Length);
            for (int player = realControllers; player < 4; player++)
            {
                SDL_VirtualJoystickDesc desc = new SDL_VirtualJoystickDesc();
                desc.version = SDL_VIRTUAL_JOYSTICK_DESC_VERSION;
                desc.type = SDL_JOYSTICK_TYPE_GAMECONTROLLER;
                desc.naxes = AxisCount;
                desc.nbuttons = ButtonCount;
                // kept for the life of the process
                desc.name = Marshal.StringToHGlobalAnsi("Nasty virtual pad " + (player + 1));

                int deviceIndex = SDL_JoystickAttachVirtualEx(ref desc);
                if (deviceIndex < 0)
                    throw new InvalidOperationException("SDL_JoystickAttachVirtualEx: " + Error());
                joysticks[player] = SDL_JoystickOpen(deviceIndex);
                if (joysticks[player] == IntPtr.Zero)
                    throw new InvalidOperationException("SDL_JoystickOpen: " + Error());
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Holds down the given buttons (one or several flags) on that player's virtual pad
        /// until Release; GamePad.GetState sees them from now on.
        /// </summary>
        public static void Press(PlayerIndex player, Buttons buttons)
        {
            SetButtons(player, buttons, 1);
        }

        /// <summary>
        /// Lets go of the given buttons (one or several flags) on that player's virtual pad.
        /// </summary>
        public static void Release(PlayerIndex player, Buttons buttons)
        {
            SetButtons(player, buttons, 0);
        }

        static void SetButtons(PlayerIndex player, Buttons buttons, byte value)
        {
            IntPtr joystick = Joystick(player);
            for (int button = 0; button < sdlButtons.Length; button++)
                if ((buttons & sdlButtons[button]) != 0)
                    SDL_JoystickSetVirtualButton(joystick, button, value);
            // a virtual button's state reaches the controller only when SDL updates joysticks
            SDL_JoystickUpdate();
        }

        static IntPtr Joystick(PlayerIndex player)
        {
            IntPtr joystick = joysticks[(int)player];
            if (joystick == IntPtr.Zero)
                throw new InvalidOperationException("No virtual pad for player " + player + " (call Attach first; a real controller has no virtual pad).");
            return joystick;
        }

        static string Error()
        {
            return Marshal.PtrToStringAnsi(SDL_GetError());
        }

        #endregion
    }
}
