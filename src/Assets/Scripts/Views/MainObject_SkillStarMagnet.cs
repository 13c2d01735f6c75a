/*
 * When a special init command runs, this view moves its StarMagnet child under the Ball and
 * centres it there, so the magnet follows the ball. It then sizes the magnet's circle collider
 * from the "radius" skill parameter.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Unity.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillStarMagnetView : MainObject_SkillStarMagnetViewBase
    {
        public MainObject_SkillStarMagnetView()
        {
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// <para>Execute the MainObject_SkillStarMagnet command's to chain state.</para>
        /// <para>Description: null</para>
        /// </summary>
        /// <param name="command">The command to use when executing.</param>
        public override void SpecialInitExecuted(SpecialInitCommand command)
        {
            Debug.Log("SpecialInitExecuted");
            // Single throws unless exactly one descendant is named "Ball"; the same holds for
            // "StarMagnet".
            var ball = gameObject.Descendants("Ball").Single();
            var starMagnet = gameObject.Descendants("StarMagnet").Single();
            starMagnet.transform.SetParent(ball.transform);
            // Reset after reparenting so the collider sits on the ball's centre.
            starMagnet.transform.localPosition = Vector3.zero;
            starMagnet.GetComponent<CircleCollider2D>().radius = GameController.GetGame().Mechanism.SkillPara["radius"].Value<float>();
        }
    }
}
