// Stands in for uFrame.Kernel's events: the kernel's boot stages and the scene requests.
namespace uFrame.Kernel
{
    public class SystemsLoadedEvent
    {
        public uFrameKernel Kernel { get; set; }
    }

    public class KernelLoadedEvent
    {
        public uFrameKernel Kernel { get; set; }
    }

    // The kernel loads the scene next to its own (additively).
    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
    }
}
