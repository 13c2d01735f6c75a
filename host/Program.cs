// dotnet run --project host [seconds]: boots the game and runs it for that many seconds of game time (default 10),
// or until the game quits, printing what the game logs.
using System;
using System.Globalization;
using uFrame.Kernel;
using UnityEngine;

namespace AEX.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;

            Console.WriteLine("Loaders: " + string.Join(", ", GameStart.SystemLoaderTypes.ConvertAll(t => t.Name)));
            Console.WriteLine("Services: " + string.Join(", ", GameStart.ServiceTypes.ConvertAll(t => t.Name)));
            GameStart.Boot();
            Console.WriteLine(uFrameKernel.IsKernelLoaded
                ? "Kernel loaded at frame " + Time.frameCount + ", " + uFrameKernel.SystemLoaders.Count + " loaders, " + uFrameKernel.Services.Count + " services"
                : "Kernel did not load");

            PlayerLoop.Run(seconds);
            Console.WriteLine(Application.isQuitting ? "The game quit." : "Ran " + seconds + " s of game time.");
            return uFrameKernel.IsKernelLoaded ? 0 : 1;
        }
    }
}
