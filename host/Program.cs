// The console host: it plays the engine's part and reads commands from standard input or a file.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            CommandRunner.Run(input, Console.Out, null);
        }
    }
}
