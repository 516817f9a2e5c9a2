/*
 * Starts the process and hands control straight to Sigma.SigmaViewProgram.Main, passing no
 * arguments.
 */
namespace SigmaExeLauncher
{
    internal static class Program
    {
        static void Main()
        {
            Sigma.SigmaViewProgram.Main();
        }
    }
}
