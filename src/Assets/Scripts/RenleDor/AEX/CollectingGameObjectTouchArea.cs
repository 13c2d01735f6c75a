/*
 * Sets the radius of the CircleCollider2D on this GameObject and keeps a linked
 * CollectingGameObject.
 */
using UnityEngine;

namespace RenleDor.AEX
{
	public class CollectingGameObjectTouchArea: MonoBehaviour
	{

		public CollectingGameObject CollectingGameObject;


		public void SetRadius(float radius){
		
			GetComponent<CircleCollider2D>().radius = radius;
		}


	}
}
