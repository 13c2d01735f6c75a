namespace RenleDor.AEX
{
    using DG.Tweening;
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

        // The ball's body: the snail's physics.
        public Rigidbody2D Body
        {
            get { return BallTran.GetComponent<Rigidbody2D>(); }
        }

        public void SetBundleName(string bundleName)
        {
            BundleName = bundleName;
        }

        // The snail's ball is recorded for the replay, as the stars and the stone mark themselves; a restart marks it again.
        protected override System.Collections.IEnumerator Start()
        {
            if (!TutorialService.StandaloneMode &&
                !TIIService.StandaloneMode &&
                EZReplayManager.get.getCurrentMode() == EZReplayManager.eRecordModes.PLAY)
            {
                Mark4RecordingExecuted(null);
            }
            return base.Start();
        }

        public override void Mark4RecordingExecuted(Mark4RecordingCommand command)
        {
            base.Mark4RecordingExecuted(command);
            EZReplayManager.get.mark4Recording(BallTran.gameObject, "{AB}|stageball|" + BundleName);
        }

        protected override Vector3 CalculatePosition()
        {
            return BallTran.position;
        }

        protected override Vector3 CalculateVelocity()
        {
            return Body.velocity;
        }

        // A silent snail sleeps where it is; a normal one rolls with the world.
        public override void OnMainObject_Silent()
        {
            base.OnMainObject_Silent();
            Body.isKinematic = true;
        }

        public override void OnMainObject_Normal()
        {
            base.OnMainObject_Normal();
            Body.isKinematic = false;
        }

        public override void SetKinematicExecuted(SetKinematicCommand command)
        {
            base.SetKinematicExecuted(command);
            Body.isKinematic = command.Argument;
        }

        public override void RestartMainObjectExecuted(RestartMainObjectCommand command)
        {
            base.RestartMainObjectExecuted(command);
            Body.velocity = Vector2.zero;
            Body.angularVelocity = 0f;
        }

        // The snail goes in at one portal and comes out of its other end, on along that portal's direction at its speed.
        public override void PassPortalExecuted(PassPortalCommand command)
        {
            base.PassPortalExecuted(command);
            var exit = command.Argument.TargetGizmoPortal.transform;
            BallTran.position = new Vector3(exit.position.x, exit.position.y, BallTran.position.z);
            Body.velocity = (Vector2)exit.right * Body.velocity.magnitude;
        }

        // The snail curls into its ball, or shows itself again.
        public override void Anim_ToBallExecuted(Anim_ToBallCommand command)
        {
            base.Anim_ToBallExecuted(command);
            BallTran.GetComponent<SpriteRenderer>().enabled = true;
            SnailInGameVC.GetComponent<MeshRenderer>().enabled = false;
        }

        public override void Anim_ToNormalExecuted(Anim_ToNormalCommand command)
        {
            base.Anim_ToNormalExecuted(command);
            SnailInGameVC.Anim_Born();
        }

        public override void Anim_ToFlyExecuted(Anim_ToFlyCommand command)
        {
            base.Anim_ToFlyExecuted(command);
            SnailInGameVC.Anim_Fly();
        }

        public override void Skeleton_DisappearExecuted(Skeleton_DisappearCommand command)
        {
            base.Skeleton_DisappearExecuted(command);
            SnailInGameVC.GetComponent<MeshRenderer>().enabled = false;
        }

        public override void SnailFaceToExecuted(SnailFaceToCommand command)
        {
            base.SnailFaceToExecuted(command);
            var snail = SnailInGameVC.transform;
            var scale = snail.localScale;
            scale.x = Mathf.Abs(scale.x) * (command.FaceTo == FaceToEnum.Left ? -1f : 1f);
            snail.localScale = scale;
        }

        public override void MainObject_BlinkHighlightExecuted(MainObject_BlinkHighlightCommand command)
        {
            base.MainObject_BlinkHighlightExecuted(command);
            var sprite = BallTran.GetComponent<SpriteRenderer>();
            DOTween.Sequence().Append(sprite.DOFade(0.3f, 0.2f)).Append(sprite.DOFade(1f, 0.2f));
        }
    }
}
