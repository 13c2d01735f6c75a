// The start: the kernel boots with the game's loaders and services, and their jobs run through it.
using System.Linq;
using AEX.Host;
using RenleDor.AEX;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Each test boots a fresh game with no preferences and no extra scene loaders, so GameStart's
    /// lists are all the kernel holds.
    /// </summary>
    public class KernelBootTests
    {
        [Fact]
        public void Boot_places_every_loader_and_service_and_resolves_the_named_root_view_models()
        {
            GameWorld.Boot();

            // The kernel holds exactly as many loaders and services as GameStart lists, and the
            // concrete asset bundle loader is among them while its base class is not.
            Assert.Equal(GameStart.SystemLoaderTypes.Count, uFrameKernel.SystemLoaders.Count);
            Assert.Equal(GameStart.ServiceTypes.Count, uFrameKernel.Services.Count);
            Assert.Contains(GameStart.SystemLoaderTypes, t => t == typeof(AssetBundleSystemLoader));
            Assert.DoesNotContain(GameStart.SystemLoaderTypes, t => t == typeof(AssetBundleSystemLoaderBase));

            Assert.NotNull(GameWorld.Resolve<AssetBundleLoaderViewModel>("AssetBundleLoaderRoot"));
            Assert.NotNull(GameWorld.Resolve<TestStageRootViewModel>("TestStageRoot"));
            // Each service resolves by its own concrete type to the very instance the kernel
            // holds.
            foreach (var service in uFrameKernel.Services)
                Assert.Same(service, uFrameKernel.Container.Resolve(service.GetType()));
        }

        [Fact]
        public void A_service_set_up_at_boot_handles_its_event_and_moves_its_state_machine()
        {
            GameWorld.Boot();
            var root = GameWorld.Resolve<TestStageRootViewModel>("TestStageRoot");
            Assert.Equal("TSFS_Assets", root.FlowStatus.Name);

            // The state machine moves from TSFS_Assets to TSFS_Standby as soon as the event is
            // published, with no frame stepped.
            GameWorld.Publish(new TSS_FinishedAssetsLoading());

            Assert.Equal("TSFS_Standby", root.FlowStatus.Name);
        }

        [Fact]
        public void The_asset_bundle_loader_Load_command_reaches_its_controller_through_the_view_model()
        {
            GameWorld.Boot();
            var loader = GameWorld.Resolve<AssetBundleLoaderViewModel>("AssetBundleLoaderRoot");
            var controller = GameWorld.Resolve<AssetBundleLoaderController>();
            LoadCommand seen = null;
            loader.Load.Subscribe(command => seen = command);

            loader.ExecuteLoad();

            // The Load command's handler is bound to the controller instance the container
            // resolves, and the command it emits names the view model as its sender.
            Assert.Same(controller, loader.Load.Action.Target);
            Assert.NotNull(seen);
            Assert.Same(loader, seen.Sender);
        }
    }
}
