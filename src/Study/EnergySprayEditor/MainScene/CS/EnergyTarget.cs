/*
 * Scene-view path gizmo: a red sphere marks this target, a green line joins it to its parent, and
 * a white line joins it to the EnergyTarget under the parent's next sibling, chaining consecutive
 * siblings.
 */
using UnityEngine;
using Newtonsoft.Json;
using Unity.Linq;
using System.Linq;

public class EnergyTarget : MonoBehaviour
{
    /// <summary>
    /// 绘制目标点 + 路程线 + 渲染路程
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.2f);

        Gizmos.color = Color.green;
        GameObject _thisParent = gameObject.transform.parent.gameObject;
        Gizmos.DrawLine(transform.position, _thisParent.transform.position); // 绘制路程线

        Gizmos.color = Color.white;
        // AfterSelf lists the parent's later siblings; the first is the next one, or null for the
        // last, which ends the chain.
        GameObject _thisChild = _thisParent.AfterSelf().FirstOrDefault();
        if (_thisChild != null)
        {
            EnergyTarget et = _thisChild.GetComponentInChildren<EnergyTarget>();

            Transform targetPos1 = et.transform;

            if (_thisChild != null)
            {
                Gizmos.DrawLine(transform.position, targetPos1.position); // 绘制子节点路程线
            }
        }
    }
}
