// The engine's part: loads scene 0 on the engine stand-in and turns typed commands into frames.
using System;
using System.Linq;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = new SceneBuilder();
            if (args.Contains("demo")) builder.Inspector = gm => gm.demo = true;
            CommandRunner.Start(builder);
            var runner = new CommandRunner();
            Console.WriteLine(CommandRunner.Usage);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var output = runner.Run(line);
                if (output != null) Console.WriteLine(output);
            }
        }
    }
}
