/*
 * Keeps a rectangle hint between two input points and draws it as a single-coloured quad. SetSize,
 * called directly or eased over 0.2 seconds by SetSizeAnim, places the end markers PA and PB and
 * derives inset corners PAA and PBB plus the two remaining corners, shrinking them to a perimeter
 * cap if needed. CalcParams then caches the corner positions, and BuildMesh writes them into the
 * MeshFilter. SetRotationPA records a reference that SetRotation turns the object from, and invert
 * swaps which input point acts as PA.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

namespace sylalia
{
    public class CreateRectHint : MonoBehaviour
    {
        public enum HintMode
        {
            None,
            Size,
            Rotation,
            Finally
        }
        public HintMode Mode;
        public Transform PA;
        public Transform PB;
        public Transform PAA;
        public Transform PAB;
        public Transform PBB;
        public Transform PBA;
        public float inner_offset = 0.6f;
        public float sqr_dis_a_b;
        public float sqr_dis_a_b_accept;
        public Vector3 paa;
        public Vector3 pab;
        public Vector3 pbb;
        public Vector3 pba;

        public Vector3 center;
        public float perimeter;

        private Vector3[] vertices = new Vector3[4];
        private int[] triangles = new int[6];
        private Color[] colors = new Color[4];

        private string mesh_name = "create_rect_hint_mesh";

        public Color main_color;
        public float perimeter_max;
        private void Awake()
        {
            sqr_dis_a_b_accept = Mathf.Pow(0.5f, 2f);
        }
        void Start()
        {

        }

        void Update()
        {

        }
        public Vector3 rotation_start_pa;
        public Quaternion rotation_start_qua;
        public bool invert;

        /// <summary>
        /// After finger 0, invert is true; after finger 1, it is false. Any other index keeps the
        /// current value.
        /// </summary>
        public void SetInvertByFingerIdx(int fingerIdx)
        {
            if (invert)
            {
                if (fingerIdx == 1) invert = !invert;
            }
            else
            {
                if (fingerIdx == 0) invert = !invert;
            }
        }
        /// <summary>
        /// The argument is not read. The reference direction comes from the cached corner paa,
        /// together with the rotation at this moment.
        /// </summary>
        public void SetRotationPA(Vector3 PA)
        {
            this.rotation_start_pa = this.paa;
            this.rotation_start_qua = this.transform.localRotation;
        }
        public void SetRotation(Vector3 PA)
        {
            Vector3 dir_pa = this.rotation_start_pa - center;
            Vector3 dir_pa_new = PA - center;
            // Near-opposite directions leave the from-to rotation axis ill-defined, so a half turn
            // about Z is used instead to keep the rotation in the plane.
            if (Vector3.Angle(dir_pa, dir_pa_new) > 179.5f)
            {
                this.transform.localRotation = this.rotation_start_qua * Quaternion.Euler(0, 0, 180);
            }
            else
            {

                this.transform.localRotation = this.rotation_start_qua * Quaternion.FromToRotation(dir_pa, dir_pa_new);
            }
            CalcParams();
            BuildMesh();
        }

        /// <summary>
        /// When invert is set, the targets are stored swapped. The tween callback passes them
        /// swapped back because SetSize swaps once more, so the animation ends exactly on target_pa
        /// and target_pb.
        /// </summary>
        public void SetSizeAnim(Vector3 PA, Vector3 PB)
        {
            if (invert)
            {
                var t = PA;
                PA = PB;
                PB = t;

            }
            this.anim_pa0 = this.PA.position;
            this.anim_pb0 = this.PB.position;
            this.target_pa = PA;
            this.target_pb = PB;


            DOTween.Kill(this);
            this.anim_value = 0f;
            DOTween.To(() => this.anim_value, x =>
            {
                this.anim_value = x;
                this.SetSize(invert ? target_pb : target_pa, invert ? target_pa : target_pb, false);
            }, 1f, 0.2f);
        }


        public Vector3 anim_pa0;
        public Vector3 anim_pb0;
        public Vector3 target_pa;
        public Vector3 target_pb;
        public float anim_value = 1;
        public void SetSize(Vector3 PA, Vector3 PB, bool force_target = true)
        {
            if (invert)
            {
                var t = PA;
                PA = PB;
                PB = t;
            }
            if (force_target)
            {
                this.target_pa = PA;
                this.target_pb = PB;
            }
            // While a size tween runs, inputs are blended from the tween's start positions by
            // anim_value, so direct calls made during the tween also ease. For example, 0.5 places
            // PA halfway.
            if (anim_value < 1)
            {
                PA = Vector3.Lerp(this.anim_pa0, PA, this.anim_value);
                PB = Vector3.Lerp(this.anim_pb0, PB, this.anim_value);
            }
            this.center = Vector3.Lerp(PA, PB, 0.5f);

            this.transform.localPosition = center;
            float dis = Vector3.Distance(PA, PB);
            this.PA.position = PA;
            this.PB.position = PB;
            // The inset corners sit inner_offset units in from each end along PA–PB, so a distance
            // of 3 gives t = 0.2. Lerp clamps t, so at a distance of 0.6 or less PAA lands on PB.
            this.PAA.position = Vector3.Lerp(PA, PB, inner_offset / dis);
            this.PBB.position = Vector3.Lerp(PB, PA, inner_offset / dis);

            // The other two corners combine the inset corners' local x and y, which makes the
            // rectangle axis-aligned in their parent's local frame, with z set to 0.
            this.PAB.localPosition = new Vector3(PAA.localPosition.x, PBB.localPosition.y);
            this.PBA.localPosition = new Vector3(PBB.localPosition.x, PAA.localPosition.y);

            this.perimeter = 2f * (Vector3.Distance(PAA.position, PAB.position) + Vector3.Distance(PAA.position, PBA.position));
            // Shrinking all four corners toward the centre by one ratio scales the perimeter by
            // that same ratio; for example, a perimeter of 10 against a cap of 8 gives 0.8. PA and
            // PB stay where they are.
            if (perimeter_max > 0 && perimeter > perimeter_max)
            {
                float scale = perimeter_max / perimeter;
                PAA.position = Vector3.Lerp(center, PAA.position, scale);
                PAB.position = Vector3.Lerp(center, PAB.position, scale);
                PBA.position = Vector3.Lerp(center, PBA.position, scale);
                PBB.position = Vector3.Lerp(center, PBB.position, scale);
                this.perimeter = perimeter_max;
            }
            CalcParams();
            BuildMesh();
        }
        public void CalcParams()
        {
            sqr_dis_a_b = Vector3.SqrMagnitude(PA.position - PB.position);
            paa = PAA.position;
            pab = PAB.position;
            pbb = PBB.position;
            pba = PBA.position;
        }
        public void BuildMesh()
        {
            // Below a squared distance of 0.5 (about 0.71 units apart), the existing mesh is left
            // unchanged.
            if (sqr_dis_a_b > 0.5f)
            {
                MeshFilter mf = gameObject.GetComponent<MeshFilter>();
                Mesh mesh = mf.sharedMesh;
                if (mesh == null)
                {
                    mesh = new Mesh();
                }

                // Corners are cached in world space and converted here into this object's local
                // space, which the mesh vertices use.
                vertices[0] = this.transform.worldToLocalMatrix.MultiplyPoint3x4(paa);
                vertices[1] = this.transform.worldToLocalMatrix.MultiplyPoint3x4(pab);
                vertices[2] = this.transform.worldToLocalMatrix.MultiplyPoint3x4(pbb);
                vertices[3] = this.transform.worldToLocalMatrix.MultiplyPoint3x4(pba);
                for (int i = 0; i < 4; i++)
                {
                    colors[i] = this.main_color;
                }
                // The corners run around the rectangle (paa, pab, pbb, pba), so triangles 0-1-2
                // and 2-3-0 cover the quad.
                triangles[0] = 0;
                triangles[1] = 1;
                triangles[2] = 2;
                triangles[3] = 2;
                triangles[4] = 3;
                triangles[5] = 0;
                mesh.Clear();
                mesh.vertices = vertices;
                mesh.colors = colors;
                mesh.triangles = triangles;
                mesh.name = this.mesh_name;
                mf.sharedMesh = mesh;
            }
        }
    }
}
