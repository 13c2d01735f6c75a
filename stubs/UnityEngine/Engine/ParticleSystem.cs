// Stands in for UnityEngine.ParticleSystem: plays for its duration and its particles' lifetime, looping if asked; no particle is made.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        const float duration = 5f;

        // Systems play from the start, as they do by default.
        bool playing = true;
        float startedAt = Time.time;

        public bool loop { get; set; } = true;
        public float startLifetime { get; set; } = 5f;

        // Play and Stop act on the systems below too.
        public void Play() { foreach (var ps in WithChildren()) { ps.playing = true; ps.startedAt = Time.time; } }
        public void Stop() { foreach (var ps in WithChildren()) ps.playing = false; }
        public void Clear() { }

        public bool IsAlive(bool withChildren)
        {
            if (!withChildren) return Alive;
            foreach (var ps in WithChildren()) if (ps.Alive) return true;
            return false;
        }

        bool Alive { get { return playing && (loop || Time.time - startedAt < duration + startLifetime); } }

        ParticleSystem[] WithChildren() { return gameObject == null ? new[] { this } : GetComponentsInChildren<ParticleSystem>(true); }
    }
}
