/*
 * Animates rewards flying across the UI to their counters. Each requested item is spawned from the
 * FlyUIPool on its own staggered, unscaled timer. It drifts to a random nearby offset over
 * FlyTime1, follows a curved path to its type's target over FlyTime2, then is despawned. The
 * optional callback fires FlyTime2 + FlyTime1 after the call.
 */
using System;
using PathologicalGames;
using UnityEngine;
using DG.Tweening;
using UniRx;

public class FlyCEffectManager : MonoBehaviour
{

	public Transform TargetCD;
	public Transform TargetCP;
	public Transform TargetXP;
	public Transform TargetTicket;
	public Transform TargetHeartProp;
	public Transform TargetTower;

	public GameObject TicketPrefab;
	public GameObject HeartPropPrefab;
	public GameObject TowerPrefab;
	public GameObject CDPrefab;
	public GameObject CPPrefab;
	public GameObject XPPrefab;

	private SpawnPool spawnPool;

	public Transform shopSkinTarget;
	public Transform PropParent;

	private float FlyTime2 = 0.5f;
	private float FlyTime1 = 0.3f;


	public static FlyCEffectManager Instance;

	private System.Random rm = new System.Random ();

	/// <summary>
	/// Looks up the pool on first use and caches it; PoolManager must already hold a pool named
	/// FlyUIPool.
	/// </summary>
	public SpawnPool FlySpawnPool {
		get { 
			if (spawnPool == null) {
				spawnPool = PoolManager.Pools ["FlyUIPool"];
			}
			return spawnPool;
		}
	}

	private void Awake ()
	{
		// Only the first instance becomes the static Instance; later ones leave it unchanged.
		if (Instance == null) {
			Instance = this;
		}
	}

	public void GetExtraCFlayEffect (FlyObjectType flyObjectType, int count, Transform From, float flyTime = 0.5f, Action OnComplete = null)
	{
		// Overwrites the shared FlyTime2, so this duration also applies to items still pending
		// from earlier calls.
		FlyTime2 = flyTime;

		SpawnG (count, From, flyObjectType);



		if (OnComplete != null) {
			Observable.Timer (TimeSpan.FromSeconds (FlyTime2 + FlyTime1), Scheduler.MainThreadIgnoreTimeScale).Subscribe (_ => {
				OnComplete.Invoke ();
			});
		}
	}

	private GameObject GetFlyPrefab (FlyObjectType flyObjectType)
	{
		switch (flyObjectType) {

		case FlyObjectType.CD:
			return this.CDPrefab; 
		case FlyObjectType.CP:
			return this.CPPrefab; 
		case FlyObjectType.XP:
			return this.XPPrefab; 
		case FlyObjectType.Ticket:
			return TicketPrefab;
		case FlyObjectType.HeartProp:
			return HeartPropPrefab;
		case FlyObjectType.Tower:
			return TowerPrefab;
		default:
			return null;
		}
	}

	private Vector3 GetFlyTargetPos (FlyObjectType flyObjectType)
	{
		switch (flyObjectType) {

		case FlyObjectType.CD:
			return TargetCD.position; 
		case FlyObjectType.CP:
			return TargetCP.position; 
		case FlyObjectType.XP:
			return TargetXP.position; 
		case FlyObjectType.Ticket:
			return TargetTicket.position;
		case FlyObjectType.HeartProp:
			return TargetHeartProp.position;
		case FlyObjectType.Tower:
			return TargetTower.position;
		default:
			return Vector3.zero;
		}
	}

	private void SpawnG (int count, Transform From, FlyObjectType flyObjectType)
	{
		int i;
		for (i = 0; i < count; i++) {
			// Item i spawns i * 0.1 seconds after the call, ignoring time scale: with count 3, at
			// 0, 0.1 and 0.2 seconds.
			Observable.Timer (TimeSpan.FromSeconds (i * 0.1), Scheduler.MainThreadIgnoreTimeScale).Subscribe (_ => {
				Transform item = FlySpawnPool.Spawn (GetFlyPrefab (flyObjectType), PropParent);
				InitItem (item, From, flyObjectType);
			});

		}
		return;
	}

	private void InitItem (Transform item, Transform parent, FlyObjectType flyObjectType)
	{
		
		item.position = parent.position;
		item.localScale = Vector3.one;
		RectTransform itemRect = item.GetComponent<RectTransform> ();

		// Next excludes its upper bound, so with anchored x = 200 the drift target x falls in
		// 150..249.
		itemRect.DOAnchorPos (new Vector2 (rm.Next ((int)itemRect.anchoredPosition.x - 50, (int)itemRect.anchoredPosition.x + 50), rm.Next ((int)itemRect.anchoredPosition.y - 50, (int)itemRect.anchoredPosition.y + 50)), FlyTime1)
			.SetEase (Ease.OutSine)
			.OnComplete (() => {
			FlyG (item, flyObjectType);
		})
			.SetUpdate (true);

	}

	private void FlyG (Transform item, FlyObjectType flyObjectType)
	{
		
		// Builds a path from the current position to the type's target, then returns the item to
		// the pool when the flight ends.
		Tween ani = item.transform.DOPath (GeneralFlyManager.GetPath (item.transform.position, GetFlyTargetPos (flyObjectType), -0.1f), FlyTime2, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase (Ease.InQuart).OnComplete (() => {
			FlySpawnPool.Despawn (item);
		});
		// Runs on unscaled time, like the timers, so flights continue when time scale is zero.
		ani.SetUpdate (true);
	}

	public Transform SpawnAtFlyPanel (GameObject prefab, Transform position)
	{
		// Uses Instantiate rather than the pool, so this class never despawns these objects.
		GameObject go = Instantiate (prefab, PropParent) as GameObject;
		go.transform.localScale = Vector3.one;
		go.transform.position = position.position;
		return go.transform;
	}

	public Transform SpawnFlyObject (FlyObjectType flyObjectType)
	{
		return FlySpawnPool.Spawn (GetFlyPrefab (flyObjectType));
	}

	public void SpawnDispawnObject (GameObject dispawnObject)
	{
		// Despawns only while this manager's own game object is active.
		if (gameObject.activeSelf) {
			FlySpawnPool.Despawn (dispawnObject.transform);
		}
		
	}
}
