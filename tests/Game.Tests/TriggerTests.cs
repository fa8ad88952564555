/*
 * Exercises trigger areas and gates on bare GameObjects. TriggerManager registers areas by id when
 * they activate and raises TriggerEvent on entry, and BlockManager keeps gates as bits of a
 * walker's walkable mask. Touch sends the trigger messages the physics engine would send, and
 * PlayerLoop.RunFrame advances time. The gate scene wires a lever area, a gate with barrier, door
 * and effects, and a portal, then checks each reaction and the order of the events raised.
 */
using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Asset;
using EngineCommon.Basis;
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TriggerTests
    {
        /// <summary>A trigger area as a scene holds it, still asleep so its fields can be set first.</summary>
        private static GameObject Area(string name, int id)
        {
            GameObject area = new GameObject(name);
            area.SetActive(false);
            // As a trigger collider, the area takes OnTriggerEnter and OnTriggerExit from
            // contacts.
            area.AddComponent<BoxCollider>().isTrigger = true;
            area.AddComponent<TriggerObject>().id = id;
            return area;
        }

        /// <summary>
        /// Each name gets an empty clip, enough for it to be played and its state read.
        /// </summary>
        private static Animation Animated(string name, params string[] clips)
        {
            Animation animation = new GameObject(name).AddComponent<Animation>();
            foreach (string clip in clips)
                animation.AddClip(new AnimationClip(), clip);
            return animation;
        }

        /// <summary>
        /// The first enabled state is the clip playing; the method returns null when none is.
        /// </summary>
        private static string Playing(Animation animation)
        {
            foreach (AnimationState state in animation)
            {
                if (state.enabled)
                    return state.name;
            }
            return null;
        }

        /// <summary>The physics engine's message to an area that a body's collider touches.</summary>
        private static void Touch(GameObject area, string message, GameObject body)
        {
            // DontRequireReceiver keeps a message sent to an object without a handler from raising
            // an error.
            area.SendMessage(message, body.collider, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Lists the direct children's names in order, space-separated, to show which effect
        /// instance the gate holds.
        /// </summary>
        private static string Children(GameObject parent)
        {
            List<string> names = new List<string>();
            foreach (Transform child in parent.transform)
                names.Add(child.name);
            return string.Join(" ", names.ToArray());
        }

        /// <summary>
        /// Two areas share id 5, and the first to activate owns it, so touching the second raises
        /// nothing. Deactivating the second leaves the first registered. Once the first
        /// deactivates, the id is free and the second takes it on reactivation.
        /// </summary>
        [Fact]
        public void ATriggerWhoseIdIsTakenStaysOutAndItsLeavingKeepsTheFirstRegistered()
        {
            Isolated.Run(DuplicateIds);
        }

        private static void DuplicateIds()
        {
            GameObject first = Area("First", 5);
            first.SetActive(true);
            GameObject second = Area("Second", 5);
            second.SetActive(true);
            List<string> log = new List<string>();
            TriggerManager.TriggerEvent += (id, args) => log.Add(id + " " + args.target.name);
            GameObject walker = new GameObject("Walker");
            walker.AddComponent<CapsuleCollider>();

            Touch(second, "OnTriggerEnter", walker);
            second.SetActive(false);
            Assert.Same(first.GetComponent<TriggerObject>(), TriggerManager.Get(5));
            Touch(first, "OnTriggerEnter", walker);
            Assert.Equal(new[] { "5 Walker" }, log);

            first.SetActive(false);
            Assert.Null(TriggerManager.Get(5));
            second.SetActive(true);
            Assert.Same(second.GetComponent<TriggerObject>(), TriggerManager.Get(5));
        }

        /// <summary>
        /// Gate n is bit 15 + n of the walkable mask for n from 0 to 15, and the bits below 15 are
        /// walk areas. Opening gate 3 sets bit 18, and closing gate 0 clears bit 15.
        /// </summary>
        [Fact]
        public void GatesAreTheSixteenBitsAboveTheWalkersFifteenAreaBits()
        {
            GameObject walker = new GameObject("Walker");
            NavMeshAgent agent = walker.AddComponent<NavMeshAgent>();
            agent.walkableMask = 0x5 | (1 << 15);
            Assert.True(BlockManager.Open(walker, 3));
            Assert.True(BlockManager.Close(walker, 0));
            Assert.Equal(0x5 | (1 << 18), agent.walkableMask);
            // Get shifts the gate bits down by 15, so bit 18 reads as 0x8.
            Assert.Equal(0x8, BlockManager.Get(walker));
            // Gate 16 would be bit 31, and 0x10000 has a seventeenth bit, so both are refused.
            Assert.False(BlockManager.Open(walker, 16));
            Assert.False(BlockManager.Set(walker, 0x10000));
            Assert.True(BlockManager.OpenAll(walker));
            // The sixteen gate bits, 15 to 30, make 0x7FFF8000 over the unchanged 0x5.
            Assert.Equal(0x7FFF8005, agent.walkableMask);
            Assert.True(BlockManager.Current(walker, 15));
            // This overload takes a mask; -1 has every bit set, giving all sixteen gates.
            Assert.Equal(0xFFFF, BlockManager.Get(-1));
            // An object without a NavMeshAgent has no mask, and Get answers -1.
            Assert.Equal(-1, BlockManager.Get(new GameObject("Rock")));
        }

        /// <summary>
        /// The hero, as main role, walks to the lever, whose area opens gate 3 for it alone; the
        /// wolf's touch there is ignored. The portal carries both walkers to the far end, and
        /// leaving the lever closes the gate again.
        /// </summary>
        [Fact]
        public void TheHerosLeverOpensTheGateForItAndThePortalCarriesWhoeverEnters()
        {
            Isolated.Run(GateScene);
        }

        private static void GateScene()
        {
            EffectTests.WriteResources("effects/gateclosed", "'name':'GateClosed'", "effects/gateopen", "'name':'GateOpen'");
            EngineCommonTests.StartApp();
            GameObject hero = new GameObject("Hero");
            hero.AddComponent<CapsuleCollider>();
            hero.AddComponent<NavMeshAgent>().walkableMask = MovementComponent.Default;
            MovementComponent movement = hero.AddComponent<MovementComponent>();
            // The lever area answers only to the main role, which is set here to the hero.
            AppInstance.mainRole = hero;
            GameObject wolf = new GameObject("Wolf");
            wolf.AddComponent<CapsuleCollider>();
            wolf.AddComponent<NavMeshAgent>().walkableMask = MovementComponent.Default;

            // Gate 3: a barrier that stands while it is closed, a door, an effect loaded for each state.
            GameObject barrier = new GameObject("Barrier");
            Animation door = Animated("Door", "open", "opened", "close");
            GameObject gate = new GameObject("Gate");
            gate.SetActive(false);
            BlockObject block = gate.AddComponent<BlockObject>();
            block.id = 3;
            gate.AddComponent<SwitcherBlock>().target = barrier;
            AnimationBlock doorBlock = gate.AddComponent<AnimationBlock>();
            doorBlock.target = door.gameObject;
            doorBlock.openAnimation = "open";
            doorBlock.stayAnimation = "opened";
            doorBlock.closeAnimation = "close";
            AssetLoadBlock loadBlock = gate.AddComponent<AssetLoadBlock>();
            loadBlock.parentTransform = gate.transform;
            loadBlock.openAssetPath = "Effects/GateOpen";
            loadBlock.closeAssetPath = "Effects/GateClosed";
            gate.SetActive(true);

            // The lever area works for the main role only: it opens gate 3 for the walker, pushes
            // the lever and lights the glow.
            Animation lever = Animated("Lever", "push");
            GameObject glow = new GameObject("Glow");
            glow.SetActive(false);
            GameObject leverArea = Area("LeverArea", 7);
            leverArea.GetComponent<TriggerObject>().onlyMainRole = true;
            NavigatorTrigger navigator = leverArea.AddComponent<NavigatorTrigger>();
            navigator.enterOperate = NavigatorTrigger.OperateMode.Add;
            // Gate 3's bit: 1 << 18.
            navigator.enterWalkMask = 1 << (15 + 3);
            navigator.exitOperate = NavigatorTrigger.OperateMode.Remove;
            navigator.exitWalkMask = navigator.enterWalkMask;
            AnimationTrigger push = leverArea.AddComponent<AnimationTrigger>();
            push.target = lever.gameObject;
            push.enterAnimation = "push";
            leverArea.AddComponent<SwitcherTrigger>().enterTarget = glow;
            leverArea.SetActive(true);

            GameObject far = new GameObject("FarEnd");
            far.transform.position = new Vector3(10, 0, 20);
            far.transform.rotation = Quaternion.Euler(0, 180, 0);
            GameObject portal = Area("Portal", 8);
            TransportTrigger transport = portal.AddComponent<TransportTrigger>();
            transport.enterEnable = true;
            transport.enterTransform = far.transform;
            portal.SetActive(true);

            List<string> log = new List<string>();
            TriggerManager.TriggerEvent += (id, args) => log.Add(id + " " + args.type + " " + args.target.name);
            BlockManager.OpenEvent += blocks => log.Add("open " + blocks[0].id);
            AssetManager.AssetLoadEvent += args => log.Add("load " + args.name);
            // After the first frame the gate is closed: the barrier stands, the door plays close,
            // and the closed effect's load is the first event logged.
            PlayerLoop.RunFrame(0.1f);
            Assert.True(barrier.activeSelf);
            Assert.Equal("close", Playing(door));

            // A tap sends the hero to the lever; the navigation's part, the walk, is played here.
            Assert.True(movement.IsCanMove());
            movement.MoveTo(new Vector3(0, 0, 4));
            NavMeshAgent agent = hero.GetComponent<NavMeshAgent>();
            for (int frame = 0; frame < 8; ++frame)
            {
                // Starting from the origin, the hero moves half a unit per frame toward the
                // destination, and eight frames reach (0, 0, 4).
                hero.transform.position += (agent.destination - hero.transform.position).normalized * 0.5f;
                PlayerLoop.RunFrame(0.1f);
            }
            Assert.Equal("GateClosed(Clone)", Children(gate));
            // The wolf is not the main role, so its touch opens nothing and is not logged.
            Touch(leverArea, "OnTriggerEnter", wolf);
            Assert.False(block.State());
            Touch(leverArea, "OnTriggerEnter", hero);
            PlayerLoop.RunFrame(0.1f);
            PlayerLoop.RunFrame(0.1f);

            // Only the hero's mask gains bit 18; the wolf's stays at Default.
            Assert.Equal(MovementComponent.Default | (1 << 18), movement.walkableMask);
            Assert.True(BlockManager.Current(hero, 3));
            Assert.False(BlockManager.Current(wolf, 3));
            Assert.True(block.State());
            Assert.False(barrier.activeSelf);
            Assert.Equal("open", Playing(door));
            Assert.Equal("push", Playing(lever));
            Assert.True(glow.activeSelf);
            Assert.Equal("GateOpen(Clone)", Children(gate));

            // The portal, touched by the physics engine or through the registry, carries whoever enters.
            Touch(portal, "OnTriggerEnter", hero);
            // Through the registry, id 8 is found and the call answers true; no area has id 9.
            Assert.True(TriggerManager.Touch(8, TriggerType.Enter, wolf));
            Assert.False(TriggerManager.Touch(9, TriggerType.Enter, wolf));
            foreach (GameObject walker in new[] { hero, wolf })
            {
                Assert.Equal(far.transform.position, walker.transform.position);
                // Both walkers take the far end's position and 180-degree yaw, compared to three
                // decimals.
                Assert.Equal(180.0f, walker.transform.rotation.eulerAngles.y, 3);
            }

            // The opening of gate 3 follows the lever's entry and comes before the open effect's
            // load.
            Assert.Equal(new[] { "load effects/gateclosed", "7 Enter Hero", "open 3", "load effects/gateopen", "8 Enter Hero", "8 Enter Wolf" }, log);

            // Leaving the lever closes the gate again, and it swaps its open effect back for the closed one.
            Touch(leverArea, "OnTriggerExit", hero);
            PlayerLoop.RunFrame(0.1f);
            PlayerLoop.RunFrame(0.1f);
            Assert.Equal("GateClosed(Clone)", Children(gate));
        }
    }
}
