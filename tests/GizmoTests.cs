// Interacting with the gizmos of a played level: levels 11 to 18 hold one kind each.
using System.Linq;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Each test starts its own level through Playing.StartLevel with a zero-based id (15 gives the
    /// level named Level_016, as the blob test asserts), checks positions and velocities by exact
    /// equality, and ends by asserting that GameWorld.Errors, which collects logged errors and
    /// exceptions since the last boot, is empty.
    /// </summary>
    public class GizmoTests
    {
        /// <summary>
        /// The name may be a path below WorldObjectsContainer, such as "GizmoBelt/ChainPhysics", or
        /// a prefab instance's "(Clone)" name; GameObject.Find returns null when nothing matches,
        /// so reading .transform then throws.
        /// </summary>
        static Transform Gizmo(string name) { return GameObject.Find("WorldObjectsContainer/" + name).transform; }

        [Fact]
        public void A_portal_the_snail_enters_sends_it_out_of_its_other_end_and_both_ends_cool_down()
        {
            var game = Playing.StartLevel(10);
            var portals = Object.FindObjectsOfType<GizmoPortalView>();
            var a = portals.Single(p => p.GizmoPortal.SelfId == "A");
            var b = portals.Single(p => p.GizmoPortal.SelfId == "B");
            var ball = Playing.View<MainObjectView>();
            // The snail falls straight down at speed 3, so the velocity after the portal shows
            // both the kept speed and the new direction.
            ball.Body.velocity = new Vector2(0f, -3f);

            // Entering A places the snail at (0, 1) and turns (0, -3) into (3, 0): the speed of 3
            // is kept while the direction turns from down to right.
            Playing.BallMeets(a.transform.Find("gizmo_portal_core"));
            Assert.Equal(new Vector2(0f, 1f), (Vector2)ball.BallTran.position);
            Assert.Equal(new Vector2(3f, 0f), ball.Body.velocity);
            Assert.True(game.MainObject.is_passing_portal);

            // Meeting B right after the jump leaves the snail at (0, 1), because both ends are
            // still cooling down.
            Playing.BallMeets(b.transform.Find("gizmo_portal_core"));
            Assert.Equal(new Vector2(0f, 1f), (Vector2)ball.BallTran.position);
            // After 150 frames the cooldown has passed, so the next meeting with B sends the snail
            // out of A's side, at (-5.5, 1).
            GameWorld.Step(150);
            Playing.BallMeets(b.transform.Find("gizmo_portal_core"));
            Assert.Equal(new Vector2(-5.5f, 1f), (Vector2)ball.BallTran.position);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_conveyor_belt_carries_the_snail_along_at_its_speed_and_stops_a_line_at_its_chain()
        {
            var game = Playing.StartLevel(11);
            var chain = Gizmo("GizmoBelt/ChainPhysics");

            Playing.BallMeets(chain);
            // Touching the chain sets the snail's velocity to the belt's speed of 2 units
            // leftwards, whatever it was before.
            Assert.Equal(new Vector2(-2f, 0f), Playing.View<MainObjectView>().Body.velocity);

            // The line runs straight down at x = 2 from y = 3 to y = -3, and every point it keeps
            // lies above 0.5, so the belt cuts it short.
            Playing.DrawLine(new Vector2(2f, 3f), new Vector2(2f, -3f));
            Assert.All(game.PlayerGenerateds.First().CurrentPath, p => Assert.True(p.y > 0.5f));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_rotating_gizmo_holds_its_structure_at_the_hinges_offset_stops_a_line_at_it_and_turns_it_on_its_motor()
        {
            var game = Playing.StartLevel(12);
            var gizmo = Gizmo("GizmoRotate(Clone)");
            // The structure is the last child, since the prefab's own centre comes first among the
            // children.
            var structure = gizmo.GetChild(gizmo.childCount - 1);   // after the prefab's own centre
            var hinge = gizmo.GetComponent<HingeJoint2D>();
            Assert.Equal(new Vector3(3f, -3f, 0f), gizmo.position);
            // The structure sits one unit right of the gizmo's centre at (3, -3), which is the
            // hinge offset the test name refers to.
            Assert.Equal(new Vector3(4f, -3f, 0f), structure.position);
            Assert.True(hinge.useMotor);
            // A vertical line at the structure's x, from -0.5 down to -5.5, keeps only points
            // above -3, where the structure stands.
            Playing.DrawLine(new Vector2(4f, -0.5f), new Vector2(4f, -5.5f));
            Assert.All(game.PlayerGenerateds.First().CurrentPath, p => Assert.True(p.y > -3f));

            // the engine's part: the motor turns the gizmo's body at its speed for three seconds
            gizmo.Rotate(0f, 0f, hinge.motor.motorSpeed * 3f);
            // Transform.Rotate takes degrees, and turning the offset (1, 0) about (3, -3) into (0,
            // 1) puts the structure at (3, -2); that is a quarter turn, which holds when
            // motorSpeed times 3 is 90, and both coordinates are compared to three decimal places.
            Assert.Equal(3f, structure.position.x, 3);
            Assert.Equal(-2f, structure.position.y, 3);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_moving_gizmo_moves_its_structure_along_its_route_in_the_steps_time_and_a_line_stops_at_it()
        {
            var game = Playing.StartLevel(13);
            var moving = Playing.View<MovingGizmoView>().MovingTransform;
            // The moving part starts at (-3, 1).
            Assert.Equal(new Vector3(-3f, 1f, 0f), moving.position);

            GameWorld.Step(60);
            // After the first 60 frames it has not yet moved.
            Assert.Equal(new Vector3(-3f, 1f, 0f), moving.position);
            GameWorld.Step(4 * 60);
            // After 240 more frames it has reached the far end of its route, six units right at
            // (3, 1), where the line then stops above y = 1.
            Assert.Equal(new Vector3(3f, 1f, 0f), moving.position);
            Playing.DrawLine(new Vector2(3f, 3.5f), new Vector2(3f, -1.5f));
            Assert.All(game.PlayerGenerateds.First().CurrentPath, p => Assert.True(p.y > 1f));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_axis_hangs_its_wood_on_its_motor_and_refuses_a_solid_over_its_pivot()
        {
            var game = Playing.StartLevel(14);
            var axis = Gizmo("GizmoAxis");
            var hinge = axis.GetComponent<HingeJoint2D>();
            var wood = axis.Find("GizmoContainer/GizmoWood");
            // The hinge on the axis holds the wood's own body, and the wood's model names the
            // axis's model as its parent.
            Assert.Same(wood.GetComponent<Rigidbody2D>(), hinge.connectedBody);
            Assert.True(hinge.useMotor);
            Assert.Equal(30f, hinge.motor.motorSpeed);
            Assert.Same(axis.GetComponent<GizmoAxisView>().GizmoAxis, wood.GetComponent<GizmoPartView>().GizmoPart.ParentGizmo);

            // The closed loop runs round the square from (0, 2) to (4, -2) and back near its
            // start; the test name places this one over the pivot, and it yields no Solid.
            Playing.DrawLine(new Vector2(0f, 2f), new Vector2(4f, 2f), new Vector2(4f, -2f), new Vector2(0f, -2f), new Vector2(0f, 1.8f));
            Assert.DoesNotContain(game.PlayerGenerateds, p => p.PathObjectType == PathObjectType.Solid);
            // The same loop drawn elsewhere, from (-6, 3) to (-3, 1), does yield a Solid, so the
            // refusal belongs to the place and not to the shape.
            Playing.DrawLine(new Vector2(-6f, 3f), new Vector2(-3f, 3f), new Vector2(-3f, 1f), new Vector2(-6f, 1f), new Vector2(-6f, 2.8f));
            Assert.Contains(game.PlayerGenerateds, p => p.PathObjectType == PathObjectType.Solid);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_blob_stands_where_its_data_puts_it_with_its_outline_and_a_free_body_that_stops_a_line()
        {
            var game = Playing.StartLevel(15);
            var blob = Gizmo("GizmoBlob");

            Assert.Equal(new Vector3(2f, 0f, 0f), blob.position);
            // The outline's third spline point lies at (1, 1) in the blob's own space.
            Assert.Equal(new Vector3(1f, 1f, 0f), blob.GetComponent<RageSpline>().spline.points[2].point);
            // A body that is not kinematic is moved by the physics engine.
            Assert.False(blob.GetComponent<Rigidbody2D>().isKinematic);
            Assert.Equal("Level_016", blob.GetComponent<GizmoBlobView>().Gizmo.LevelName);
            Playing.DrawLine(new Vector2(2f, 3f), new Vector2(2f, -2f));
            // The line at x = 2 stops above y = 1, the blob's top edge.
            Assert.All(game.PlayerGenerateds.First().CurrentPath, p => Assert.True(p.y > 1f));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_prohibited_zone_stops_a_line_at_its_edge_and_refuses_one_begun_in_it()
        {
            var game = Playing.StartLevel(16);
            // Physics2D.OverlapPoint returns null when no collider covers the point, in which case
            // reading .name throws.
            Assert.Equal("ProhibitedZone(Clone)", Physics2D.OverlapPoint(new Vector2(3.5f, -3f)).name);

            Playing.DrawLine(new Vector2(0f, -3f), new Vector2(6f, -3f));
            var line = game.PlayerGenerateds.First();
            // The line from x = 0 to x = 6 keeps only points left of 2, so the zone's edge stops
            // it before the checked point at 3.5.
            Assert.All(line.CurrentPath, p => Assert.True(p.x < 2f));

            Playing.DrawLine(new Vector2(3f, -3f), new Vector2(4f, -3f));
            // A line begun at (3, -3), inside the zone, adds nothing live: only the first line is
            // Live and the step count stays at 1.
            Assert.Single(game.PlayerGenerateds, p => p.State is Live);
            Assert.Equal(1, game.CurrentStep);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_common_gizmo_stops_a_line_at_its_edge()
        {
            var game = Playing.StartLevel(17);
            // The collider at (2, -1) maps to a CommonGizmoViewModel through StageElementHelper.
            Assert.IsType<CommonGizmoViewModel>(StageElementHelper.GetStageElement(Physics2D.OverlapPoint(new Vector2(2f, -1f))));

            Playing.DrawLine(new Vector2(-1f, -1f), new Vector2(5f, -1f));
            // The line from x = -1 to x = 5 keeps only points left of 1.
            Assert.All(game.PlayerGenerateds.First().CurrentPath, p => Assert.True(p.x < 1f));
            Assert.Empty(GameWorld.Errors);
        }
    }
}
