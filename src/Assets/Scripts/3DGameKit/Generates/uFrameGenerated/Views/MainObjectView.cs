namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using UnityEngine;

    public class MainObjectView : MainObjectViewBase
    {
        private Transform _BallTran;

        // The prefab (asset bundle entry) the snail ball was made from.
        public string BundleName { get; private set; }

        // The ball's sprite child of the snail object.
        public Transform BallTran
        {
            get
            {
                if (_BallTran == null)
                {
                    _BallTran = transform.FindChild("Ball");
                }
                return _BallTran;
            }
        }

        public void SetBundleName(string bundleName)
        {
            BundleName = bundleName;
        }
    }
}
