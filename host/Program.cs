// The start: reads what the player does from standard input, one command a line (see the README).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Boot(args.Length > 0 ? args[0] : null);
            string line;
            while (!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null)
                Console.Write(Game.Run(line));
            return 0;
        }
    }
}
