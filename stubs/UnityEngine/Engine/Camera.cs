// Stands in for UnityEngine.Camera: an orthographic camera that maps screen points to the world through its transform; it renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? aspectOverride;

        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        // Screen width over height unless set.
        public float aspect
        {
            get { return aspectOverride ?? (float)Screen.width / Screen.height; }
            set { aspectOverride = value; }
        }

        // The enabled Camera on the first active GameObject tagged or named "MainCamera", else null.
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled && (c.CompareTag("MainCamera") || c.gameObject.name == "MainCamera")) return c;
                return null;
            }
        }

        // x and y in pixels from the bottom left, z the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float x = (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect;
            float y = (position.y / Screen.height * 2f - 1f) * orthographicSize;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }

        // From the near plane, along the way the camera looks.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, transform.rotation * Vector3.forward);
        }
    }
}
