namespace MACE
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {

            using (GameActivity game = new GameActivity())
            {
                VirtualGamePad.Attach(game);
                game.Run();
            }
        }
    }
#endif
}
