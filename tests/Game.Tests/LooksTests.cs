/*
 * Tests an actor's looks: weapons hung on hand bones with their trails, skins, attachments,
 * material fades, the finger trail, vertex handles and the statistics overlay. The helpers build
 * in code what the game's prefabs hold. Skeleton makes the Bip01 bones and a skinned body, Skin
 * and Weapon wrap these as out-of-scene templates, and Saved sets a private serialized field by
 * reflection. Saved fields are set while the object is still inactive and it is activated
 * afterwards, so the fields are in place before its components wake. Every body runs in
 * Isolated.Run and moves time with PlayerLoop.RunFrame.
 */
using System;
using System.Reflection;
using CoreSystem.App;
using CoreSystem.Components;
using EngineCommon.Components;
using EngineCommon.Debugger;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LooksTests
    {
        private static Transform Child(Transform parent, string name, params Type[] components)
        {
            // The components are added as the object is made, and only then is it hung under the
            // parent.
            Transform child = new GameObject(name, components).transform;
            child.parent = parent;
            return child;
        }

        private static Material Paint(string name)
        {
            // Each material gets its own shader and the given name, so the skin's, weapon's and
            // trail's materials can be told apart.
            Material material = new Material(new Shader());
            material.name = name;
            return material;
        }

        /// <summary>
        /// The bones the game's actor and skin prefabs hold (Bip01 with the weapon and head bones)
        /// and the body's skinned mesh.
        /// </summary>
        private static void Skeleton(Transform root, string name)
        {
            Transform bip = Child(root, "Bip01");
            // The bone names, spelling included, are the paths the components and tests look up,
            // such as Bip01/Bone R Weapen. The right hand sits at (0.5, 1, 0), where the sword
            // lands below.
            Child(bip, "Bone L Weapen").localPosition = new Vector3(-0.5f, 1, 0);
            Child(bip, "Bone R Weapen").localPosition = new Vector3(0.5f, 1, 0);
            Child(bip, "Bip01 Head").localPosition = new Vector3(0, 1.8f, 0);
            // The body renderer is named after the skin, as in Knight Body, and painted with a
            // material of the skin's name.
            Child(root, name + " Body", typeof(SkinnedMeshRenderer)).renderer.sharedMaterial = Paint(name);
        }

        /// <summary>A skin as its prefab holds it, out of the scene.</summary>
        private static GameObject Skin(string name)
        {
            GameObject skin = new GameObject(name);
            Skeleton(skin.transform, name);
            // Inactive, so the template stays out of the scene like a prefab.
            skin.SetActive(false);
            return skin;
        }

        /// <summary>A weapon as its prefab holds it: its mesh and, on a child, its trail.</summary>
        private static Transform Weapon(string name)
        {
            Transform weapon = new GameObject(name, typeof(MeshRenderer)).transform;
            weapon.renderer.sharedMaterial = Paint(name);
            // The trail child gets a mesh filter and renderer for the ribbon mesh the trail
            // builds.
            Child(weapon, "Trail", typeof(MeshFilter), typeof(MeshRenderer), typeof(TrailComponent)).renderer.sharedMaterial = Paint("Trail");
            return weapon;
        }

        /// <summary>Sets a serialized field the way the prefab holding the component does.</summary>
        private static void Saved(object component, string field, object value)
        {
            // A wrong name gives a null FieldInfo and a NullReferenceException. A private field
            // declared on a base class isn't found with these flags.
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }

        private static void Near(Vector3 expected, Vector3 actual)
        {
            // Compares with Vector3's == operator, within whatever tolerance it allows, and prints
            // both vectors on failure.
            Assert.True(expected == actual, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void WeaponGoesOnTheHandAndItsTrailFollowsTheSwing()
        {
            Isolated.Run(WeaponTrail);
        }

        private static void WeaponTrail()
        {
            GameObject hero = new GameObject("Hero");
            Skeleton(hero.transform, "Hero");
            WeaponComponent weapons = hero.AddComponent<WeaponComponent>();
            // Trail state 0 is a default entry and state 1 has a right trail 2 long;
            // EnableRightTrail picks one by its index in this list.
            WeaponsTrailInfo wide = new WeaponsTrailInfo();
            wide.right.length = 2.0f;
            weapons.trailStateList.Add(new WeaponsTrailInfo());
            weapons.trailStateList.Add(wide);

            Transform sword = Weapon("Sword");
            Assert.True(weapons.EquipRightWeapon(sword));
            Assert.Same(hero.transform.Find("Bip01/Bone R Weapen"), sword.parent);
            // Hung on the right hand bone, the sword's world position is that bone's, since the
            // hero is at the origin.
            Near(new Vector3(0.5f, 1, 0), sword.position);

            // Trail state 1 leaves a ribbon 2 high from where the blade was to where it is.
            weapons.EnableRightTrail(true, 1);
            TrailComponent trail = sword.GetComponentInChildren<TrailComponent>();
            // The hero moves 0.5 along x each frame, from 0 to 2, carrying the blade 2 in all over
            // five 0.05-second frames.
            for (int frame = 0; frame < 5; ++frame)
            {
                hero.transform.position = new Vector3(frame * 0.5f, 0, 0);
                PlayerLoop.RunFrame(0.05f);
            }
            Assert.True(trail.renderer.enabled);
            Vector3[] ribbon = trail.GetComponent<MeshFilter>().sharedMesh.vertices;
            // The ribbon's vertices are relative to the blade now: the first pair is at the blade,
            // and the last pair is 2 back along x, the whole distance the hero moved.
            Near(Vector3.zero, ribbon[0]);
            Near(new Vector3(0, 2, 0), ribbon[1]);
            Near(new Vector3(-2, 0, 0), ribbon[ribbon.Length - 2]);
            Near(new Vector3(-2, 2, 0), ribbon[ribbon.Length - 1]);

            // Half a second after the trail is turned off, its renderer is off.
            weapons.EnableRightTrail(false);
            for (int frame = 0; frame < 10; ++frame)
                PlayerLoop.RunFrame(0.05f);
            Assert.False(trail.renderer.enabled);
        }

        [Fact]
        public void BrokenWeaponStaysOffTheHandThroughWeaponAndSkinChanges()
        {
            Isolated.Run(BrokenWeapon);
        }

        private static void BrokenWeapon()
        {
            GameObject hero = new GameObject("Hero");
            SkinComponent skin = hero.AddComponent<SkinComponent>();
            WeaponComponent weapons = hero.AddComponent<WeaponComponent>();
            skin.skinObject = Skin("Knight");
            weapons.EquipRightWeapon(Weapon("Sword"));
            // A broken weapon hangs on the hero's root instead of on the hand.
            weapons.Broken = true;
            Assert.Same(hero.transform, weapons.rightWeapon.parent);

            weapons.EquipRightWeapon(Weapon("Axe"));
            Assert.Same(hero.transform, weapons.rightWeapon.parent);
            // Neither a new weapon nor a new skin puts it back on a bone while Broken holds.
            skin.skinObject = Skin("Ranger");
            Assert.Same(hero.transform, weapons.rightWeapon.parent);

            // Clearing Broken hangs the current weapon on the hand bone of the current skin, which
            // is found under the hero.
            weapons.Broken = false;
            Assert.Same(hero.transform.Find("Bip01/Bone R Weapen"), weapons.rightWeapon.parent);
        }

        [Fact]
        public void SavedSkinGoesOnAtStartAndTheActorsLooksFollowIt()
        {
            Isolated.Run(SavedSkin);
        }

        private static void SavedSkin()
        {
            GameObject hero = new GameObject("Hero");
            // The hero stays inactive while its components are added and their saved fields set,
            // so these are in place when activation wakes the components.
            hero.SetActive(false);
            SkinComponent skin = hero.AddComponent<SkinComponent>();
            WeaponComponent weapons = hero.AddComponent<WeaponComponent>();
            MaterialEffectComponent effects = hero.AddComponent<MaterialEffectComponent>();
            AttachComponent attach = hero.AddComponent<AttachComponent>();
            Saved(skin, "m_SkinObject", Skin("Knight"));
            GameObject cape = new GameObject("Cape");
            cape.SetActive(false);
            Saved(attach, "attachObject", cape);
            hero.SetActive(true);
            // One frame after activation, the saved Knight skin's bones are under the hero.
            PlayerLoop.RunFrame(0.1f);

            Transform hand = hero.transform.Find("Bip01/Bone R Weapen");
            Assert.NotNull(hand);
            Assert.True(weapons.EquipRightWeapon(Weapon("Sword")));
            Assert.Same(hand, weapons.rightWeapon.parent);

            // The saved attachment is a copy of its template; one attached by bone name goes there.
            Assert.NotNull(hero.transform.Find("Cape(Clone)"));
            GameObject helmet = new GameObject("Helmet");
            // Attach returns the attached object's transform and parents it to the bone of that
            // name; Dettach by the object's name takes it off and reports success.
            Assert.Same(helmet.transform, attach.Attach(helmet, "Bip01 Head"));
            Assert.Same(hero.transform.Find("Bip01/Bip01 Head"), helmet.transform.parent);
            Assert.True(attach.Dettach("Helmet"));
            Assert.Null(helmet.transform.parent);

            // The skin's body fades out on a copy of its material, then gets its own back.
            Renderer body = hero.transform.Find("Knight Body").renderer;
            Material knight = body.sharedMaterial;
            effects.fadeShader = new Shader();
            // A straight curve from 0 to 1, so the fade runs evenly over its time.
            effects.fadeoutCurve.keys = new[] { new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1) };
            int faded = 0;
            // After 0.1 of the 0.4 seconds the curve stands at 0.25 and _Alpha reads 0.75, on a
            // copy of the material carrying fadeShader.
            effects.Fadeout(0.4f, () => ++faded);
            PlayerLoop.RunFrame(0.1f);
            Assert.NotSame(knight, body.material);
            Assert.Same(effects.fadeShader, body.material.shader);
            Assert.Equal(0.75f, body.material.GetFloat("_Alpha"), 3);
            for (int frame = 0; frame < 4; ++frame)
                PlayerLoop.RunFrame(0.1f);
            // With 0.5 seconds passed the fade is over: the body has the Knight material back and
            // the callback has run.
            Assert.Same(knight, body.sharedMaterial);
            Assert.True(faded > 0);

            // Discolour also works on a copy, but keeps the original shader.
            effects.Discolour();
            Assert.NotSame(knight, body.material);
            Assert.Same(knight.shader, body.material.shader);
        }

        [Fact]
        public void FingerTrailFollowsASlideAndATapShowsItsEffect()
        {
            Isolated.Run(TouchTrail);
        }

        private static void TouchTrail()
        {
            EngineCommonTests.StartApp();
            Camera ui = new GameObject("UI Camera").AddComponent<Camera>();
            ui.orthographic = true;
            // An orthographic UI camera; the checks below turn screen points into world points
            // through it.
            ui.orthographicSize = 1.0f;

            GameObject touches = new GameObject("TouchTrail");
            // Inactive until the camera and the two templates are saved into its private fields.
            touches.SetActive(false);
            TouchTrailRenderer renderer = touches.AddComponent<TouchTrailRenderer>();
            TrailComponent finger = new GameObject("Finger", typeof(MeshFilter), typeof(MeshRenderer), typeof(TrailComponent)).GetComponent<TrailComponent>();
            LifeComponent tap = new GameObject("Tap").AddComponent<LifeComponent>();
            // The tap effect lasts 0.3 seconds.
            tap.lifeTime = 0.3f;
            Saved(renderer, "m_RenderCamera", ui);
            Saved(renderer, "m_TrailTemplate", finger);
            Saved(renderer, "m_TouchTemplate", tap);
            touches.SetActive(true);

            // One finger slides along y = 100 from x 100 to 700 over five frames, beginning on the
            // first.
            float[] xs = { 100, 150, 300, 500, 700 };
            for (int i = 0; i < xs.Length; ++i)
            {
                Input.SetTouches(EngineCommonTests.Finger(0, i == 0 ? TouchPhase.Began : TouchPhase.Moved, xs[i], 100));
                PlayerLoop.RunFrame(0.05f);
            }
            Vector3 from = ui.ScreenToWorldPoint(new Vector3(100, 100, 0));
            Vector3 to = ui.ScreenToWorldPoint(new Vector3(700, 100, 0));
            // The trail object follows the finger to the world point of x 700. The ribbon's
            // second-last vertex is the start minus the current point, so the ribbon is kept
            // relative to the finger.
            Near(to, finger.transform.position);
            Assert.True(finger.renderer.enabled);
            Vector3[] ribbon = finger.GetComponent<MeshFilter>().sharedMesh.vertices;
            Near(from - to, ribbon[ribbon.Length - 2]);

            Input.SetTouches(EngineCommonTests.Finger(0, TouchPhase.Ended, 700, 100));
            // Half a second after the touch ends, the finger trail is turned off.
            for (int frame = 0; frame < 10; ++frame)
                PlayerLoop.RunFrame(0.05f);
            Assert.False(finger.gameObject.activeSelf);

            // A second finger's tap, begun and ended on the same point, shows a tap effect there.
            Input.SetTouches(EngineCommonTests.Finger(1, TouchPhase.Began, 900, 500));
            PlayerLoop.RunFrame(0.05f);
            Input.SetTouches(EngineCommonTests.Finger(1, TouchPhase.Ended, 900, 500));
            PlayerLoop.RunFrame(0.05f);
            // The effects are looked up including inactive ones, and the first active one is
            // taken.
            LifeComponent shown = Array.Find(touches.GetComponentsInChildren<LifeComponent>(true), t => t.gameObject.activeSelf);
            Near(ui.ScreenToWorldPoint(new Vector3(900, 500, 0)), shown.transform.position);
            // Eight frames, 0.4 seconds, outlast the 0.3-second life, so the effect is off again.
            for (int frame = 0; frame < 8; ++frame)
                PlayerLoop.RunFrame(0.05f);
            Assert.False(shown.gameObject.activeSelf);
        }

        [Fact]
        public void VertexHandlesStandOnTheMeshAndMoveItsVertices()
        {
            Isolated.Run(VertexEdit);
        }

        private static void VertexEdit()
        {
            GameObject rock = new GameObject("Rock", typeof(MeshFilter));
            rock.transform.position = new Vector3(5, 0, 0);
            // The rock is moved, turned 90 degrees about y and scaled by 2, so handle positions
            // differ from the mesh's local points.
            rock.transform.rotation = Quaternion.Euler(0, 90, 0);
            rock.transform.localScale = new Vector3(2, 2, 2);
            Vector3[] points = { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 1, 0) };
            Mesh mesh = new Mesh();
            mesh.vertices = points;
            rock.GetComponent<MeshFilter>().sharedMesh = mesh;

            VertexEditComponent editor = new GameObject("Editor").AddComponent<VertexEditComponent>();
            editor.meshObject = rock;
            editor.Build();
            PlayerLoop.RunFrame(0.1f);
            // Building the handles and running a frame leave the vertices as they were.
            Assert.Equal(points, mesh.vertices);
            // Child 1 is taken as vertex 1's handle. Vertex (1,0,0) scaled to (2,0,0), turned to
            // (0,0,-2) and moved by (5,0,0) puts it at (5,0,-2).
            Transform handle = editor.transform.GetChild(1);
            Near(rock.transform.TransformPoint(points[1]), handle.position);

            // Dragging the handle to the world point of local (1,1,0), which is (5,2,-2), writes
            // that local point back into vertex 1 on the next frame.
            handle.position = rock.transform.TransformPoint(new Vector3(1, 1, 0));
            PlayerLoop.RunFrame(0.1f);
            Near(new Vector3(1, 1, 0), mesh.vertices[1]);
        }

        [Fact]
        public void StatisticsOverlayShowsTheFrameRateWhileEnabled()
        {
            Isolated.Run(StatisticsOverlay);
        }

        private static void StatisticsOverlay()
        {
            EngineCommonTests.StartApp();
            Statistics statistics = AppStarter.Instance.gameObject.AddComponent<Statistics>();
            statistics.HorizontalSpace = 5;
            statistics.VerticalSpace = 30;
            // Four frames of 0.125 seconds give a rate of 1 / 0.125 = 8.
            for (int frame = 0; frame < 4; ++frame)
                PlayerLoop.RunFrame(0.125f);
            // GUI.drawn holds the rectangles and texts drawn. The expected x of 10 goes with a
            // HorizontalSpace of 5, and the y with a VerticalSpace of 30.
            Assert.Equal(new[] { "Statistics", "Current FPS: 8" }, GUI.drawn.ConvertAll(shown => shown.Value));
            Assert.Equal(10, GUI.drawn[1].Key.x);
            Assert.Equal(Screen.height - 24 - 30, GUI.drawn[1].Key.y);

            // Once disabled, the component draws nothing on the next frame.
            statistics.enabled = false;
            PlayerLoop.RunFrame(0.125f);
            Assert.Empty(GUI.drawn);
        }
    }
}
