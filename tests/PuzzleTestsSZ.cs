/*
 * Checks puzzle behaviours in a simulated scene. Each test builds its own objects with the
 * GameTest helpers and attaches the puzzle component, passing field names paired with values. It
 * advances the host by frames or seconds, then drives the puzzle by moving, resizing or holding
 * objects. Finally it asserts the resulting activation, physics, audio and transform state. Most
 * tests call Level first, and many step the host before acting so the later moves happen in a
 * running scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PuzzleTestsSZ : GameTest
{
    /// <summary>
    /// Creates the object through Obj and parents it with worldPositionStays false, so its local
    /// transform is kept and it is placed relative to the parent. Several puzzles depend on the
    /// nested hierarchies this builds.
    /// </summary>
    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Obj(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>A snowball whose trigger sits two levels below its root, as Snowman reads it.</summary>
    static Snowman Ball(string name, int size, float x, AudioClip hit, GameObject big)
    {
        // The root BoxCollider is disabled so the ball's only trigger is the Body/Col grandchild.
        // Second starts inactive so a later switch to the second form can be seen.
        ScaleObject so = Scalable(name, size, new Vector3(x, 0, 0), "Snowball");
        so.GetComponent<BoxCollider>().enabled = false;
        Child("Col", Child("Body", so.gameObject), typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
        GameObject second = Child("Second", so.gameObject);
        second.SetActive(false);
        // Every ball in a test receives the same hit clip and big-snowman prefab, so whichever
        // ball sits at the bottom can be the one that reacts.
        return Add<Snowman>(so.gameObject, "firstForm", Child("First", so.gameObject), "secondForm", second, "snowballHit", hit, "snowmanBig", big);
    }

    [Fact]
    public void Puzzle_ShrinkOnTrigger()
    {
        Level();
        ScaleObject giant = Scalable("Giant", 2, new Vector3(5, 0, 0));
        GameObject shrinker = Obj("Shrinker");
        Child("Ray", shrinker, typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
        AudioClip error = Clip("error");
        // The shrinker, whose child Ray is a trigger, is the only entry in objects. The error clip
        // is what the test later expects to hear from the giant itself.
        Add<ShrinkOnTrigger>(giant.gameObject, "objects", new List<GameObject> { shrinker }, "errorSound", error);
        Trigger("Zone", new Vector3(5, 0.9f, 0));
        // Stepping before moving the giant lets the scene run a couple of frames before the move
        // is made. Later tests keep the same settle-then-act order.
        Host.Step(2);
        giant.transform.position = Vector3.zero;
        Host.RunFor(0.5f);
        // Size 2 ends at 0 and local scale at 0.5. The precision argument 3 makes xUnit round both
        // values to three decimals before comparing.
        Assert.Equal(0, giant.GetSize());
        Assert.Equal(0.5f, giant.transform.localScale.x, 3);
        Assert.True(Played(giant.gameObject, error));
        // Host.Errors must stay empty, so any error logged during the run fails the test even when
        // every other check passes.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_Snowman()
    {
        Level();
        AudioClip hit = Clip("hit");
        GameObject big = Host.Prefab(Obj("BigSnowman"));
        // Sizes 2, 1 and 0 at x 0, 10 and 20 keep the balls apart until each one is moved onto the
        // origin.
        Snowman bottom = Ball("Bottom", 2, 0, hit, big), middle = Ball("Middle", 1, 10, hit, big), top = Ball("Top", 0, 20, hit, big);
        Host.Step(2);
        // Stacking the size-1 ball onto the size-2 ball switches the bottom ball to its second
        // form and plays the hit clip on the bottom ball.
        middle.transform.position = Vector3.zero;
        Host.Step(3);
        Assert.True(bottom.GetSecondForm().activeSelf);
        Assert.False(bottom.GetFirstForm().activeSelf);
        Assert.True(Played(bottom.gameObject, hit));
        top.transform.position = Vector3.zero;
        Host.Step(3);
        // Unity's overloaded == reports a destroyed object as null, so this checks the bottom ball
        // was destroyed once the size-0 ball was added. The big snowman is found by the "(Clone)"
        // suffix Instantiate gives its copies.
        Assert.True(bottom == null);
        Assert.NotNull(GameObject.Find("BigSnowman(Clone)"));
    }

    [Fact]
    public void Puzzle_Spaceship()
    {
        GameManagerWorld manager = Level();
        ScaleObject portal = Scalable("Portal", 1);
        // The ship starts 10 units out on x with a trigger collider. The light object carries the
        // Animator whose Warp bool the test reads.
        GameObject ship = Obj("Ship", new Vector3(10, 0, 0), typeof(BoxCollider)), light = Obj("Light", typeof(Animator));
        ship.GetComponent<BoxCollider>().isTrigger = true;
        GameObject ground = Obj("Ground", typeof(MeshRenderer)), plane0 = Hidden("Plane0"), plane1 = Obj("Plane1");
        Material mat = new Material();
        AudioClip warp = Clip("warp");
        Add<Spaceship>(ship, "portal0", portal.gameObject, "transformPoint1", Obj("Exit", new Vector3(0, 0, -20)), "light", light, "warpSound", warp);
        // plane0 starts hidden and plane1 visible, so the final check shows their states reversed.
        Warp w = Add<Warp>(light, "plane0", plane0, "plane1", plane1, "plane2", Obj("Plane2"), "ship", ship, "ground", ground, "groundMat1", mat);
        Host.Step(2);
        // Resizing the portal starts the flight. Item dragging on the manager is off straight away
        // and stays off until the warp ends.
        Resize(portal, true);
        Assert.False(manager.GetCanDragItems());
        Host.RunFor(5f);
        // The warp clip is expected on the manager's object, not on the ship.
        Assert.True(Played(manager.gameObject, warp));
        Assert.True(light.GetComponent<Animator>().GetBool("Warp"));
        // StopWarping is called directly. Half a second later the Warp bool is cleared, ambient
        // light and ground material are set, and the portal is back at size 1.
        w.StopWarping();
        Host.RunFor(0.5f);
        Assert.False(light.GetComponent<Animator>().GetBool("Warp"));
        Assert.True(plane0.activeSelf && !plane1.activeSelf);
        // Color32 converts to Color by dividing each channel by 255, so the comparison is made on
        // those float values.
        Assert.Equal((Color)new Color32(114, 134, 255, 255), RenderSettings.ambientLight);
        // Assert.Same checks reference identity with mat, not equal contents.
        Assert.Same(mat, ground.GetComponent<Renderer>().material);
        Assert.Equal(1, portal.GetSize());
        Assert.True(manager.GetCanDragItems());
    }

    [Fact]
    public void Puzzle_SpawnWisp()
    {
        // The prefab carries a Rigidbody so the launch velocity can be read from the spawned copy.
        GameObject wisp = Host.Prefab(Obj("Wisp", typeof(Rigidbody)));
        Add<SpawnWisp>(Obj("Spawner", new Vector3(1, 2, 3)), "wisp", wisp);
        Host.Step(3);
        GameObject spawned = GameObject.Find("Wisp(Clone)");
        // The copy takes the spawner's position (1,2,3). Its rotation must round to within 0
        // degrees of Euler(-90,0,0) at two decimals, and its upward speed must be 20.
        Assert.Equal(new Vector3(1, 2, 3), spawned.transform.position);
        Assert.Equal(0f, Quaternion.Angle(Quaternion.Euler(-90, 0, 0), spawned.transform.rotation), 2);
        Assert.Equal(20f, spawned.GetComponent<Rigidbody>().velocity.y, 3);
    }

    [Fact]
    public void Puzzle_Sprinkler()
    {
        Level();
        GameObject sprinkler = Obj("Sprinkler", typeof(AudioSource)), corn = Obj("Corn"), pillar = Hidden("Pillar");
        ParticleSystem water = Particles("Water");
        AudioClip splash = Clip("water"), correct = Clip("correct");
        Add<Sprinkler>(sprinkler, "water", water, "waterSound", splash, "corn", corn, "pillar", pillar);
        ScaleObject[] tubes = new ScaleObject[3];
        GameObject[] slots = new GameObject[3];
        // Each tube hangs 5 units above its slot, with slots 10 units apart on x. Each slot's
        // TubeTrigger watches the Pipe child of its own tube and reports to the same sprinkler.
        for (int i = 0; i < 3; i++)
        {
            tubes[i] = Scalable("Tube" + i, 1, new Vector3(i * 10, 5, 0));
            slots[i] = Trigger("Slot" + i, new Vector3(i * 10, 0, 0), typeof(AudioSource));
            Add<TubeTrigger>(slots[i], "tube", Child("Pipe", tubes[i].gameObject, typeof(BoxCollider)), "target", Obj("Marker"), "sprinkler", sprinkler, "correctSound", correct);
        }
        Host.Step(2);
        for (int i = 0; i < 3; i++)
        {
            // This is checked at the top of every pass, so the water must stay off until the third
            // tube is placed.
            Assert.False(water.isPlaying);
            // A tube dropped to 0.3 above its slot snaps to the slot position, turns kinematic and
            // static, and plays the correct clip on the slot.
            tubes[i].transform.position = new Vector3(i * 10, 0.3f, 0);
            Host.Step(3);
            Assert.Equal(slots[i].transform.position, tubes[i].transform.position);
            Assert.True(tubes[i].GetComponent<Rigidbody>().isKinematic && tubes[i].IsObjectStatic());
            Assert.True(Played(slots[i], correct));
        }
        Assert.True(water.isPlaying && pillar.activeSelf);
        Assert.True(Played(sprinkler, splash));
        // After five seconds of watering, the corn's local x scale reads 2.5.
        Host.RunFor(5f);
        Assert.Equal(2.5f, corn.transform.localScale.x, 3);
    }

    [Fact]
    public void Puzzle_Stump()
    {
        GameObject stump = Obj("Stump"), light1 = Hidden("Light1"), light2 = Hidden("Light2");
        Add<Stump>(stump, "correctLight1", light1, "correctLight2", light2);
        AudioClip correct = Clip("correct");
        // Two targets sit 10 units apart on x, each with a rune 5 units above it. Both targets
        // report to the same stump.
        GameObject[] runes = new GameObject[2], targets = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            targets[i] = Trigger("Target" + i, new Vector3(i * 10, 0, 0), typeof(AudioSource));
            Add<StumpTargets>(targets[i], "stump", stump, "correctSound", correct, "completeLight", Hidden("Done" + i));
            runes[i] = Obj("Rune", new Vector3(i * 10, 5, 0), typeof(Rigidbody), typeof(BoxCollider));
        }
        Host.Step(2);
        // A rune released 0.3 off its target snaps onto the target at the origin and lights only
        // the first light.
        runes[0].transform.position = new Vector3(0.3f, 0, 0);
        Host.Step(3);
        Assert.Equal(Vector3.zero, runes[0].transform.position);
        Assert.True(light1.activeSelf && !light2.activeSelf);
        Assert.True(Played(targets[0], correct));
        // The second rune completes the puzzle. Within a second the second light is on and the
        // stump's local z reaches 2.
        runes[1].transform.position = new Vector3(10.3f, 0, 0);
        Host.RunFor(1f);
        Assert.True(light2.activeSelf);
        Assert.Equal(2f, stump.transform.localPosition.z, 3);
    }

    [Fact]
    public void Puzzle_TargetCirkle()
    {
        Level();
        Obj("Ground", typeof(BoxCollider)).transform.localScale = new Vector3(20, 1, 20);
        Vector3 rest = new Vector3(5, 0, 5);
        GameObject circle = Circle(rest);
        ScaleObject box = Scalable("Box", 1, new Vector3(3, 3, 3));
        box.hitLayers = 1;
        Host.Step(2);
        // With nothing held, the circle keeps its rest position (5,0,5).
        Assert.Equal(rest, circle.transform.position);
        MainCamera();
        // The main camera is set up before the hold. While the box is held the circle sits at x
        // and z 0, and within 0.3 seconds of release it returns to rest.
        Hold(box);
        Assert.Equal(0f, circle.transform.position.x, 3);
        Assert.Equal(0f, circle.transform.position.z, 3);
        Hold(box, false);
        Host.RunFor(0.3f);
        Assert.Equal(rest, circle.transform.position);
    }

    [Fact]
    public void Puzzle_TentOpen()
    {
        Level();
        ScaleObject tent = Scalable("Tent", 2), fire = Scalable("Campfire", 1, new Vector3(10, 0, 0));
        GameObject open = Obj("Open"), closed = Obj("Closed"), crate = Obj("Crate");
        Add<ObjectChangeWithSize>(tent.gameObject);
        Add<TentOpen>(tent.gameObject, "campfire", fire.gameObject, "openTent", open, "closedTent", closed, "crate", crate);
        Host.Step(3);
        // With the tent at size 2 and the campfire at size 1, the closed tent is the one shown.
        Assert.True(closed.activeSelf && !open.activeSelf);
        // Shrinking the campfire opens the tent.
        Resize(fire, false);
        Assert.True(open.activeSelf && !closed.activeSelf);
        // Once the crate is on layer 11, the test expects the tent to stay open even after the
        // campfire grows back.
        crate.layer = 11;
        Resize(fire, true);
        Assert.True(open.activeSelf && !closed.activeSelf);
    }

    [Fact]
    public void Puzzle_ThrowDownObject()
    {
        Level();
        ScaleObject item = Scalable("Carrot", 0, new Vector3(10, 0, 0));
        GameObject big = Hidden("BigCarrot"), point = Obj("HolePoint", new Vector3(0, -5, 0));
        // The hole is a trigger at the origin, and its point sits 5 units below it. The carrot
        // starts at size 0 at x 10.
        Add<ThrowDownObject>(item.gameObject, "bigObject", big, "rabbitHole", Trigger("Hole", Vector3.zero), "rabbitHolePoint", point);
        Host.Step(2);
        // Moving the carrot into the hole sends it to the hole point with local scale 1 and layer
        // 11. It also shows the big carrot and leaves the carrot static and unscalable.
        item.transform.position = Vector3.zero;
        Host.RunFor(0.3f);
        Assert.Equal(point.transform.position, item.transform.position);
        Assert.Equal(1f, item.transform.localScale.x, 3);
        Assert.Equal(11, item.gameObject.layer);
        Assert.True(big.activeSelf && item.IsObjectStatic() && item.GetCantScale());
        // Five seconds later the carrot is destroyed, and Unity's == null is true for destroyed
        // objects.
        Host.RunFor(5f);
        Assert.True(item == null);
    }

    [Fact]
    public void Puzzle_Tornado()
    {
        Level();
        ScaleObject cloud = Scalable("Cloud", 1);
        GameObject tornado = Obj("Tornado", new Vector3(10, 0, 0), typeof(AudioSource)), rock = Obj("TortoiseRock"), dust = Hidden("Dust");
        Add<Tornado>(tornado, "cloud", cloud.gameObject, "dust1", dust, "dust2", Hidden("Dust2"), "tortoiseRock", rock, "rotAmount", 90f);
        // Before the cloud grows, the tornado shrinks below 0.1 in x within two seconds.
        Host.RunFor(2f);
        Assert.True(tornado.transform.localScale.x < 0.1f);
        // After the cloud grows, three seconds bring the tornado to 1.9–2 and the tortoise rock to
        // 1.8–2, turn dust1 on, and set the tornado's volume to 0.18–0.2.
        Resize(cloud, true);
        Host.RunFor(3f);
        Assert.InRange(tornado.transform.localScale.x, 1.9f, 2f);
        Assert.InRange(rock.transform.localScale.x, 1.8f, 2f);
        Assert.True(dust.activeSelf);
        Assert.InRange(tornado.GetComponent<AudioSource>().volume, 0.18f, 0.2f);
    }

    [Fact]
    public void Puzzle_TornadoPull()
    {
        Level();
        ScaleObject cloud = Scalable("Cloud", 1), cow = Scalable("Cow", 0, new Vector3(10, 0, 0));
        Rigidbody body = cow.GetComponent<Rigidbody>();
        // The cow is pinned: kinematic, with all constraints frozen, and isStaticObject set true
        // through Host.Set.
        body.isKinematic = true;
        body.constraints = RigidbodyConstraints.FreezeAll;
        Host.Set(cow, "isStaticObject", true);
        Add<TornadoPull>(cow.gameObject, "cloud", cloud.gameObject, "tornadoPoint", Obj("Eye", new Vector3(10, 20, 0)), "requiredSize", 1);
        // Five steps with the size-1 cloud must leave the cow still, so the pull waits for the
        // cloud to change.
        Host.Step(5);
        Assert.Equal(Vector3.zero, body.velocity);
        // Growing the cloud frees the cow's body. The tornado point (10,20,0) lies straight above
        // the cow at (10,0,0), so the velocity is upward with x exactly 0.
        Resize(cloud, true);
        Assert.False(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.True(body.velocity.y > 0 && body.velocity.x == 0);
    }

    [Fact]
    public void Puzzle_Train()
    {
        Level();
        ScaleObject battery = Scalable("Battery", 1, new Vector3(0, 5, 0)), light = Scalable("TrafficLight", 1, new Vector3(10, 0, 0));
        GameObject station = Trigger("Station", Vector3.zero), train = Obj("Train"), sound = Hidden("TrainSound");
        BatRotation rotation = train.AddComponent<BatRotation>();
        // BatRotation starts disabled, and its enabled flag is the departure the test checks for.
        rotation.enabled = false;
        AudioClip bell = Clip("bell"), correct = Clip("correct");
        Add<Train>(station, "battery", battery.gameObject, "train", train, "trafficLight", light.gameObject, "trainSound", sound, "bellSound", bell, "correctSound", correct);
        Host.Step(2);
        // The battery, dropped near the station at (0.3,0.2,0), snaps to the origin, turns
        // kinematic and static, and plays the correct clip. The train stays still at this point.
        battery.transform.position = new Vector3(0.3f, 0.2f, 0);
        Host.Step(3);
        Assert.Equal(Vector3.zero, battery.transform.position);
        Assert.True(battery.GetComponent<Rigidbody>().isKinematic && battery.IsObjectStatic());
        Assert.True(Played(battery.gameObject, correct));
        Assert.False(rotation.enabled);
        // Shrinking the traffic light sets the train going: rotation enabled, train sound shown,
        // bell played on the battery, and the light locked and kinematic.
        Resize(light, false);
        Assert.True(rotation.enabled && sound.activeSelf);
        Assert.True(Played(battery.gameObject, bell));
        Assert.True(light.GetCantScale() && light.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Puzzle_Trapdoor()
    {
        Level();
        ScaleObject door = Scalable("Door", 1), hair = Scalable("Hair", 1, new Vector3(10, 0, 0));
        // The door starts kinematic, and both pillars start inactive with PickUpObject attached.
        door.GetComponent<Rigidbody>().isKinematic = true;
        ScaleObject pillar1 = Scalable("Pillar1", 1, new Vector3(0, 0, 10)), pillar2 = Scalable("Pillar2", 1, new Vector3(0, 0, 20));
        pillar1.gameObject.AddComponent<PickUpObject>();
        pillar2.gameObject.AddComponent<PickUpObject>();
        pillar1.gameObject.SetActive(false);
        pillar2.gameObject.SetActive(false);
        GameObject trapdoor = Obj("Trapdoor", typeof(AudioSource));
        AudioClip fall = Clip("fall"), correct = Clip("correct");
        Add<Trapdoor>(trapdoor, "trapdoorDoor", door.gameObject, "hair", hair.gameObject, "pillar1", pillar1.gameObject, "pillar2", pillar2.gameObject, "correctSound", correct, "fallingSound", fall);
        Host.Step(2);
        // While the door is still kinematic, growing the hair leaves it at size 1.
        Resize(hair, true);
        Assert.Equal(1, hair.GetSize());
        // Shrinking the door plays the falling clip, moves the door to layer 11 and makes it
        // non-kinematic. The same hair resize then reaches size 2, plays the correct clip and
        // shows both pillars.
        Resize(door, false);
        Assert.True(Played(trapdoor, fall));
        Assert.Equal(11, door.gameObject.layer);
        Assert.False(door.GetComponent<Rigidbody>().isKinematic);
        Resize(hair, true);
        Assert.Equal(2, hair.GetSize());
        Assert.True(Played(trapdoor, correct));
        Assert.True(pillar1.gameObject.activeSelf && pillar2.gameObject.activeSelf);
        MainCamera();
        // Holding one pillar hides the other.
        Hold(pillar1);
        Assert.False(pillar2.gameObject.activeSelf);
    }

    [Fact]
    public void Puzzle_UFORot()
    {
        Level();
        // The circle is placed at (5,0,5), as in Puzzle_TargetCirkle.
        Circle(new Vector3(5, 0, 5));
        ScaleObject ufo = Scalable("UFO", 1);
        GameObject saucer = Child("Saucer", ufo.gameObject, typeof(AudioSource));
        AudioSource hum = saucer.GetComponent<AudioSource>();
        // UFORot sits on the Saucer child, which owns the hum AudioSource, not on the UFO root
        // that is held.
        Add<UFORot>(saucer, "rotAmount", 30f);
        Host.Step(2);
        Assert.Equal(1f, hum.volume);
        MainCamera();
        Hold(ufo);
        // The 80–100 degree window is centred on 90, which is rotAmount 30 times the three seconds
        // held. The hum falls from 1 to 0.4–0.45 while held, and to 0.1–0.15 three seconds after
        // release.
        Host.RunFor(3f);
        Assert.InRange(hum.volume, 0.4f, 0.45f);
        Assert.InRange(Quaternion.Angle(Quaternion.identity, saucer.transform.localRotation), 80f, 100f);
        Hold(ufo, false);
        Host.RunFor(3f);
        Assert.InRange(hum.volume, 0.1f, 0.15f);
    }

    [Fact]
    public void Puzzle_UnfreezeWater()
    {
        Level();
        ScaleObject sun = Scalable("Sun", 1), pillar = Scalable("Pillar", 1, new Vector3(10, 0, 0));
        pillar.gameObject.AddComponent<PickUpObject>();
        Rigidbody body = pillar.GetComponent<Rigidbody>();
        GameObject water = Obj("Water");
        Add<UnfreezeWater>(water, "sun", sun.gameObject, "pillar", pillar.gameObject);
        // The water starts on layer 10.
        Host.Step(2);
        Assert.Equal(10, water.layer);
        // Shrinking the sun moves the water to layer 12 and locks the pillar: kinematic,
        // FreezeAll, and unscalable, unselectable and static. Growing the sun undoes each of
        // these.
        Resize(sun, false);
        Assert.Equal(12, water.layer);
        Assert.True(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.True(pillar.GetCantScale() && pillar.GetCantSelect() && pillar.IsObjectStatic());
        Resize(sun, true);
        Assert.Equal(10, water.layer);
        Assert.False(body.isKinematic || pillar.GetCantScale() || pillar.GetCantSelect() || pillar.IsObjectStatic());
    }

    [Fact]
    public void Puzzle_Vulcano()
    {
        Level();
        ScaleObject cork = Scalable("Cork", 1, new Vector3(10, 0, 0)), head = Scalable("Head", 1, new Vector3(-20, 0, 0));
        Add<EasterHead>(head.gameObject, "wind", Particles("Wind"));
        GameObject model = Child("CorkModel", cork.gameObject, typeof(BoxCollider)), headTop = Child("HeadTop", head.gameObject, typeof(Rigidbody));
        GameObject vent = Trigger("Vent", Vector3.zero, typeof(AudioSource)), mountain = Obj("Mountain", typeof(Animator)), smoke = Obj("Smoke");
        GameObject tree = Obj("Tree", new Vector3(-10, 0, 0), typeof(BoxCollider)), treetop = Child("Treetop", tree, typeof(Rigidbody));
        GameObject point = Obj("VentPoint", new Vector3(0, 1, 0)), pillar = Hidden("Pillar");
        pillar.AddComponent<Rigidbody>();
        ParticleSystem eruption = Particles("Eruption");
        AudioClip stop = Clip("stop"), erupt = Clip("erupt");
        // Head and tree each get a child with a Rigidbody, headTop and treetop, whose parents the
        // test later checks are cleared.
        Vulcano v = Add<Vulcano>(vent, "cork", cork.gameObject, "corkModel", model, "vulcano", mountain, "smoke", smoke, "transformPoint", point, "cam", Obj("Cam"),
            "volcanoEruption", eruption, "easterHeadTop", headTop, "easterHead", head.gameObject, "treetop", treetop, "tree", tree, "volcanoPillar", pillar, "corkStopSound", stop, "eruptSound", erupt);
        Host.Step(2);
        // The cork is grown before it goes into the vent. It then snaps to the vent point one unit
        // up and turns kinematic and unscalable, its model collider and the smoke go off, and
        // Erupt is set.
        Resize(cork, true);
        cork.transform.position = Vector3.zero;
        Host.Step(3);
        Assert.True(Played(vent, stop));
        Assert.False(model.GetComponent<Collider>().enabled || smoke.activeSelf);
        Assert.True(cork.GetComponent<Rigidbody>().isKinematic && cork.GetCantScale());
        Assert.Equal(point.transform.position, cork.transform.position);
        Assert.True(mountain.GetComponent<Animator>().GetBool("Erupt"));
        // CalmVulcano and ActivatePillar are called directly in that order. Half a second later
        // the eruption plays with smoke back on and the cork moving upward.
        v.CalmVulcano();
        v.ActivatePillar();
        Host.RunFor(0.5f);
        Assert.True(Played(vent, erupt) && eruption.isPlaying && smoke.activeSelf);
        Assert.True(cork.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.False(tree.GetComponent<Collider>().enabled || head.GetComponent<Collider>().enabled);
        // With the tree and head colliders off, shrinking the head leaves it at size 1. Both tops
        // are at the scene root, the treetop is non-kinematic, and the pillar shows at local x
        // scale 0.4.
        Resize(head, false);
        Assert.Equal(1, head.GetSize());
        Assert.Null(treetop.transform.parent);
        Assert.Null(headTop.transform.parent);
        Assert.False(treetop.GetComponent<Rigidbody>().isKinematic);
        Assert.True(pillar.activeSelf);
        Assert.Equal(0.4f, pillar.transform.localScale.x, 3);
    }

    [Fact]
    public void Puzzle_WakeUpRigidBody()
    {
        Rigidbody body = Obj("Boulder", typeof(Rigidbody), typeof(WakeUpRigidBody)).GetComponent<Rigidbody>();
        Host.Step();
        // Forcing sleep and stepping once checks that WakeUpRigidBody wakes the body within a
        // single step.
        body.Sleep();
        Host.Step();
        Assert.False(body.IsSleeping());
    }

    [Fact]
    public void Puzzle_Windhorn()
    {
        Level();
        ScaleObject cushion = Scalable("Cushion", 1, new Vector3(10, 0, 0)), weight = Scalable("Weight", 2, new Vector3(0, 10, 0));
        Child("WeightBody", weight.gameObject, typeof(BoxCollider));
        // The horn trigger is a child of the cushion and moves with it, while the seat hangs under
        // a separate Seats object.
        GameObject horn = Child("Horn", cushion.gameObject, typeof(BoxCollider)), seat = Child("Seat", Obj("Seats"), typeof(BoxCollider));
        horn.GetComponent<BoxCollider>().isTrigger = true;
        GameObject house = Obj("House"), hay = Hidden("Hay");
        ParticleSystem hayBlown = Particles("HayBlown");
        AudioClip hornSound = Clip("horn"), bounce = Clip("bounce");
        Add<Windhorn>(horn, "weight", weight.gameObject, "cushion", Child("Bag", cushion.gameObject), "house", house, "haybales", new[] { hay }, "wholeObject", cushion.gameObject,
            "target1", seat, "target2", Obj("Seat2"), "hayBlown", hayBlown, "windBlown", Particles("Wind"), "hornSound", hornSound, "bounceBackSound", bounce, "cam", Obj("Cam"));
        Host.Step(2);
        // The cushion is grown, then dropped 0.4 off the origin, and it snaps onto the origin.
        Resize(cushion, true);
        cushion.transform.position = new Vector3(0.4f, 0, 0);
        Host.Step(3);
        Assert.Equal(Vector3.zero, cushion.transform.position);
        Stray(new Vector3(0, -0.9f, 0));
        // Dropping the size-2 weight onto the placed horn plays the horn clip, starts the hay
        // particles, shows the hay and snaps the weight to the origin.
        weight.transform.position = new Vector3(0, 0.5f, 0);
        Host.Step(3);
        Assert.True(Played(weight.gameObject, hornSound) && hayBlown.isPlaying && hay.activeSelf);
        Assert.Equal(Vector3.zero, weight.transform.position);
        // Within 1.2 seconds the house shrinks below 0.01, the hay reaches scale 3, and the weight
        // bounces upward with the bounce clip.
        Host.RunFor(1.2f);
        Assert.True(house.transform.localScale.x < 0.01f);
        Assert.Equal(3f, hay.transform.localScale.x, 3);
        Assert.True(Played(weight.gameObject, bounce));
        Assert.True(weight.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_Windmill()
    {
        Level();
        ScaleObject front = Scalable("FrontCloud", 1), right = Scalable("RightCloud", 1, new Vector3(5, 0, 0));
        GameObject mill = Obj("Windmill", new Vector3(20, 0, 0)), blades = Child("Blades", mill);
        Add<Windmill>(mill, "frontCloud", front.gameObject, "rightCloud", right.gameObject, "blades", blades, "bladesRotAmountWind", 90f, "rotValueFront", 45f);
        // With both clouds at size 1, the blades stay at identity for a full second.
        Host.RunFor(1f);
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, blades.transform.localRotation));
        // Growing the front cloud spins the blades past 10 degrees and turns the mill to within 5
        // degrees of Euler(-90,0,45), whose 45 matches rotValueFront.
        Resize(front, true);
        Host.RunFor(2.5f);
        Assert.True(Quaternion.Angle(Quaternion.identity, blades.transform.localRotation) > 10f);
        Assert.True(Quaternion.Angle(Quaternion.Euler(-90, 0, 45), mill.transform.localRotation) < 5f);
    }

    [Fact]
    public void Puzzle_Winds()
    {
        Level();
        ScaleObject front = Scalable("FrontCloud", 1), right = Scalable("RightCloud", 1, new Vector3(5, 0, 0));
        GameObject winds = Obj("Winds", typeof(AudioSource)), frontWind = Obj("FrontWind"), rightWind = Obj("RightWind"), noWind = Hidden("NoWind");
        Add<Winds>(winds, "frontWind", frontWind, "rightWind", rightWind, "noWind", noWind, "rightCloud", right.gameObject, "frontCloud", front.gameObject);
        // With no cloud grown, only noWind is active.
        Host.RunFor(2f);
        Assert.True(noWind.activeSelf && !frontWind.activeSelf && !rightWind.activeSelf);
        // Growing the right cloud switches to rightWind alone and brings the AudioSource volume
        // into 0.6–0.7.
        Resize(right, true);
        Host.RunFor(2f);
        Assert.True(rightWind.activeSelf && !noWind.activeSelf && !frontWind.activeSelf);
        Assert.InRange(winds.GetComponent<AudioSource>().volume, 0.6f, 0.7f);
    }

    [Fact]
    public void Puzzle_Wood()
    {
        Level();
        ScaleObject wood = Scalable("Pole", 2), beam = Scalable("Beam", 2, new Vector3(10, 0, 0));
        AudioClip falling = Clip("falling");
        Rigidbody body = beam.GetComponent<Rigidbody>();
        body.isKinematic = true;
        body.constraints = RigidbodyConstraints.FreezeAll;
        beam.gameObject.AddComponent<PickUpObject>();
        // The beam gets its own Wood with no woodBeams, while the pole lists the beam. The test
        // expects only the pole's resize to make the beam fall.
        Add<Wood>(beam.gameObject, "woodFalling", falling);
        wood.gameObject.AddComponent<PickUpObject>();
        Add<Wood>(wood.gameObject, "woodBeams", new[] { beam.gameObject }, "woodFalling", falling);
        Host.Step(2);
        Assert.True(body.isKinematic);
        // Shrinking the pole plays the falling clip on the pole alone and frees the beam from
        // kinematic mode and every constraint.
        Resize(wood, false);
        Assert.True(Played(wood.gameObject, falling));
        Assert.False(Played(beam.gameObject, falling) || body.isKinematic);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
    }

    [Fact]
    public void Puzzle_Worm()
    {
        Level();
        ScaleObject rock = Scalable("Rock", 1, new Vector3(10, 0, 0));
        GameObject worm = Trigger("Worm", Vector3.zero, typeof(AudioSource)), ship = Obj("Ship");
        // The ship's Spaceship starts with canFly false.
        Spaceship spaceship = Add<Spaceship>(ship, "canFly", false);
        AudioClip hit = Clip("hit");
        Add<Worm>(worm, "ship", ship, "obj", rock.gameObject, "alienHit", hit);
        Host.Step(2);
        // The rock is grown, then moved 0.5 from the worm trigger. Within half a second the ship
        // can fly, the hit clip plays on the worm, the rock moves up, and the worm's x scale is
        // 0.001 to four decimals.
        Resize(rock, true);
        rock.transform.position = new Vector3(0.5f, 0, 0);
        Host.RunFor(0.5f);
        Assert.True(spaceship.GetCanFly() && Played(worm, hit));
        Assert.True(rock.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Equal(0.001f, worm.transform.localScale.x, 4);
    }
}
