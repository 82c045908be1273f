/*
 * Takes the output file path as its only argument and has Plasma draw the image there.
 */
using System;

namespace MutexExample
{
    class Program
    {
        static void Main(string[] args)
        {
            Plasma plasma = new Plasma();
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: MutexExample <file>");
                return;
            }
            plasma.DrawBitmap(args[0]);
        }
    }
}
