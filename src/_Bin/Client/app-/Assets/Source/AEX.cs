/*
 * Maps a float to a color by interpolating between value-sorted color stops, fits a circle to a
 * list of points, and lays out evenly spaced points on a fitted circle. Each circle matcher first
 * calls the base Match, which returns false for a null list and creates the result if it is null.
 * Subclasses then write AverageCenter and Radius into that result, and the weighted one also
 * writes Evaluate and FirstEdgePoint. The circle point generator reads AverageCenter,
 * FirstEdgePoint and Radius. Of the matchers here, only the weighted one fills every value it
 * needs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using PogoTools;

namespace RenleDor.AEX {
	//Color/Color.cs






	public class MathColor : MathColorBase {

		/// <summary>
		/// The list.
		/// ColorList
		/// </summary>
		private List<ValueColorPair> colorList;
		/// <summary>
		/// ColorList
		/// </summary>
		public List<ValueColorPair> ColorList {
			// Assigning sorts the given list in place, so getTwoPair's forward scan can stop at
			// the first stop that is larger.
			set {
				this.colorList = value;
				SortColorList ();
			}
			get {
				return this.colorList;
			}
		}



		/// <summary>
		/// This leaves colorList unset, so ColorList must be assigned before GetColor or
		/// SortColorList is called.
		/// </summary>
		public MathColor (){}
		public MathColor (List<ValueColorPair> colorList) {
			this.ColorList = colorList;
		}

		/// <summary>
		/// Sorts the color list.
		/// asecnding
		/// </summary>
		public void SortColorList() {

			// List.Sort is not stable, so stops with equal Value may end up in either order.
			this.colorList.Sort((a, b) => a.Value.CompareTo(b.Value));
		}


		//func

		public Color GetColor(float value) {

			//renge check.
			ValueColorPair[] twoPair = getTwoPair(value);

			// A single pair means the value lies below the first stop or at or above the last one,
			// so the color is clamped to that end stop instead of extrapolated.
			if (twoPair [0] == twoPair [1]) {

				return twoPair [0].Color;

			} else {

				Color startColor = twoPair [0].Color;
				Color endColor = twoPair [1].Color;

				float startValue = twoPair [0].Value;
				float endValue = twoPair [1].Value;

				// startValue <= value < endValue, so t falls in [0,1) and the divisor is never
				// zero. For example, stops 0 and 10 with value 2.5 give t = 0.25.
				float t = (value - startValue) / (endValue - startValue);


				// The three-argument Color constructor sets alpha to 1, so stop alphas are
				// ignored.
				return new Color (Mathf.Lerp (startColor.r, endColor.r, t), 
								  Mathf.Lerp (startColor.g, endColor.g, t),
								  Mathf.Lerp (startColor.b, endColor.b, t));
			}


		}



		//sub function

		private ValueColorPair[] getTwoPair(float value) {



			ValueColorPair startPair = null;
			ValueColorPair endPair = null;

			// The scan looks for the first stop strictly greater than value. With stops 0, 5 and
			// 10 and value 5, it stops at 10, which gives the pair (5,10) and t = 0.
			for (int i = 0; i < this.ColorList.Count; i++) {

				ValueColorPair pair = this.ColorList [i];
				if (value < pair.Value) {

					if (i == 0) {
						startPair = pair;
						endPair = pair;
					
					} else {

						startPair = this.ColorList [i - 1];
						endPair = pair;
					}

					break;

				}

			}

			// No stop exceeded value, so it is at or above the last one. On an empty list Last()
			// throws.
			if (startPair == null && endPair == null) {
				startPair = this.ColorList.Last ();
				endPair = this.ColorList.Last ();
			}
				


			return new ValueColorPair[]{startPair, endPair};

		}


	}





	//MathCreateStandardPointList/MathCreateStandardPointList.cs


	public class MathCreateStandardPointList : MathCreateStandardPointListBase {
		

		public MathCreateStandardPointList () {}

		/// <summary>
		///publicFunc
		///为了方便扩展，需要继承，MathCreateStandardPointListBase来重载create方法
		/// </summary>
		/// <returns>The fixed count.</returns>
		/// <param name="count">Count.</param>
		/// <param name="mathMatchCircleResult">Math match circle result.</param>
		public virtual List<Vector3> CreateList_FixedCount(int count, MathMatchCircleResult mathMatchCircleResult) {
			
			return new List<Vector3>();
		}

	}






	public class MathCreateStandardPointList_Circle : MathCreateStandardPointList_CircleBase {

		public MathCreateStandardPointList_Circle () {}
		public override List<Vector3> CreateList_FixedCount(int count, MathMatchCircleResult mathMatchCircleResult) {

			var result = base.CreateList_FixedCount (count, mathMatchCircleResult);


			// The points are laid out in the XY plane at z = 0, whatever z the center has.
			Vector2 center = (Vector2)mathMatchCircleResult.AverageCenter;
			Vector2 firstOutPoint = (Vector2)mathMatchCircleResult.FirstEdgePoint;
			float radius = (float)mathMatchCircleResult.Radius;
			Vector2 basePos = firstOutPoint - center;


			// 初期ポジションの角度.
			float baseAngle = Mathf.Atan2(basePos.y, basePos.x);

			// 何度ずつ回転させるか.
			float stepAngle = (2 * Mathf.PI) / count;

			// stepAngle splits a full turn into equal parts, so count 4 gives points 90 degrees
			// apart, starting at the angle of FirstEdgePoint.
			for(int i = 0; i < count; i++) {

				// 現在の角度を算出（初期角度 + 回転角度 * i）.
				float angle = baseAngle + stepAngle * i;


				// x, y を計算.
				float x = (radius * Mathf.Cos(angle)) + center.x;
				float y = (radius * Mathf.Sin(angle)) + center.y;

				result.Add(new Vector3(x, y, 0));

			}




		
			return result;
		}




	}


	//MathMatchCircle/MathMatchCircle.cs


	public class MathMatchCircle : MathMatchCircleBase {

		public MathMatchCircle () {}



		//if match circle, result push in parameter and return true
		/// <summary>
		/// Match the specified result and list.
		/// </summary>
		/// <returns>
		///if match circle, result push in parameter and return true
		/// </returns>
		/// <param name="result">Result.</param>
		/// <param name="list">List.</param>
		public virtual bool Match(ref MathMatchCircleResult result, List<Vector3> list) {


			// ↓ 基本的なエラー処理 ↓
			if(list == null) {
				return false;
			}

			// Because result is passed by ref, the caller receives the newly created object.
			if(result == null) {
				result = new MathMatchCircleResult();
			}
			// ↑ 基本的なエラー処理 ↑



			return true;
		}

	}




	//MathMatchCircleResult/MathMatchCircleResult.cs








	public class MathMatchCircleResult : MathMatchCircleResultBase {
		public MathMatchCircleResult () {}


		




	}


	//MathMatchCircle_Avarage/MathMatchCircle_Avarage.cs


	public class MathMatchCircle_Avarage : MathMatchCircle_AvarageBase {

		public MathMatchCircle_Avarage () {}
		public override bool Match(ref MathMatchCircleResult result, List<Vector3> list) {

			if (!base.Match (ref result, list)) {
				return false;
			}


				// 重心点.

			var sumX = 0f;
			var sumY = 0f;
			var sumZ = 0f;

			foreach (var vector in list) {
				sumX += vector.x;
				sumY += vector.y;
				sumZ += vector.z;

			}

			// This is the plain centroid. An empty list divides by zero and gives NaN.
			var avgX = sumX / list.Count;
			var avgY = sumY / list.Count;
			var avgZ = sumZ / list.Count;

			Vector3 center = new Vector3(avgX, avgY, avgZ);

			result.AverageCenter = center;






				// 半径.

			float sum2 = 0.0f;
			foreach(var vector in list) {
				var dist = Vector3.Distance(vector, center);
				sum2 += dist;
			}

			float avg2 = sum2 / list.Count;

			// The radius is the mean distance from the centroid. For (1,0), (-1,0), (0,1) and
			// (0,-1) the centroid is the origin and the radius is 1.
			float radius = avg2;
			result.Radius = radius;




			return true;
		}


	}



	public class MathMatchCircle_WeightedAverage : MathMatchCircle_WeightedAverageBase {

		public MathMatchCircle_WeightedAverage () {}
		public override bool Match(ref MathMatchCircleResult result, List<Vector3> list) {

			if (!base.Match (ref result, list)) {
				return false;
			}


			//重心の計算
			//重みつき近似：線分の長さが長いほど重みつける


			var totalWait = 0f;
			var numerator = Vector3.zero;

			var weightList = new float[list.Count];
			for(var i = 0; i < list.Count; i++) {

				// The indices wrap, so the points form a closed loop. At i = 0, prevData is the
				// last point.
				var prevData = list[((i - 1) + list.Count) % list.Count];
				var nowData = list[i];
				var nextData = list[(i + 1) % list.Count];

				//当該データを中心に両前後2辺も足した距離
				totalWait += Vector3.Distance(nowData, nextData);

				var prev = Vector3.Distance(prevData, nowData);
				var next = Vector3.Distance(nowData, nextData);

				// Each point's weight is the length of its two adjacent edges, so points on long
				// edges pull the center harder.
				var wait = (prev + next);
				

				numerator += nowData * wait;
				weightList[i] = wait;

			}

			// totalWait adds each edge once, which gives the perimeter. The weights count every
			// edge twice, so they sum to 2 * totalWait.
			var center = numerator / (2 * totalWait);
			result.AverageCenter = center;



			//半径
			var radiusSum = 0f;
			for(var i = 0; i < list.Count; i++) {

				var v =list[i];
				var dist = Vector3.Distance(v, center);
				radiusSum += dist * weightList[i];


			}

			// This is the mean distance, weighted the same way as the center.
			var radius = radiusSum / (2 * totalWait);
			result.Radius = radius;



			// 評価.
			float evaluateSum = 0;
			for (int i = 0; i < list.Count; i++) {
				var v = list [i];
				var dist = Vector3.Distance (v, center);

				//絶対値
				var match = 1f -  (Mathf.Abs(dist - radius) / radius);

				evaluateSum += match;

			}

			// Evaluate is the mean score, so 1 means every point lies on the fitted circle.
			var evaluate = evaluateSum / list.Count;
			result.Evaluate = evaluate;



			//最初の点を指定してみる。
			var temp = list[0] - center;
			var norm = temp.normalized;
			var vec = norm * radius;

			var pos = center + vec;
			result.FirstEdgePoint = pos;

			return true;
		}


	}








}
