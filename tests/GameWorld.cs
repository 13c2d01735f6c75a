// Boots the game through the start (host/GameStart), each test in its own data folder, and steps the player loop.
using System;
using System.IO;
using AEX.Host;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AEX.Tests
{
    public static class GameWorld
    {
        public static string Boot()
        {
            var folder = Path.Combine(Path.GetTempPath(), "aex-tests", Guid.NewGuid().ToString("N"));
            GameStart.Boot(folder);
            Assert.True(uFrameKernel.IsKernelLoaded, "the kernel did not load");
            return folder;
        }

        public static T Resolve<T>(string name = null) where T : class
        {
            return uFrameKernel.Container.Resolve<T>(name);
        }

        public static void Publish(object message)
        {
            uFrameKernel.EventAggregator.Publish(message);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) PlayerLoop.Step();
        }
    }
}
