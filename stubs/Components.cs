// Stand-in for the UnityEngine components the scripts touch: Animator, SpriteRenderer and Sprite,
// Rigidbody2D, Collider2D and CapsuleCollider2D, AudioSource and AudioClip. They hold the state the
// scripts read and write; nothing is drawn, animated, simulated or heard.
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        ImmutableSortedSet<string> triggers = ImmutableSortedSet<string>.Empty;

        /// <summary>
        /// The stand-in's own: the triggers set and not reset, which Unity's animation would play.
        /// </summary>
        public IEnumerable<string> setTriggers
        {
            get { return triggers; }
        }

        public void SetTrigger(string name)
        {
            triggers = triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers = triggers.Remove(name);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// Moves its object at once; there is no physics simulation.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }
    }

    /// <summary>
    /// A circle of radius around its object, for trigger contacts.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public float radius;
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays from the start, as Unity's play-on-awake default does, until stopped.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; } = true;

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
