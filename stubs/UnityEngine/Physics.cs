// Stand-in for Unity's engine: rigid bodies under gravity, and the contacts that the start and the
// tests deliver. No collision detection.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        private static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public float mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity += Change(torque, mode);
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }

        // A kinematic body takes no force.
        private Vector3 Change(Vector3 value, ForceMode mode)
        {
            if (isKinematic)
            {
                return new Vector3(0, 0, 0);
            }
            switch (mode)
            {
                case ForceMode.Force: return value * (Time.deltaTime / mass);
                case ForceMode.Acceleration: return value * Time.deltaTime;
                case ForceMode.Impulse: return value * (1f / mass);
                default: return value;
            }
        }

        internal void Simulate(float deltaTime)
        {
            if (!isKinematic)
            {
                velocity += gravity * deltaTime;
                transform.position += velocity * deltaTime;
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public static class LayerMask
    {
        // Unity's built-in layers, and the project's own IgnoreCollision.
        private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "IgnoreCollision" };

        public static int NameToLayer(string layerName) => System.Array.IndexOf(layers, layerName);
    }
}
