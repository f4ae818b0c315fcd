/*
 * Entry point that creates the game, runs it, then disposes it.
 */
namespace Shmup_GL {
    public static class Program {
        [System.STAThread]
        static void Main() {
            using ( var game = new ShmupGame() )
                game.Run();
        }
    }
}
