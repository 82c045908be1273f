namespace MutexExample
{
    class Program
    {
        static void Main(string[] args)
        {
            Plasma plasma = new Plasma();
            // Expects the output file path as the first argument.
            plasma.DrawBitmap(args[0]);
        }
    }
}
