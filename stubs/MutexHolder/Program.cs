// Stand-in for the other process that MutexExample expects: it creates the named mutex
// MUTEX_EXAMPLE (not owned), starts the command on its own command line as a child process,
// waits for it and exits with its exit code.
// Usage: MutexHolder <program> [arguments...]
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace MutexHolder
{
    class Program
    {
        static int Main(string[] args)
        {
            using (new Mutex(false, "MUTEX_EXAMPLE"))
            {
                Process child = Process.Start(args[0], args.Skip(1));
                child.WaitForExit();
                return child.ExitCode;
            }
        }
    }
}
