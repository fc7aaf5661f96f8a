/*
 * Behaviour checks for puzzle components from InstantiateObject through Owl, built on the GameTest
 * helpers. Each check builds a small scene with Obj, Scalable, Trigger, Hidden, Particles and
 * Clip. It wires the component's serialized fields by name through Add, then advances the
 * simulated Host with Step or RunFor. Player actions are simulated through Resize for size changes
 * and Hold for carrying. The asserts check transforms, active flags, animator bools, played clips
 * and RenderSettings, so the RunFor durations set how far each timed effect has progressed when it
 * is checked.
 */
using UnityEngine;
using Xunit;

public class PuzzleTestsIO : GameTest
{
    /// <summary>A level with what carrying needs: the main camera, the target circle and its rest point.</summary>
    static void CarryLevel()
    {
        MainCamera(false);
        Circle(Vector3.zero);
        Level();
    }

    [Fact]
    public void Puzzle_InstantiateObject()
    {
        // The rock is registered through Host.Prefab, and its copy is then found by the name Unity
        // gives instantiated objects, the source name plus "(Clone)".
        GameObject rock = Host.Prefab(Obj("Rock"));
        GameObject spawner = Obj("Spawner", new Vector3(1, 2, 3));
        spawner.transform.rotation = Quaternion.Euler(0, 90, 0);
        Add<InstantiateObject>(spawner, "gObject", rock);
        // Two steps give the spawner time to run before the copy is looked up.
        Host.Step(2);
        GameObject copy = GameObject.Find("Rock(Clone)");
        // The copy takes the spawner's position (1, 2, 3) and its 90 degree yaw, and is left at
        // the scene root rather than under the spawner.
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        Assert.Equal(spawner.transform.rotation, copy.transform.rotation);
        Assert.Null(copy.transform.parent);
    }

    [Fact]
    public void Puzzle_IntroText()
    {
        Level();
        SaveGame save = GameObject.FindGameObjectWithTag("Canvas").GetComponent<SaveGame>();
        GameObject text = Obj("IntroText");
        Add<IntroText>(text, "canvas", save.gameObject, "movePos_Up", Obj("Up", new Vector3(0, 5, 0)), "movePos_Down", Obj("Down", new Vector3(0, -5, 0)));
        // Before SetIntroStart is called, five steps must leave the text at local y 0.
        Host.Step(5);
        Assert.Equal(0f, text.transform.localPosition.y);
        save.SetIntroStart();
        // One second after the start, the text has reached the height of the Up point, local y 5,
        // to three decimals.
        Host.RunFor(1f);
        Assert.Equal(5f, text.transform.localPosition.y, 3);
        // Timing window: at 2.4 s after the start the text is still active, and by 2.6 s it is
        // hidden and has begun moving below y 5.
        Host.RunFor(1.4f);
        Assert.True(text.activeSelf);
        Host.RunFor(0.2f);
        Assert.False(text.activeSelf);
        Assert.True(text.transform.localPosition.y < 5f);
    }

    [Fact]
    public void Puzzle_KeepObjectInside()
    {
        CarryLevel();
        ScaleObject item = Scalable("Item", 1, new Vector3(4, 0, 0));
        GameObject holder = Obj("Holder", typeof(AudioSource));
        Add<KeepObjectInside>(holder, "parentPosition", Obj("Inside", new Vector3(0, 3, 0)).transform, "objectInside", item.gameObject);
        // Two steps pull the item from (4, 0, 0) to the Inside point (0, 3, 0).
        Host.Step(2);
        Assert.Equal(new Vector3(0, 3, 0), item.transform.position);
        Hold(item);
        Host.Step();
        // The item is moved while it is held, and after release it must stay at (6, 0, 0), so the
        // component does not pull it back once it has been carried.
        item.transform.position = new Vector3(6, 0, 0);
        Hold(item, false);
        Assert.Equal(new Vector3(6, 0, 0), item.transform.position);
    }

    [Fact]
    public void Puzzle_Ladder()
    {
        GameManagerWorld manager = Level();
        GameObject transition = Obj("Transition", typeof(Animator), typeof(AudioSource));
        Animator anim = transition.GetComponent<Animator>();
        // The up ladder starts at size 0 and the down ladder at size 1, and they sit on opposite
        // sides of the hole.
        ScaleObject up = Scalable("UpLadder", 0, new Vector3(-5, 0, 0)), down = Scalable("DownLadder", 1, new Vector3(5, 0, 0));
        GameObject hole = Trigger("Hole", new Vector3(0, 0, 10)), upWorld = Obj("UpWorld"), downWorld = Hidden("DownWorld");
        GameObject ground = Obj("Ground", typeof(MeshRenderer));
        ParticleSystem dust = Particles("Dust");
        Material surface = new Material(), underground = new Material();
        AudioClip surfaceSound = Clip("surface"), undergroundSound = Clip("underground");
        Add<Ladder>(up.gameObject, "transitionObject", transition, "rabbitHole", hole, "ladderPoint", Obj("LadderPoint", new Vector3(0, -3, 10)), "dust", dust);
        Add<Ladder>(down.gameObject, "transitionObject", transition, "downLadder", true);
        Transition t = Add<Transition>(transition, "upWorld", upWorld, "downWorld", downWorld, "downLadder", down.gameObject, "upLadder", up.gameObject,
            "ladderResetPoint", Obj("Reset", new Vector3(-2, 0, 0)), "ground", ground, "surfaceMat", surface, "undergroundMat", underground,
            "surfaceSound", surfaceSound, "undergroundSound", undergroundSound);
        // The down ladder is put under the hidden down world, so it only becomes active when that
        // world is shown.
        down.transform.SetParent(downWorld.transform);
        Host.Step(2);
        // Moving the up ladder onto the hole trigger starts the descent. It sets the animator's
        // Down bool, plays the dust, makes the ladder kinematic and snaps it to the ladder point
        // (0, -3, 10).
        up.transform.position = hole.transform.position;
        Host.Step(2);
        Assert.True(anim.GetBool("Down"));
        Assert.True(dust.isPlaying && up.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(0, -3, 10), up.transform.position);

        // Ambient light is set to white first, so the later ambient assert proves that
        // TransitionDown set the value itself.
        RenderSettings.ambientLight = Color.white;
        t.TransitionDown();
        Host.RunFor(0.5f);
        Assert.True(downWorld.activeSelf && !upWorld.activeSelf);
        Assert.Same(underground, ground.GetComponent<Renderer>().material);
        Assert.Equal((Color)new Color32(0, 0, 0, 255), RenderSettings.ambientLight);
        Assert.True(manager.GetComponent<AudioSource>().isPlaying && manager.GetComponent<AudioSource>().clip == undergroundSound);
        // After going down, the down ladder is at size 0 with local scale 0.5 on every axis.
        Assert.Equal(0, down.GetSize());
        Assert.Equal(Vector3.one * 0.5f, down.transform.localScale);

        // Two Resize calls with true on the down ladder switch the animator from Down to Up, and
        // this must happen before TransitionUp is called.
        Resize(down, true);
        Resize(down, true);
        Assert.True(anim.GetBool("Up") && !anim.GetBool("Down"));
        t.TransitionUp();
        Host.RunFor(0.5f);
        Assert.True(upWorld.activeSelf && !downWorld.activeSelf);
        Assert.Equal((Color)new Color32(231, 183, 255, 255), RenderSettings.ambientLight);
        Assert.Same(surfaceSound, manager.GetComponent<AudioSource>().clip);
        // Coming back up puts the up ladder at the reset point (-2, 0, 0) at size 1, free to scale
        // and no longer kinematic, with unit scale.
        Assert.Equal(new Vector3(-2, 0, 0), up.transform.position);
        Assert.True(up.GetSize() == 1 && !up.GetCantScale() && !up.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Vector3.one, up.transform.localScale);
    }

    [Fact]
    public void Puzzle_LandingShip()
    {
        Level();
        ScaleObject planet = Scalable("Planet", 1, new Vector3(0, 0, 3));
        GameObject ship = Trigger("Ship", Vector3.zero), transition = Obj("Transition", typeof(Animator), typeof(AudioSource));
        GameObject rotator = Obj("Rotator"), ground = Obj("Ground", typeof(MeshRenderer)), mars = Hidden("Mars"), space = Obj("Space");
        // The rotator gets a BatRotation of 90 so the check can show that the landing stops the
        // rotator from turning.
        Add<BatRotation>(rotator, "rotAmount", 90f);
        Material marsGround = new Material();
        AudioClip landing = Clip("landing");
        Add<LandingShip>(ship, "planet", planet.gameObject, "tranformPoint", Obj("Point", new Vector3(0, 0, 10)), "rotator", rotator,
            "transition", transition, "landingSound", landing, "ground", ground, "groundMat", marsGround, "mars", mars, "space", space);
        Resize(planet, true);
        // The rotation is sampled right after the resize and must be unchanged 3 s later.
        Quaternion turned = rotator.transform.rotation;
        Host.RunFor(3f);
        Assert.Equal(turned, rotator.transform.rotation);
        Assert.True(planet.GetCantScale());
        Assert.True(transition.GetComponent<Animator>().GetBool("Active"));
        Assert.True(Played(transition, landing));
        Assert.True(mars.activeSelf && !space.activeSelf);
        Assert.Same(marsGround, ground.GetComponent<Renderer>().material);
        // Landing switches from space to Mars, swaps the ground material and sets the ambient
        // colour to the value asserted here.
        Assert.Equal((Color)new Color32(255, 130, 114, 255), RenderSettings.ambientLight);
        // After a further 7.5 s, 10.5 s in all, the ship must be near the transform point (0, 0,
        // 10).
        Host.RunFor(7.5f);
        Near(new Vector3(0, 0, 10), ship.transform.position);
    }

    [Fact]
    public void Puzzle_Laser()
    {
        CarryLevel();
        ScaleObject ufo = Scalable("UFO");
        GameObject beam = Obj("Beam"), cowPoint = Obj("CowPoint");
        Add<Laser>(Obj("Laser"), "ufo", ufo.gameObject, "laserBeam", beam, "cowPoint", cowPoint);
        Host.Step(2);
        // The beam stays hidden until the UFO is held.
        Assert.False(beam.activeSelf);
        Hold(ufo);
        Host.RunFor(1f);
        Assert.True(beam.activeSelf);
        // One second of holding shows the beam at local scale (1, 1, 0.8) and puts both the beam
        // and the cow point on layer 14.
        Near(new Vector3(1, 1, 0.8f), beam.transform.localScale);
        Assert.True(beam.layer == 14 && cowPoint.layer == 14);
        // Releasing the UFO hides the beam at once, with no step in between.
        Hold(ufo, false);
        Assert.False(beam.activeSelf);
    }

    [Fact]
    public void Puzzle_LowerSecondLevel()
    {
        Level();
        ScaleObject sun = Scalable("Sun");
        GameObject floor = Obj("Floor"), target1 = Hidden("Target1"), target2 = Hidden("Target2"), lights = Hidden("Lights");
        ParticleSystem dust = Particles("Dust");
        Add<LowerSecondLevel>(floor, "sun", sun.gameObject, "target1", target1, "target2", target2, "lights", lights, "dust", dust);
        // One Resize with false shows both targets, and target2 starts at scale 0.1.
        Resize(sun, false);
        Assert.True(target1.activeSelf && target2.activeSelf);
        Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), target2.transform.localScale);
        // Two Resize calls with true, then 3 s, turn on the lights and dust and lower the floor to
        // local z -0.688. A Resize with false then raises it back to zero and turns the lights
        // off.
        Resize(sun, true);
        Resize(sun, true);
        Host.RunFor(3f);
        Assert.True(lights.activeSelf && dust.isPlaying);
        Near(new Vector3(0, 0, -0.688f), floor.transform.localPosition);
        Resize(sun, false);
        Host.RunFor(3f);
        Assert.False(lights.activeSelf);
        Near(Vector3.zero, floor.transform.localPosition);
    }

    [Fact]
    public void Puzzle_ManholeCover()
    {
        Level();
        ScaleObject manhole = Scalable("Manhole");
        GameObject cover = Obj("Cover", typeof(BoxCollider));
        Add<ManholeCover>(manhole.gameObject, "coverObj", cover);
        Resize(manhole, false);
        // After the first resize, the cover's collider becomes a trigger and the manhole is locked
        // against scaling and selection.
        Assert.True(cover.GetComponent<Collider>().isTrigger);
        Assert.True(manhole.GetCantScale() && manhole.GetCantSelect());
        // The size must read 0 after this Resize with true.
        Resize(manhole, true);
        Assert.Equal(0, manhole.GetSize());
    }

    [Fact]
    public void Puzzle_MeltingSnowman()
    {
        Level();
        ScaleObject sun = Scalable("Sun", 0, new Vector3(10, 0, 0), "Sun");
        ScaleObject snowman = Scalable("Snowman");
        ScaleObject hat = Scalable("Hat", 1, new Vector3(0, 3, 0));
        // The hat is set up as if resting on the snowman: a child at scale 0.3, locked, with its
        // collider off and its body kinematic. The melt must undo each of these.
        hat.transform.SetParent(snowman.transform);
        hat.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        hat.cantScaleSet();
        hat.GetComponent<Collider>().enabled = false;
        hat.GetComponent<Rigidbody>().isKinematic = true;
        AudioClip melting = Clip("melting");
        Add<MeltingSnowman>(snowman.gameObject, "hat", hat.gameObject, "meltingSound", melting);
        Host.Step(5);
        Assert.Same(snowman.transform, hat.transform.parent);
        // Resizing the sun with true melts the snowman within 1 s. The hat is unparented and
        // restored to unit scale, the snowman shrinks to 0.01 and is locked, and the melting clip
        // plays exactly once.
        Resize(sun, true);
        Host.RunFor(1f);
        Assert.Null(hat.transform.parent);
        Assert.True(!hat.GetCantScale() && hat.GetComponent<Collider>().enabled && !hat.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Vector3.one, hat.transform.localScale);
        Assert.Equal(new Vector3(0.01f, 0.01f, 0.01f), snowman.transform.localScale);
        Assert.True(snowman.GetCantScale() && snowman.GetCantSelect());
        Assert.Single(snowman.GetComponent<AudioSource>().played, melting);
    }

    [Fact]
    public void Puzzle_MeteorUFO()
    {
        CarryLevel();
        ScaleObject ufo = Scalable("UFO", 2, new Vector3(10, 0, 0));
        GameObject ufoPoint = Trigger("UfoPoint", new Vector3(0, 2, 0));
        // The UFO point is a tall trigger, scaled 6 on y and centred at y 2, with the meteor at
        // the origin inside it.
        ufoPoint.transform.localScale = new Vector3(1, 6, 1);
        GameObject meteor = Obj("Meteor", typeof(Rigidbody), typeof(BoxCollider));
        Rigidbody body = meteor.GetComponent<Rigidbody>();
        // FreezeAll keeps the meteor at the origin until the UFO is held, and the assert below
        // expects the constraints to be cleared to None.
        body.constraints = RigidbodyConstraints.FreezeAll;
        Add<MeteorUFO>(meteor, "ufoPoint", ufoPoint, "UFO", ufo.gameObject, "floatPoint", Obj("FloatPoint", new Vector3(0, 4, 0)));
        Host.Step(3);
        Assert.Equal(Vector3.zero, meteor.transform.position);
        Hold(ufo);
        Host.RunFor(2f);
        // Holding the size 2 UFO for 2 s lifts the meteor close to the float point (0, 4, 0) and
        // makes it kinematic. Releasing the UFO makes it non-kinematic again.
        Near(new Vector3(0, 4, 0), meteor.transform.position);
        Assert.True(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Hold(ufo, false);
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void Puzzle_ModulePoints()
    {
        Level();
        AudioClip correct = Clip("correct"), radarSound = Clip("radar");
        GameObject mothership = Hidden("Mothership"), sattelite = Obj("Sattelite", typeof(AudioSource));
        ParticleSystem waves = Particles("Waves");
        Add<Radar>(sattelite, "motherShip", mothership, "radar", waves, "radarSound", radarSound);
        ScaleObject[] modules = new ScaleObject[2];
        GameObject[] sockets = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Sockets sit at x 0 and x 10, and each module starts 0.2 above its own socket.
            sockets[i] = Trigger("Socket" + i, new Vector3(10 * i, 0, 0));
            Add<ModulePoints>(sockets[i], "module", (modules[i] = Scalable("Module" + i, 1, new Vector3(10 * i, 0.2f, 0))).gameObject, "sattelite", sattelite, "correctSound", correct);
            // Each module's box collider is moved onto a child named Body at the module's centre,
            // and the collider on the module itself is destroyed.
            Scenes.Child(modules[i].gameObject, "Body", typeof(BoxCollider)).transform.localPosition = Vector3.zero;
            Object.Destroy(modules[i].GetComponent<BoxCollider>());
        }
        Stray(new Vector3(10, -0.9f, 0));
        Host.Step();
        // Resizing module 0 with true snaps it into its socket, plays the correct clip, and locks
        // it static and kinematic. Its socket shrinks below 0.001 on x.
        Resize(modules[0], true);
        Host.Step(5);
        Assert.True(Played(modules[0].gameObject, correct));
        Assert.Equal(sockets[0].transform.position, modules[0].transform.position);
        Assert.True(modules[0].GetCantScale() && modules[0].IsObjectStatic() && modules[0].GetComponent<Rigidbody>().isKinematic);
        Assert.True(sockets[0].transform.localScale.x < 0.001f);
        // The mothership stays hidden while only one of the two modules is placed, and it appears
        // with the radar waves and sound once module 1 is resized too.
        Assert.False(mothership.activeSelf);
        Resize(modules[1], true);
        Assert.True(mothership.activeSelf && waves.isPlaying);
        Assert.Single(sattelite.GetComponent<AudioSource>().played, radarSound);
        // No errors may be logged during the whole sequence.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_Mothership()
    {
        GameObject pillar = Hidden("Pillar");
        Mothership ship = Add<Mothership>(Obj("Mothership"), "pillar", pillar);
        Host.Step();
        // DropPillar shows the hidden pillar right away.
        ship.DropPillar();
        Assert.True(pillar.activeSelf);
    }

    [Fact]
    public void Puzzle_Movestatue()
    {
        CarryLevel();
        ScaleObject statue = Scalable("Statue");
        GameObject point = Obj("Point", new Vector3(0, 1, 0)), col = Hidden("Col");
        Add<Movestatue>(statue.gameObject, "point", point, "col", col);
        Host.Step(2);
        // The statue follows its point, first at (0, 1, 0) and then after the point moves to (3,
        // 1, 0).
        Assert.Equal(new Vector3(0, 1, 0), statue.transform.position);
        point.transform.position = new Vector3(3, 1, 0);
        Host.Step();
        Assert.Equal(new Vector3(3, 1, 0), statue.transform.position);
        // Holding and then releasing the statue shows col, and after that the statue no longer
        // follows the point and stays at (3, 1, 0).
        Hold(statue);
        Hold(statue, false);
        Assert.True(col.activeSelf);
        point.transform.position = new Vector3(-3, 1, 0);
        Host.Step(2);
        Assert.Equal(new Vector3(3, 1, 0), statue.transform.position);
    }

    [Fact]
    public void Puzzle_NewHair()
    {
        Level();
        ScaleObject vine = Scalable("Vine", 2), firstHair = Scalable("FirstHair", 1, new Vector3(5, 0, 0));
        GameObject secondHair = Hidden("SecondHair");
        secondHair.transform.localScale = Vector3.zero;
        Add<NewHair>(Obj("NewHair"), "secondHair", secondHair, "firstHair", firstHair.gameObject, "vine", vine.gameObject);
        // Resizing the vine with false is not enough to show the second hair by itself.
        Resize(vine, false);
        Assert.False(secondHair.activeSelf);
        // The second hair only appears, at unit scale, after the first hair is also locked against
        // scaling. The vine then becomes locked and unselectable.
        firstHair.cantScaleSet();
        Host.RunFor(0.5f);
        Assert.True(secondHair.activeSelf);
        Assert.Equal(Vector3.one, secondHair.transform.localScale);
        Assert.True(vine.GetCantScale() && vine.GetCantSelect());
    }

    [Fact]
    public void Puzzle_Oasis()
    {
        Level();
        ScaleObject tree = Scalable("Tree");
        GameObject water = Obj("Water", new Vector3(5, 0, 0), typeof(AudioSource)), clouds = Hidden("Clouds");
        water.transform.localScale = new Vector3(2, 2, 4);
        ParticleSystem steam = Particles("Steam");
        AudioClip sizzle = Clip("sizzle");
        Add<Oasis>(water, "tree", tree.gameObject, "clouds", clouds, "evaporationHigh", steam, "sizzlingWater", sizzle);
        // A Resize with false on the tree shows the clouds at scale 0.5, starts the steam and
        // plays the sizzle on the water.
        Resize(tree, false);
        Assert.True(clouds.activeSelf && steam.isPlaying && Played(water, sizzle));
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), clouds.transform.localScale);
        Resize(tree, true);
        // A Resize with true shrinks the water's depth from 4 to between 2.5 and 3.9. Within 1 s
        // the steam stops and the depth holds at that value.
        float z = water.transform.localScale.z;
        Assert.InRange(z, 2.5f, 3.9f);
        Host.RunFor(1f);
        Assert.False(steam.isPlaying);
        Assert.Equal(z, water.transform.localScale.z);
        Resize(tree, false);
        Host.RunFor(3f);
        // Another Resize with false destroys the water within 3 s. Unity's overloaded equality
        // makes a destroyed object compare equal to null.
        Assert.True(water == null);
    }

    [Fact]
    public void Puzzle_ObjectFloating()
    {
        GameObject rock = Obj("Rock", new Vector3(2, 1, 0));
        ObjectFloating floating = Add<ObjectFloating>(rock, "floatStrength", 0.5f);
        Host.RunFor(1.5f);
        // Height follows 1 + sin(Time.time) * 0.5. At about 1.5 s, sin(1.5) is about 0.997, so y
        // is about 1.4987, which is just above the 1.49 bound checked next.
        Assert.Equal(1f + Mathf.Sin(Time.time) * 0.5f, rock.transform.position.y, 4);
        Assert.True(rock.transform.position.y > 1.49f);
        // After IsFalling, the bobbing stops and a position set by hand stays in place over five
        // steps.
        floating.IsFalling();
        rock.transform.position = new Vector3(2, -3, 0);
        Host.Step(5);
        Assert.Equal(new Vector3(2, -3, 0), rock.transform.position);
    }

    [Fact]
    public void Puzzle_OpenPiramide()
    {
        Level();
        ScaleObject piramide = Scalable("Piramide");
        GameObject pir1 = Obj("Pir1"), pir2 = Obj("Pir2"), effect1 = Hidden("Effect1"), effect2 = Hidden("Effect2");
        Add<OpenPiramide>(piramide.gameObject, "pir1", pir1, "pir2", pir2, "pir1Effect", effect1, "pir2Effect", effect2);
        // At the start, pir1 opens to local z -0.7 and only effect1 is shown.
        Host.RunFor(2f);
        Assert.True(effect1.activeSelf && !effect2.activeSelf);
        Near(new Vector3(0, 0, -0.7f), pir1.transform.localPosition);
        // A Resize with true closes pir1 and opens pir2 with effect2. Two Resize calls with false
        // then close both and hide both effects.
        Resize(piramide, true);
        Host.RunFor(2f);
        Assert.True(!effect1.activeSelf && effect2.activeSelf);
        Near(Vector3.zero, pir1.transform.localPosition);
        Near(new Vector3(0, 0, -0.7f), pir2.transform.localPosition);
        Resize(piramide, false);
        Resize(piramide, false);
        Host.RunFor(2f);
        Assert.True(!effect1.activeSelf && !effect2.activeSelf);
        Near(Vector3.zero, pir2.transform.localPosition);
    }

    [Fact]
    public void Puzzle_Owl()
    {
        Level();
        ScaleObject horn = Scalable("Horn");
        GameObject owl = Obj("Owl", typeof(AudioSource)), fakeHat = Obj("FakeHat"), wizardHat = Hidden("WizardHat");
        GameObject rotator = Obj("Rotator"), parent = Obj("Parent");
        Add<BatRotation>(rotator, "rotAmount", 90f);
        AudioClip screech = Clip("screech");
        Add<Owl>(owl, "horn", horn.gameObject, "fakeHat", fakeHat, "wizardHat", wizardHat, "transformPoint", Obj("Point", new Vector3(0, 5, 10)),
            "rotator", rotator, "parentObj", parent, "owlScreesh", screech);
        // Resizing the horn with true starts the owl sequence. After 4 s the screech has played
        // once, the fake hat has been swapped for the wizard hat under the parent object, the
        // rotator has stopped and the owl sits at the transform point (0, 5, 10).
        Resize(horn, true);
        Quaternion turned = rotator.transform.rotation;
        Host.RunFor(4f);
        Assert.Single(owl.GetComponent<AudioSource>().played, screech);
        Assert.True(!fakeHat.activeSelf && wizardHat.activeSelf);
        Assert.Same(parent.transform, wizardHat.transform.parent);
        Assert.Equal(turned, rotator.transform.rotation);
        Assert.Equal(new Vector3(0, 5, 10), owl.transform.position);
    }
}
