// Stand-in for the Unity engine, written from what the game's scripts call: not the engine itself.
// A collider is a sphere around its object's position; triggers report entries, rays find the nearest solid one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();
        }

        // A collider that begins to overlap a trigger sends OnTriggerEnter to the behaviours on both objects.
        internal static void Step()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            // Only trigger-against-solid pairs count and no Rigidbody is needed, unlike Unity,
            // which also pairs triggers with triggers and needs a Rigidbody on one object.
            foreach (Collider trigger in all.Where(c => c.isTrigger))
                foreach (Collider other in all.Where(c => !c.isTrigger))
                {
                    if (Vector3.Distance(trigger.transform.position, other.transform.position) >= trigger.radius + other.radius) continue;
                    now.Add((trigger, other));
                    if (touching.Contains((trigger, other))) continue;
                    foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Send("OnTriggerEnter", other);
                    foreach (MonoBehaviour b in other.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Send("OnTriggerEnter", trigger);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            // Trigger colliders are skipped, unlike Unity, whose Raycast by default also hits
            // triggers.
            foreach (Collider c in Colliders().Where(c => !c.isTrigger))
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                float distance = along - MathF.Sqrt(c.radius * c.radius - missSquared);
                if (along > 0f && missSquared <= c.radius * c.radius && distance < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }
}
