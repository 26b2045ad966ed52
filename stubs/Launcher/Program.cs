// Stand-in for the gamepad device (a machine without controllers): this launcher attaches a
// virtual game controller for each player index that has none, then runs the real Game1 just as
// the game's own Program does. See README.md.
namespace Nasty
{
    static class Launcher
    {
        /// <summary>
        /// The entry point: the game's own start, with virtual pads attached once MonoGame has
        /// started SDL (in the Game1 constructor) and before Run initialises the game, which is
        /// when MonoGame takes the new controllers in.
        /// </summary>
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                VirtualGamePads.Attach();
                game.Run();
            }
        }
    }
}
