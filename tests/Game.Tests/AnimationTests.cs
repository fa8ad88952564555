/*
 * Builds a converted animation library in memory (parameters, layers, states and transitions),
 * puts it on an actor whose legacy Animation holds matching clips, and wakes the actor. The tests
 * then set parameters, run fixed 0.05 s frames and read the clips' enabled flags and weights. They
 * cover a skill on its own layer with its fade and stage events, blend-tree weights, transition
 * conditions on a layer with no default, and the Mecanim path handing parameters to an Animator.
 */
using System.Collections.Generic;
using System.Reflection;
using EngineCommon.Animatronics;
using EngineCommon.Animatronics.Simanim;
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AnimationTests
    {
        /// <summary>
        /// Every id in the test library comes from this hash, so a parameter, state or condition id
        /// matches the one hashed from the same name.
        /// </summary>
        private static int Hash(string name)
        {
            return Animator.StringToHash(name);
        }

        /// <summary>The parameters AnimationComponent drives, as the converted library holds them.</summary>
        private static SimanimLibrary Library(params LayerData[] layers)
        {
            // Declares three int, three float and one bool parameter, each with a null value
            // argument.
            SimanimLibrary library = new SimanimLibrary();
            string[] ints = { "GroupId", "AnimId", "BlendId" };
            string[] floats = { "Speed", "Height", "Pitch" };
            foreach (string name in ints)
                library.parameters.Add(new ParamData { id = Hash(name), name = name, value = new ParamValue(ParamType.Int, null) });
            foreach (string name in floats)
                library.parameters.Add(new ParamData { id = Hash(name), name = name, value = new ParamValue(ParamType.Float, null) });
            library.parameters.Add(new ParamData { id = Hash("Riding"), name = "Riding", value = new ParamValue(ParamType.Bool, null) });
            for (int i = 0; i < layers.Length; ++i)
            {
                // A layer's index is its position in the arguments, so the first layer passed
                // (Base in every test) is index 0.
                layers[i].index = i;
                library.layers.Add(layers[i]);
            }
            return library;
        }

        /// <summary>A layer of states named after their clips; the first is the default unless noDefault.</summary>
        private static LayerData Layer(string name, bool noDefault, params StateData[] states)
        {
            LayerData layer = new LayerData(name);
            layer.stateMachine.states.AddRange(states);
            // The default is the first state's id; with noDefault the layer keeps whatever default
            // its constructor gives.
            if (!noDefault)
                layer.defaultStateId = states[0].id;
            return layer;
        }

        private static StateData State(string name)
        {
            // The state's full name and id carry a "Base." prefix on every layer, while the clip
            // name stays bare so it matches the Animation clip of that name.
            return new StateData("Base." + name, name, Hash("Base." + name));
        }

        private static void Go(StateData src, StateData dst, float duration, string param, ConditionMethod method, float threshold)
        {
            TransitionData transition = new TransitionData();
            transition.srcStateId = src.id;
            transition.dstStateId = dst.id;
            transition.duration = duration;
            // A null param gives condition id 0 and a null name, the form used for ExitTime
            // conditions, which read no parameter.
            transition.conditions.Add(new ConditionData { id = param == null ? 0 : Hash(param), name = param, method = method, threshold = threshold });
            // The transition belongs to its source state and starts with one condition; callers
            // may append more, and then all of them are checked together.
            src.transitions.Add(transition);
        }

        /// <summary>
        /// An actor as its prefab holds it: the legacy Animation with its clips, AnimationComponent
        /// given the library asset, and the binder that takes the clips' events; then it wakes.
        /// </summary>
        private static AnimationComponent Actor(SimanimLibrary library, params string[] clips)
        {
            GameObject actor = new GameObject("Actor");
            // The actor stays inactive while its components are added, so the private library
            // field is set before the component wakes at SetActive(true).
            actor.SetActive(false);
            Animation animation = actor.AddComponent<Animation>();
            foreach (string name in clips)
            {
                AnimationClip clip = new AnimationClip();
                clip.name = name;
                clip.length = 1.0f;
                // Only "attack" plays once; every other clip loops. All clips last 1 s, which the
                // exit-time counts in the tests rely on.
                clip.wrapMode = name == "attack" ? WrapMode.Once : WrapMode.Loop;
                animation.AddClip(clip, name);
            }
            AnimationComponent component = actor.AddComponent<AnimationComponent>();
            SimanimLibraryAsset asset = new SimanimLibraryAsset();
            asset.library = library;
            // Sets the private library field by reflection, as a prefab would serialize it; if the
            // field is renamed, GetField returns null and this line throws.
            typeof(AnimationComponent).GetField("m_SimanimLibraryAsset", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, asset);
            actor.AddComponent<AnimationEventBinder>();
            actor.SetActive(true);
            // One frame lets the freshly woken actor start before the test drives it.
            PlayerLoop.RunFrame(0.05f);
            return component;
        }

        private static AnimationState Clip(AnimationComponent actor, string name)
        {
            // Linear search over the Animation's states; returns null for an unknown clip, so a
            // misspelt name fails at the caller's property access.
            foreach (AnimationState state in actor.animation)
            {
                if (state.name == name)
                    return state;
            }
            return null;
        }

        /// <summary>Sends a clip's event to the actor as the engine does when the clip passes it.</summary>
        private static void ClipEvent(AnimationComponent actor, string method, string clip, int stage)
        {
            AnimationEvent evt = new AnimationEvent();
            // The stage travels in intParameter and the clip's state rides along;
            // DontRequireReceiver keeps the send silent if nothing handles the method.
            evt.intParameter = stage;
            evt.animationState = Clip(actor, clip);
            actor.gameObject.SendMessage(method, evt, SendMessageOptions.DontRequireReceiver);
        }

        private static void Frames(int count)
        {
            // Every frame is 0.05 s, so the frame counts asserted in the tests are counts of this
            // step.
            for (int i = 0; i < count; ++i)
                PlayerLoop.RunFrame(0.05f);
        }

        [Fact]
        public void ASkillPlaysOnItsLayerAndReportsItsFadesAndStages()
        {
            Isolated.Run(SkillWithEvents);
        }

        private static void SkillWithEvents()
        {
            StateData idle = State("idle");
            StateData none = State("none");
            StateData attack = State("attack");
            // On the Skill layer, none goes to attack while AnimId equals 5, and attack returns to
            // none at 0.9 of its clip.
            Go(none, attack, 0.1f, "AnimId", ConditionMethod.Equals, 5);
            Go(attack, none, 0.1f, null, ConditionMethod.ExitTime, 0.9f);
            AnimationComponent actor = Actor(Library(Layer("Base", false, idle), Layer("Skill", false, none, attack)), "idle", "attack");

            List<string> log = new List<string>();
            actor.ImmeBeginEvent += e => log.Add("ImmeBegin " + e.type + " " + e.animId);
            actor.BeginEvent += e => log.Add("Begin " + e.type + " " + e.animId);
            actor.ImmeEndEvent += e => log.Add("ImmeEnd " + e.type + " " + e.animId);
            actor.EndEvent += e => log.Add("End " + e.type + " " + e.animId);
            actor.StateEvent += e => log.Add("Stage " + e.state + " " + e.animId);

            // GroupId is set first; the reset later in the test checks that it survives.
            actor.GroupId = 7;
            actor.PlaySkill(5);
            Frames(3);
            Assert.True(Clip(actor, "attack").enabled);
            // Three frames after PlaySkill(5) the attack clip plays, yet AnimId already reads -1.
            Assert.Equal(-1, actor.AnimId);
            ClipEvent(actor, "TouchStage", "attack", 1);
            // Stage 0 is sent too, but the expected log below holds no "Stage 0" line.
            ClipEvent(actor, "TouchStage", "attack", 0);
            Frames(1);
            ClipEvent(actor, "TouchEndStage", "attack", -1);
            // Twenty frames are 1 s, past attack's exit time of 0.9 s plus its 0.1 s fade, so the
            // clip has stopped.
            Frames(20);

            Assert.False(Clip(actor, "attack").enabled);
            // At each switch the log expects, in order, a -1 stage line for the outgoing id,
            // ImmeEnd and ImmeBegin, then End and Begin.
            Assert.Equal(new[] {
                "Stage -1 0", "ImmeEnd Skill 0", "ImmeBegin Skill 5", "End Skill 0", "Begin Skill 5",
                "Stage 1 5", "Stage -1 5",
                "ImmeEnd Skill 5", "ImmeBegin Skill 0", "End Skill 5", "Begin Skill 0" }, log);

            // The game's reset (as on revive) ends a playing skill at once and keeps the group.
            actor.PlaySkill(5);
            Frames(3);
            log.Clear();
            actor.ResetAnimation();
            // No frame runs between the reset and the assertions, so ForceApply is what brings the
            // reset into effect.
            actor.ForceApply();
            Assert.False(Clip(actor, "attack").enabled);
            Assert.Equal(7, actor.GroupId);
            Assert.Equal(new[] { "Stage -1 5", "ImmeEnd Skill 5", "ImmeBegin Skill 0", "End Skill 5", "Begin Skill 0" }, log);
        }

        [Fact]
        public void BlendTreeWeightsFollowTheParameterBetweenThresholds()
        {
            Isolated.Run(BlendWeights);
        }

        private static void BlendWeights()
        {
            StateData move = State("move");
            // Speed drives the tree, with thresholds 0 for idle, 1 for walk and 3 for run.
            BlendTreeData tree = new BlendTreeData("move", Hash("move"));
            tree.controller = "Speed";
            tree.motions.Add(new ClipData("idle", Hash("idle")), 0.0f);
            tree.motions.Add(new ClipData("walk", Hash("walk")), 1.0f);
            tree.motions.Add(new ClipData("run", Hash("run")), 3.0f);
            move.motion = tree;
            AnimationComponent actor = Actor(Library(Layer("Base", false, move)), "idle", "walk", "run");

            // For 1.5, which lies between walk at 1 and run at 3, run gets (1.5 − 1) / (3 − 1) =
            // 0.25 and walk 0.75. A speed of 5 is past the last threshold and stays at run 1.
            // Going back to 0 gives idle full weight within one frame.
            float[] speeds = { 0.0f, 1.5f, 3.0f, 5.0f, 0.0f };
            List<string> weights = new List<string>();
            foreach (float speed in speeds)
            {
                actor.Speed = speed;
                Frames(1);
                weights.Add(Clip(actor, "idle").weight + " " + Clip(actor, "walk").weight + " " + Clip(actor, "run").weight);
            }
            Assert.Equal(new[] { "1 0 0", "0 0.75 0.25", "0 0 1", "0 0 1", "1 0 0" }, weights);
        }

        [Fact]
        public void ALayerWithNoDefaultStartsOnItsFirstStateAndMovesOnlyWhenAConditionHolds()
        {
            Isolated.Run(TransitionRules);
        }

        private static void TransitionRules()
        {
            StateData idle = State("idle");
            StateData run = State("run");
            // idle moves to run only while Speed > 0.5. The extra condition added below means run
            // returns to idle only once it is past half its clip and Speed < 0.5.
            Go(idle, run, 0.1f, "Speed", ConditionMethod.Greater, 0.5f);
            Go(run, idle, 0.1f, null, ConditionMethod.ExitTime, 0.5f);
            run.transitions[0].conditions.Add(new ConditionData { id = Hash("Speed"), name = "Speed", method = ConditionMethod.Less, threshold = 0.5f });
            // noDefault leaves the layer without a default, yet the log expects idle, its first
            // state, to be playing at the start.
            AnimationComponent actor = Actor(Library(Layer("Base", true, idle, run)), "idle", "run");
            List<string> log = new List<string>();
            System.Action<string> note = what => log.Add(what + " " + Clip(actor, "idle").enabled + " " + Clip(actor, "run").enabled);
            note("start");
            // 0.5 is not greater than 0.5, so two frames leave idle alone.
            actor.Speed = 0.5f;
            Frames(2);
            note("0.5");
            // At 0.6 the transition starts: after one frame both clips are on while the 0.1 s fade
            // runs, and after the next 0.05 s frame idle is off.
            actor.Speed = 0.6f;
            Frames(1);
            note("0.6");
            Frames(1);
            note("faded");
            Assert.Equal(new[] { "start True False", "0.5 True False", "0.6 True True", "faded False True" }, log);

            // Back to idle only once run has played half its 1 s clip: its time counts from the frame
            // after the fade began, so 0.05 s has passed and 9 frames of 0.05 s bring it to 0.5.
            actor.Speed = 0.0f;
            int frames = 0;
            while (!Clip(actor, "idle").enabled && frames < 20)
            {
                Frames(1);
                ++frames;
            }
            // Nine frames matches the count worked out in the comment above.
            Assert.Equal(9, frames);
        }

        [Fact]
        public void TheMecanimWrapperHandsTheComponentsParametersToTheAnimator()
        {
            Isolated.Run(MecanimParameters);
        }

        /// <summary>
        /// Switches the component to its Mecanim mode and gives it an Avatar and a controller
        /// through private fields, all before it wakes.
        /// </summary>
        private static void MecanimParameters()
        {
            GameObject actor = new GameObject("Actor");
            actor.SetActive(false);
            AnimationComponent component = actor.AddComponent<AnimationComponent>();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(AnimationComponent).GetField("m_AnimImplMode", flags).SetValue(component, AnimationImplement.Mecanim);
            typeof(AnimationComponent).GetField("m_MacanimAvatar", flags).SetValue(component, new Avatar());
            typeof(AnimationComponent).GetField("m_MacanimController", flags).SetValue(component, new RuntimeAnimatorController());
            actor.SetActive(true);
            Frames(1);

            component.GroupId = 3;
            component.Speed = 2.5f;
            component.PlaySkill(5);
            Frames(1);
            // The test adds no Animator itself, so the one read back here comes from the
            // component.
            Animator animator = actor.GetComponent<Animator>();
            Assert.Equal(3, animator.GetInteger(Hash("GroupId")));
            Assert.Equal(2.5f, animator.GetFloat(Hash("Speed")));
            // After a single frame the Animator holds AnimId 5, where the legacy path read AnimId
            // back as -1.
            Assert.Equal(5, animator.GetInteger(Hash("AnimId")));
        }
    }
}
