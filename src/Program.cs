namespace XmasDelivery
{
    /// <summary>
    /// The main class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(string[] args)
        {
            // Disposing the game on exit releases its graphics and audio resources.
            using (XmasDelivery game = new XmasDelivery())
            {
                game.Run();
            }
        }
    }
}
