/*
 * Tests engine-level helpers on a host that runs Unity frames on demand: input gestures, tweened
 * movers, object pools, a pooled prefab emitter and the three-point circle helper. Tests that need
 * frames call StartApp first and run their body through Isolated.Run. StartApp loads the starter
 * scene, steps frames until the app reports it is initialized, and then adds a tagged main camera.
 * RecordInput subscribes to InputManager's six events and flattens each reported position into a
 * "Name id x,y" string, so a whole gesture can be compared as one expected array. The pool and
 * geometry tests call their classes directly and step no frames.
 */
using System.Collections.Generic;
using EngineCommon.Atomic;
using EngineCommon.Basis;
using EngineCommon.Components;
using EngineCommon.Geometry;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineCommonTests
    {
        /// <summary>Starts the app from the Starter scene and gives the scene its main camera.</summary>
        internal static void StartApp()
        {
            StarterScene.Load(new StarterScene.Settings());
            // Steps at most 100 frames of 0.1 s, which is 10 s of app time, until the app reports
            // it is initialized. If it never does, the assert below fails the test rather than
            // letting later steps run against a half-started app.
            for (int frame = 0; frame < 100 && !ScreenPrinter.IsAppInitialized(); ++frame)
                PlayerLoop.RunFrame(0.1f);
            Assert.True(ScreenPrinter.IsAppInitialized());
            // The camera is added only after initialization. The "MainCamera" tag is what Unity's
            // Camera.main looks for.
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
        }

        /// <summary>
        /// Builds a Touch value for Input.SetTouches. Only the id, phase and position are set;
        /// every other field keeps its default.
        /// </summary>
        internal static Touch Finger(int id, TouchPhase phase, float x, float y)
        {
            Touch touch = new Touch();
            touch.fingerId = id;
            touch.phase = phase;
            touch.position = new Vector2(x, y);
            return touch;
        }

        /// <summary>The events InputManager raises, each as "Name id x,y".</summary>
        private static List<string> RecordInput()
        {
            // Every handler appends to one shared list, so entries keep the order in which the
            // events fire within and across frames. The handlers are never unsubscribed.
            List<string> log = new List<string>();
            InputManager input = InputManager.Instance;
            input.DownEvent += l => Record(log, "Down", l);
            input.UpEvent += l => Record(log, "Up", l);
            input.ClickEvent += l => Record(log, "Click", l);
            input.DoubleClickEvent += l => Record(log, "DoubleClick", l);
            input.HoldingEvent += l => Record(log, "Holding", l);
            input.SlidingEvent += l => Record(log, "Sliding", l);
            return log;
        }

        private static void Record(List<string> log, string name, List<PositionInfo> positions)
        {
            // Adds one entry per position in the event's list, so an event carrying two fingers
            // adds two lines. Coordinates print with default float formatting, so 100f prints as
            // "100".
            foreach (PositionInfo p in positions)
                log.Add(name + " " + p.id + " " + p.current.x + "," + p.current.y);
        }

        [Fact]
        public void TouchesAndMouseBecomeInputEventsInTheAppsFrame()
        {
            Isolated.Run(TouchesAndMouse);
        }

        private static void TouchesAndMouse()
        {
            StartApp();
            List<string> log = RecordInput();

            // The touch begins and ends in consecutive frames. That gives Down, Up and then Click
            // for finger 3.
            Input.SetTouches(Finger(3, TouchPhase.Began, 100, 200));
            PlayerLoop.RunFrame(0.1f);
            Input.SetTouches(Finger(3, TouchPhase.Ended, 100, 200));
            PlayerLoop.RunFrame(0.1f);

            // The mouse reports as id 0 at this position. Two press-release pairs run 0.2 s apart.
            // The expected log shows the second release producing DoubleClick in place of a second
            // Click.
            Input.SetMousePosition(new Vector3(640, 360, 0));
            for (int click = 0; click < 2; ++click)
            {
                Input.SetMouseButton(0, true);
                PlayerLoop.RunFrame(0.1f);
                Input.SetMouseButton(0, false);
                PlayerLoop.RunFrame(0.1f);
            }

            Assert.Equal(new[] {
                "Down 3 100,200", "Up 3 100,200", "Click 3 100,200",
                "Down 0 640,360", "Up 0 640,360", "Click 0 640,360",
                "Down 0 640,360", "Up 0 640,360", "DoubleClick 0 640,360" }, log);
        }

        [Fact]
        public void HoldSlideAndLateReleaseFollowTheGestureRules()
        {
            Isolated.Run(GestureRules);
        }

        private static void GestureRules()
        {
            StartApp();
            List<string> log = RecordInput();

            // Held still: holding starts once holdingMinTime (0.4 s) has passed, then repeats; a
            // release after clickInterval is no click.
            Input.SetTouches(Finger(1, TouchPhase.Began, 10, 10));
            // Each frame is 0.15 s. The Began frame plus four Stationary frames keep the finger
            // still for 0.75 s, and the Ended frame follows.
            PlayerLoop.RunFrame(0.15f);
            for (int frame = 0; frame < 4; ++frame)
            {
                Input.SetTouches(Finger(1, TouchPhase.Stationary, 10, 10));
                PlayerLoop.RunFrame(0.15f);
            }
            Input.SetTouches(Finger(1, TouchPhase.Ended, 10, 10));
            PlayerLoop.RunFrame(0.15f);
            // Only two Holding events are expected over the four still frames, and the late
            // release gives Up with no Click.
            Assert.Equal(new[] { "Down 1 10,10", "Holding 1 10,10", "Holding 1 10,10", "Up 1 10,10" }, log);

            // Moving 150 pixels within slidingMinTime (0.1 s) slides, and a slide released quickly
            // is no click.
            log.Clear();
            // Five samples 0.05 s apart along y = 100. The steps between them are 50, 150, 20 and
            // 0 pixels.
            float[] xs = { 100, 150, 300, 320, 320 };
            for (int i = 0; i < xs.Length; ++i)
            {
                // The first sample is Began, the last is Ended, and the ones between are Moved.
                TouchPhase phase = i == 0 ? TouchPhase.Began : (i == xs.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved);
                Input.SetTouches(Finger(2, phase, xs[i], 100));
                PlayerLoop.RunFrame(0.05f);
            }
            // Sliding first appears at the 300 sample, after the 150-pixel step, and not at 150.
            // The release at 320 gives Up and no Click.
            Assert.Equal(new[] { "Down 2 100,100", "Sliding 2 300,100", "Sliding 2 320,100", "Up 2 320,100" }, log);
        }

        [Fact]
        public void MoversRunOnTheAppsFrameAndEnd()
        {
            Isolated.Run(Movers);
        }

        private static void Movers()
        {
            StartApp();
            GameObject box = new GameObject("Box");
            // The mover runs from the origin to (2,0,0) over 1.0 s. Its UpdateEvent copies the
            // mover's position onto the box, so the box's transform shows where the mover last
            // was.
            Mover mover = new Mover(Vector3.zero, new Vector3(2, 0, 0), 1.0f);
            mover.UpdateEvent += atom => box.transform.position = mover.position;
            int completed = 0;
            mover.CompletedEvent += animer => ++completed;
            mover.Play();

            SmoothMover smooth = new SmoothMover(Vector3.zero, new Vector3(10, 0, 0), 5.0f, 5.0f, -5.0f);
            List<float> track = new List<float>();
            smooth.UpdateEvent += atom => track.Add(smooth.position.x);
            smooth.Play();

            // Twelve frames of 0.25 s give 3 s in all. The first mover ends after four of them.
            for (int frame = 0; frame < 12; ++frame)
                PlayerLoop.RunFrame(0.25f);

            Assert.True(mover.isCompleted);
            Assert.Equal(1, completed);
            Assert.Equal(new Vector3(2, 0, 0), box.transform.position);
            // Speeds up for 1 s to 2.5, cruises 1 s at 5 to 7.5, slows for 1 s to 10 and ends.
            Assert.Equal(12, track.Count);
            Assert.Equal(2.5f, track[3], 3);
            Assert.Equal(7.5f, track[7], 3);
            Assert.Equal(10.0f, track[11], 3);
            Assert.True(smooth.isCompleted);

            // Stopped on the way, a mover ends where it is.
            mover.target = new Vector3(4, 0, 0);
            mover.Play();
            PlayerLoop.RunFrame(0.25f);
            mover.Stop();
            PlayerLoop.RunFrame(0.25f);
            // The frame after Stop raises CompletedEvent a second time. The box stays at x = 2.25,
            // the last position the mover's update wrote.
            Assert.Equal(2, completed);
            Assert.True(mover.isCompleted);
            Assert.Equal(new Vector3(2.25f, 0, 0), box.transform.position);
        }

        /// <summary>
        /// A plain reference type, so Assert.Same and Assert.NotSame can tell the pool's clones
        /// apart.
        /// </summary>
        private class Item
        {
            public int value;
        }

        [Fact]
        public void PoolHandsOutClonesGrowsAndInRecycleModeReclaimsTheOldestInTurn()
        {
            PoolGenerator<Item> pool = new PoolGenerator<Item>();
            Item template = new Item { value = 7 };
            // Built with room for 2. The third Generate makes the pool grow to 4, which leaves 4 -
            // 3 = 1 in reserve.
            Assert.True(pool.Build(template, 2));
            Item a = pool.Generate();
            Item b = pool.Generate();
            Item c = pool.Generate();
            Assert.Equal(4, pool.Capacity);
            Assert.Equal(1, pool.ResidueCount);
            // Every clone carries the template's value of 7, and none is the template itself.
            Assert.Equal(7, c.value);
            Assert.NotSame(template, a);
            Assert.NotSame(a, b);
            // A collected item is the one handed out next. Collect of an item the pool never made
            // returns false.
            Assert.True(pool.Collect(b));
            Assert.Same(b, pool.Generate());
            Assert.False(pool.Collect(new Item()));

            PoolGenerator<Item> recycle = new PoolGenerator<Item>();
            // With growStep set to PoolGrowMode.Stop, capacity stays at 3. Each Generate past
            // capacity reclaims the oldest item in turn and raises CollectEvent for it. So four
            // more calls give first[0], first[1], first[2] and then first[0] again.
            recycle.growStep = (int)PoolGrowMode.Stop;
            recycle.Build(template, 3);
            List<Item> first = new List<Item> { recycle.Generate(), recycle.Generate(), recycle.Generate() };
            List<Item> reclaimed = new List<Item>();
            recycle.CollectEvent += item => reclaimed.Add(item);
            for (int i = 0; i < 4; ++i)
                Assert.Same(first[i % 3], recycle.Generate());
            Assert.Equal(new[] { first[0], first[1], first[2], first[0] }, reclaimed);
            Assert.Equal(3, recycle.Capacity);
        }

        [Fact]
        public void EmitterThrowsPooledPrefabsAlongTheirArcAndLandsThem()
        {
            Isolated.Run(Emitter);
        }

        private static void Emitter()
        {
            StartApp();
            // The emitter's ScenePath names this object, and the emitted coins are expected to end
            // up parented to it.
            new GameObject("Particles");
            GameObject prefab = new GameObject("Coin");
            prefab.AddComponent<SphereCollider>();
            prefab.SetActive(false);

            GameObject emitterObject = new GameObject("Emitter");
            // The emitter's object stays inactive while its fields are set. Unity runs Awake for a
            // component on an inactive object only once the object is activated, which happens
            // after the settings are in place.
            emitterObject.SetActive(false);
            PrefabEmitter emitter = emitterObject.AddComponent<PrefabEmitter>();
            emitter.Prefab = prefab;
            emitter.ScenePath = "Particles";
            // A capacity of 2 against a batch of 3 makes the pool grow. Setting RadiusMin equal to
            // RadiusMax at 2 puts every landing 2 units from the origin.
            emitter.Capacity = 2;
            emitter.Count = 3;
            emitter.Interval = 0.1f;
            emitter.Height = 4.0f;
            emitter.FlyTime = 1.0f;
            emitter.RadiusMin = 2.0f;
            emitter.RadiusMax = 2.0f;
            emitterObject.AddComponent<PrefabEmitterTest>().target = emitterObject;
            emitterObject.SetActive(true);
            List<GameObject> emitted = new List<GameObject>();
            emitter.OnEmit += go => emitted.Add(go);
            PlayerLoop.RunFrame(0.1f);

            // The harness emits a batch on the right mouse button.
            Input.SetMouseButton(1, true);
            PlayerLoop.RunFrame(0.1f);
            Input.SetMouseButton(1, false);
            float highest = 0.0f;
            // Runs 25 frames of 0.1 s, which is 2.5 s. The highest y of the first emitted coin is
            // tracked frame by frame to check its arc's peak.
            for (int frame = 0; frame < 25; ++frame)
            {
                PlayerLoop.RunFrame(0.1f);
                if (emitted.Count > 0)
                    highest = Mathf.Max(highest, emitted[0].transform.position.y);
            }

            Assert.Equal(3, emitted.Count);
            Assert.Equal(2.0f, highest, 1);
            Transform root = GameObject.Find("Particles").transform;
            foreach (GameObject coin in emitted)
            {
                Assert.Same(root, coin.transform.parent);
                Assert.Equal(2.0f, coin.transform.position.magnitude, 3);
                // A landed coin has its collider and TriggerObject enabled and its PrefabParticle
                // disabled.
                Assert.True(coin.collider.enabled);
                Assert.False(coin.GetComponent<PrefabParticle>().enabled);
                Assert.True(coin.GetComponent<TriggerObject>().enabled);
            }
            // The pool's template and the four objects it has grown to.
            Assert.Equal(5, root.childCount);

            // DestroyAllParticles leaves the coin objects in place but inactive.
            emitter.DestroyAllParticles();
            Assert.All(emitted, coin => Assert.False(coin.activeSelf));

            // A level loaded takes the root and the pool's coins with it; the coin's emitter in
            // the new level builds its pool again.
            UnityEngine.Object.DontDestroyOnLoad(prefab);
            Application.LoadLevel("Next");
            new GameObject("Particles");
            PrefabEmitter next = new GameObject("Emitter").AddComponent<PrefabEmitter>();
            next.Prefab = prefab;
            next.ScenePath = "Particles";
            next.Capacity = 2;
            next.Count = 1;
            List<GameObject> again = new List<GameObject>();
            next.OnEmit += go => again.Add(go);
            PlayerLoop.RunFrame(0.1f);
            next.Emit();
            PlayerLoop.RunFrame(0.1f);
            Assert.Single(again);
            // This uses Unity's overloaded comparison, under which a destroyed object equals null.
            Assert.True(again[0] != null);

            // A pool cleared destroys the template it cloned.
            PoolGenerator<GameObject> coins = new PoolGenerator<GameObject>();
            coins.Build(prefab, 1);
            GameObject template = coins.Template;
            coins.Clear();
            // Unity destroys objects at the end of a frame, so a frame runs before the template is
            // checked.
            PlayerLoop.RunFrame(0.1f);
            Assert.True(template == null);
            Assert.True(prefab != null);
        }

        [Fact]
        public void CircleThroughThreePointsOfATiltedPlane()
        {
            Vector3 center = Vector3.zero;
            float radius = 0.0f;
            // Three points on a circle of radius 3 are placed in a plane tilted by this rotation
            // and shifted by the offset. The circle found should have radius 3 and be centred at
            // the offset.
            Quaternion tilt = Quaternion.Euler(30, 45, 10);
            Vector3 offset = new Vector3(5, -2, 3);
            Assert.True(GeometryHelper.CalculateCircle(offset + tilt * new Vector3(3, 0, 0), offset + tilt * new Vector3(0, 3, 0), offset + tilt * new Vector3(-3, 0, 0), ref center, ref radius));
            Assert.Equal(3.0f, radius, 3);
            Assert.True((center - offset).magnitude < 1e-4f);
            // The origin, (1,1,1) and (2,2,2) lie on one line. CalculateCircle returns false for
            // them and sets the radius to 0.
            Assert.False(GeometryHelper.CalculateCircle(Vector3.zero, Vector3.one, Vector3.one * 2, ref center, ref radius));
            Assert.Equal(0.0f, radius);
        }
    }
}
