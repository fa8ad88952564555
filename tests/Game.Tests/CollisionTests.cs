/*
 * Builds an attacker and a wolf, each with a collision object and a bone proxy, and puts an
 * emitter on a trigger bone of the attacker. Physics callbacks are sent to that trigger by hand.
 * The receiver on the attacker's root is expected to report only the wolf's hits, with the
 * emitter's group and any contact point. It stops listing the emitter once the emitter's object is
 * destroyed.
 */
using System.Collections.Generic;
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CollisionTests
    {
        /// <summary>A bone of the actor's skeleton (actor/Bip01/name) with a collider and a body.</summary>
        private static GameObject Bone(GameObject actor, string name)
        {
            // The Bip01 skeleton is created on an actor's first bone and reused for the rest, so
            // all bones share one parent.
            Transform skeleton = actor.transform.Find("Bip01");
            if (skeleton == null)
            {
                skeleton = new GameObject("Bip01").transform;
                skeleton.parent = actor.transform;
            }
            GameObject bone = new GameObject(name);
            bone.transform.parent = skeleton;
            // Every bone gets a capsule collider and a Rigidbody, so each can stand as a physics
            // body.
            bone.AddComponent<CapsuleCollider>();
            bone.AddComponent<Rigidbody>();
            return bone;
        }

        [Fact]
        public void AnEffectsEmitterDeliversHitsOnOtherActorsProxiesToItsOwnersReceiver()
        {
            Isolated.Run(Hits);
        }

        private static void Hits()
        {
            EngineCommonTests.StartApp();
            // The attacker: a receiver on its root, its body a proxy of its own collision object,
            // and a slash effect on its hand whose trigger emits hits and ignores its owner.
            GameObject hero = new GameObject("Hero");
            CollisionReceiver receiver = hero.AddComponent<CollisionReceiver>();
            hero.AddComponent<CollisionObject>();
            GameObject heroBody = Bone(hero, "Spine");
            heroBody.AddComponent<CollisionProxy>();
            GameObject slash = Bone(hero, "Hand");
            // The hand bone becomes the slash: a trigger whose emitter tags its hits with group 2
            // and skips the hero.
            slash.collider.isTrigger = true;
            CollisionEmitter emitter = slash.AddComponent<CollisionEmitter>();
            emitter.group = 2;
            emitter.ignores.Add(hero);

            GameObject wolf = new GameObject("Wolf");
            wolf.AddComponent<CollisionObject>();
            GameObject wolfBody = Bone(wolf, "Spine");
            wolfBody.AddComponent<CollisionProxy>();
            // The wall has a collider but no collision object or proxy.
            GameObject wall = new GameObject("Wall");
            wall.AddComponent<BoxCollider>();
            // One frame lets the components start before the receiver is queried.
            PlayerLoop.RunFrame(0.1f);

            List<string> hits = new List<string>();
            receiver.EnterEvent += args => hits.Add("Enter " + args.group + " " + args.target.transform.root.name + " " + (args.info.points == null ? "-" : args.info.points[0].point.ToString()));
            receiver.ExitEvent += args => hits.Add("Exit " + args.group + " " + args.target.transform.root.name);
            List<CollisionEmitter> emitters = new List<CollisionEmitter>();
            // The callback returns true for each emitter so every one is collected; only the
            // slash's emitter is expected.
            receiver.ForEachEmitter(e => { emitters.Add(e); return true; });
            Assert.Equal(new[] { emitter }, emitters);

            // The physics engine's messages as the slash sweeps through the hero, a wall and the wolf.
            slash.SendMessage("OnTriggerEnter", heroBody.collider, SendMessageOptions.DontRequireReceiver);
            slash.SendMessage("OnTriggerEnter", wall.collider, SendMessageOptions.DontRequireReceiver);
            slash.SendMessage("OnTriggerEnter", wolfBody.collider, SendMessageOptions.DontRequireReceiver);
            Collision collision = new Collision();
            collision.gameObject = wolfBody;
            ContactPoint contact = new ContactPoint();
            contact.point = new Vector3(1, 2, 3);
            collision.contacts = new[] { contact };
            slash.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
            slash.SendMessage("OnTriggerExit", wolfBody.collider, SendMessageOptions.DontRequireReceiver);

            Assert.Equal(new[] { "Enter 2 Wolf -", "Enter 2 Wolf " + contact.point, "Exit 2 Wolf" }, hits);

            // The effect gone, its emitter leaves the receiver.
            Object.Destroy(slash);
            // Destroy takes effect at the end of a frame, so one frame runs before the emitter
            // list is checked again.
            PlayerLoop.RunFrame(0.1f);
            emitters.Clear();
            receiver.ForEachEmitter(e => { emitters.Add(e); return true; });
            Assert.Empty(emitters);
        }
    }
}
