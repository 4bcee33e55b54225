// Stand-in for the gamepad an XNA console always has: these machines have none, while the start
// screen waits for Start and the game pauses without pad one. When no game controller is connected at
// start, a virtual one is attached through the SDL2 library MonoGame loaded, and the keyboard is
// mirrored into it as keys go down and up (before the game's Update reads it). Pad two, on its own
// keys, is attached only on the first press of one of them.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MACE
{
    public static class VirtualGamePad
    {
        // Keys per pad, in the order SDL maps the buttons of a virtual game controller: A, B, X, Y,
        // Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder, DPadUp, DPadDown,
        // DPadLeft, DPadRight; then LeftTrigger, RightTrigger (axes 4 and 5). The d-pad keys also move
        // the left stick (axes 0 and 1).
        static readonly Keys[][] keys =
        {
            new[] { Keys.Space, Keys.Back, Keys.X, Keys.Y, Keys.Escape, Keys.None, Keys.Enter, Keys.None, Keys.None,
                    Keys.PageUp, Keys.PageDown, Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Home, Keys.End },
            new[] { Keys.F, Keys.G, Keys.R, Keys.T, Keys.OemTilde, Keys.None, Keys.Tab, Keys.None, Keys.None,
                    Keys.Q, Keys.E, Keys.W, Keys.S, Keys.A, Keys.D, Keys.D1, Keys.D3 }
        };
        static readonly IntPtr[] pads = new IntPtr[2];

        // Resolved to MonoGame's own SDL2 handle below, whichever file it loaded.
        [DllImport("SDL2")] static extern int SDL_NumJoysticks();
        [DllImport("SDL2")] static extern int SDL_IsGameController(int index);
        [DllImport("SDL2")] static extern int SDL_SetHint(string name, string value);
        [DllImport("SDL2")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("SDL2")] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport("SDL2")] static extern void SDL_JoystickUpdate();

        public static void Attach(Game game)
        {
            IntPtr sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary").GetValue(null);
            NativeLibrary.SetDllImportResolver(typeof(VirtualGamePad).Assembly, (name, assembly, path) => name == "SDL2" ? sdl : IntPtr.Zero);
            for (int i = 0; i < SDL_NumJoysticks(); i++)
                if (SDL_IsGameController(i) != 0)
                    return;
            // Presses come from our own key events, so SDL must not drop them for want of focus.
            SDL_SetHint("SDL_JOYSTICK_ALLOW_BACKGROUND_EVENTS", "1");
            pads[0] = Open();
            game.Window.KeyDown += (sender, e) => Mirror(e.Key);
            game.Window.KeyUp += (sender, e) => Mirror(Keys.None);
        }

        static IntPtr Open()
        {
            // 1 = SDL_JOYSTICK_TYPE_GAMECONTROLLER, which SDL maps as a game controller by default.
            return SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
        }

        static void Mirror(Keys pressed)
        {
            KeyboardState k = Keyboard.GetState();
            if (pads[1] == IntPtr.Zero && pressed != Keys.None && Array.IndexOf(keys[1], pressed) >= 0)
                pads[1] = Open();
            for (int p = 0; p < pads.Length; p++)
            {
                if (pads[p] == IntPtr.Zero)
                    continue;
                Keys[] map = keys[p];
                for (int b = 0; b < 15; b++)
                    SDL_JoystickSetVirtualButton(pads[p], b, (byte)(map[b] != Keys.None && k.IsKeyDown(map[b]) ? 1 : 0));
                SDL_JoystickSetVirtualAxis(pads[p], 0, Axis(k, map[13], map[14]));
                SDL_JoystickSetVirtualAxis(pads[p], 1, Axis(k, map[11], map[12]));
                SDL_JoystickSetVirtualAxis(pads[p], 4, k.IsKeyDown(map[15]) ? short.MaxValue : short.MinValue);
                SDL_JoystickSetVirtualAxis(pads[p], 5, k.IsKeyDown(map[16]) ? short.MaxValue : short.MinValue);
            }
            // Applies the new state now, so the game's Update sees it in the same frame as the keys.
            SDL_JoystickUpdate();
        }

        static short Axis(KeyboardState k, Keys minus, Keys plus)
        {
            if (k.IsKeyDown(minus) == k.IsKeyDown(plus))
                return 0;
            return k.IsKeyDown(plus) ? short.MaxValue : short.MinValue;
        }
    }
}
