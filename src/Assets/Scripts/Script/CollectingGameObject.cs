/*
 * Collected adds 10 coins to the current game view model's gains and disables the collider so it
 * cannot fire again. It then tweens the object to TargetTransform over one second and destroys the
 * parent. It needs a "LevelContainer" object with a GameView child.
 */
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;

namespace RenleDor.AEX
{
	public class CollectingGameObject: MonoBehaviour
	{
		public Transform TargetTransform;

		public bool IsCollected;

		public void Collected()
		{
			    var CurrentGameView = GameObject.Find("LevelContainer").GetComponentInChildren<GameView>();
                var ViewModel = CurrentGameView.GetViewModel<GameViewModel>();
				ViewModel.Gains.GainCoins+=10;
			GetComponent<PolygonCollider2D> ().enabled = false;
			IsCollected = true;
			Sequence sequence = DOTween.Sequence ();  
			sequence.Append (transform.DOMove(TargetTransform.position,1).SetEase(Ease.InOutBack));  
			sequence.AppendCallback (() => {  
				GameObject.Destroy(transform.parent.gameObject);

			});  
		}
	}
}
