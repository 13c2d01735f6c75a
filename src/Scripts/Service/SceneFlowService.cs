using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// The game's flow from its start: once the kernel has loaded, the level-design data is requested.
    /// </summary>
    public class SceneFlowService : SystemServiceMonoBehavior
    {
        private bool levelDataRequested;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<KernelLoadedEvent>().Subscribe(KernelLoadedEventHandler);
        }

        public virtual void KernelLoadedEventHandler(KernelLoadedEvent data)
        {
            if (levelDataRequested)
            {
                return;
            }

            levelDataRequested = true;
            Publish(new RequestDesignerLevelDataCommand());
        }

        /// <summary>
        /// Asked for again once the server data is updated; the player data load does not start from here yet.
        /// </summary>
        public void DataLoad()
        {
            Debug.LogWarning("SceneFlowService.DataLoad: the player data load is not started by the scene flow yet.");
        }

        public void ResetSceneFlowService()
        {
            levelDataRequested = false;
        }
    }
}
