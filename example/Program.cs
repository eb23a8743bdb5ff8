using System;
using System.IO;

// The start: reads host commands from the file named, else from standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
            Host.Run(input, Console.Out);
    }
}
