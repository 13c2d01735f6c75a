/*
 * Builds outline vertex lists. CreateCircleVertexesList places a regular polygon on a circle so
 * that no edge exceeds the given length. CreateRectVertexesList walks the perimeter p0→p1→p2→p3→p0
 * in 0.2-unit steps. It returns the shared defaultList, which it clears on every call, so each
 * call overwrites what the previous call returned.
 */
using UnityEngine;
using System.Collections.Generic;


namespace sylalia.synoro.algorithm.geometry
{
	public class EGeometryUtil  {

		public static List<Vector2> defaultList = new List<Vector2>();

		/*
		 * 
		 * 根据半径和最大边长，产生以centre为圆心的圆顶点位置集合
		 */
		public static List<Vector2> CreateCircleVertexesList(float radius,float edgeLengthMaximum,Vector2 centre)
		{
			// Invalid radius or edge length logs a warning and returns null instead of a list.
			if (radius <= 0f) {
				Debug.LogWarning("半径需要大于0");
				return null;
			}


			// A chord can be at most the diameter. Example: edge equal to 2r gives asin(1)=π/2 and
			// two vertices.
			if (edgeLengthMaximum <= 0 || edgeLengthMaximum >radius * 2) {
				Debug.LogWarning("边长需要大于零且小于半径的2倍");
				return null;
			}

			//角度的一半的正弦值 = 边长除于半径的2倍 
			double twiceNum = Mathf.PI / ((System.Math.Asin(edgeLengthMaximum / (2 * radius))));

			//顶点的数量
			int vertexNum = (int)System.Math.Ceiling(twiceNum);

			//每个间距的弧度数
			float angle = 2 * Mathf.PI / vertexNum;


			List<Vector2> vertexList = new List<Vector2>();

			//产生半径上的顶点
			for (int i = 0; i < vertexNum; i++) {
				// Vertices start at centre+(radius,0) and run counterclockwise.
				float tempAng = angle*i;
				Vector2 vertex;
				vertex = Vector2.zero;
				vertex.x = Mathf.Cos (tempAng) * radius;
				vertex.y = Mathf.Sin (tempAng) * radius;
				vertexList.Add (vertex+centre);

			}
			return vertexList;

		}

		public static List<Vector2> CreateRectVertexesList(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
		{
			defaultList.Clear ();

			// Only two side lengths are measured. The third leg reuses a and the fourth reuses b,
			// so the points are assumed to form a rectangle in order.
			float a = Vector3.Distance (p0,p1);
			float b = Vector3.Distance (p1,p2);

			float step = 0.2f;
			int length = 0;

			float distance = length * step;

			float tempDistance;

			bool added1 = false;
			bool added2 = false;
			bool added3 = false;
			bool added4 = false;

			// Example: a=1 and b=0.5 give a perimeter of 3, which is about 15 samples plus the
			// corners p1, p2 and p3. Each corner is added once, when the walk first enters its
			// outgoing edge.
			while(distance < 2 * (a+b)){
			
				
				Vector3 dir,edgeP;

				if (distance < a) {
					tempDistance = distance;		
					dir = (p1 - p0).normalized;
					edgeP = p0 + tempDistance * dir;
					defaultList.Add (edgeP);				

				}else if(distance < a+b){
					if (!added1) {
						added1 = true;
						defaultList.Add (p1);
					}
					tempDistance = distance-a;		
					dir = (p2 - p1).normalized;
					edgeP = p1 + tempDistance * dir;
					defaultList.Add (edgeP);

				}else if(distance < a*2+b){
					if (!added2) {
						added2 = true;
						defaultList.Add (p2);
					}
					tempDistance = distance-a-b;		
					dir = (p3 - p2).normalized;
					edgeP = p2 + tempDistance * dir;
					defaultList.Add (edgeP);


				}else {
					if (!added3) {
						added3 = true;
						defaultList.Add (p3);
					}
					tempDistance = distance-a*2-b;		
					dir = (p0 - p3).normalized;
					edgeP = p3 + tempDistance * dir;
					defaultList.Add (edgeP);

				}

				length ++;
				distance = length * step;
			}

			return defaultList;
			
		}
	}

}
