// Stand-in for the Unity engine, written from what src/ calls: physics with axis-aligned boxes only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        internal abstract (Vector3 min, Vector3 max) Bounds();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override (Vector3 min, Vector3 max) Bounds() => (transform.position + center - size * 0.5f, transform.position + center + size * 0.5f);
    }

    public class ControllerColliderHit
    {
        public Vector3 normal;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    /// <summary>A box of radius and height around its position, moved by Move.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public bool isGrounded { get; private set; }
        readonly HashSet<BoxCollider> inside = new HashSet<BoxCollider>();

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var half = new Vector3(radius, height / 2, radius);
            return (transform.position - half, transform.position + half);
        }

        // Moves, then pushes out of each solid box along its shallowest axis, reporting the contact
        // to this object's scripts during the call; isGrounded tells whether a contact pushed it up.
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            bool grounded = false;
            foreach (var box in Physics.Boxes(false))
            {
                var (min, max) = Bounds();
                var (boxMin, boxMax) = box.Bounds();
                int axis = -1;
                float depth = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float d = Math.Min(max[i], boxMax[i]) - Math.Max(min[i], boxMin[i]);
                    if (d <= 0) { axis = -1; break; }
                    if (d < depth) (axis, depth) = (i, d);
                }
                if (axis < 0) continue;
                var normal = Vector3.zero;
                normal[axis] = transform.position[axis] < (boxMin[axis] + boxMax[axis]) / 2 ? -1 : 1;
                transform.position += normal * depth;
                grounded |= normal.y > 0;
                gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = normal, collider = box });
            }
            isGrounded = grounded;
            foreach (var box in Physics.Boxes(true))
            {
                if (!Physics.Overlap(this, box)) inside.Remove(box);
                else if (inside.Add(box)) box.gameObject.SendMessage("OnTriggerEnter", this);
            }
        }
    }

    public static class Physics
    {
        internal static List<BoxCollider> Boxes(bool triggers) =>
            Engine.Active().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.isTrigger == triggers).ToList();

        internal static bool Overlap(Collider a, Collider b)
        {
            var (aMin, aMax) = a.Bounds();
            var (bMin, bMax) = b.Bounds();
            for (int i = 0; i < 3; i++)
                if (aMin[i] >= bMax[i] || bMin[i] >= aMax[i]) return false;
            return true;
        }

        /// <summary>The nearest solid box along the ray within maxDistance, other than one the origin lies in.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float best = maxDistance;
            foreach (var box in Boxes(false))
            {
                var (min, max) = box.Bounds();
                float near = 0, far = float.MaxValue;
                bool within = true;
                for (int i = 0; i < 3; i++)
                {
                    within &= origin[i] >= min[i] && origin[i] <= max[i];
                    if (dir[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (within || near > far || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, point = origin + dir * near };
            }
            return hitInfo.collider != null;
        }
    }
}
