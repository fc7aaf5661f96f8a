/*
 * Behaviour checks for puzzle components from ParentFix through ShoeChest, built like the other
 * puzzle checks: scenes from GameTest helpers, serialized fields wired by name through Add, and
 * time advanced through the Host. Private fields that Add does not set are written with Host.Set
 * and read back with Host.Get. UI input is simulated through Host.Pointer, Host.Click and
 * Host.SetMouseButton. Several checks end with an empty Host.Errors, so no error may be logged
 * along the way.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTestsPS : GameTest
{
    /// <summary>
    /// Builds a point on the x axis, used to keep scalable objects apart so they don't overlap.
    /// </summary>
    static Vector3 X(float x) { return new Vector3(x, 0, 0); }

    [Fact]
    public void Puzzle_ParentFix()
    {
        Level();
        GameObject loot = Obj("Loot", typeof(ParentFix));
        // On its first step, the loot moves under the object named Objects.
        Host.Step();
        Assert.Equal("Objects", loot.transform.parent.name);
        // Once the loot has been unparented, the component does not reparent it on later steps.
        loot.transform.parent = null;
        Host.Step();
        Assert.Null(loot.transform.parent);
    }

    [Fact]
    public void Puzzle_PharosCampfire()
    {
        GameManagerWorld manager = Level();
        // The campfire starts at size 0. The sun and moon are at size 1 at height 12, and the
        // pillar can be picked up.
        ScaleObject fire = Scalable("Campfire", 0), sun = Scalable("Sun", 1, new Vector3(0, 12, 0)), moon = Scalable("Moon", 1, new Vector3(5, 12, 0)), pillar = Scalable("Pillar", 1, X(-5));
        pillar.gameObject.AddComponent<PickUpObject>();
        Add<TwoObjectInteraction>(moon.gameObject, "otherObject", Obj("MoonGlow"), "scaleNonScaleObj", true);
        AudioClip normal = Clip("normal"), winter = Clip("winter");
        PharosCampfire p = Add<PharosCampfire>(fire.gameObject, "sun", sun, "moon", moon, "pillar", pillar, "normal", normal, "winter", winter);
        // The six light and particle fields are not passed to Add, so each is filled with a fresh
        // object through Host.Set before the first step.
        foreach (string f in new[] { "dayLight", "nightLight", "duskLight", "winterParticles", "fallParticles", "summerParticles" }) { Host.Set(p, f, Obj(f)); }
        AudioSource music = manager.GetComponent<AudioSource>();
        Host.Step(2);
        Assert.True(Host.Get<GameObject>(p, "dayLight").activeSelf && Host.Get<GameObject>(p, "fallParticles").activeSelf);
        Assert.Equal(normal, music.clip);
        // A Resize with false on the sun starts winter: winter music plays, winter particles show,
        // and the pillar is locked and kinematic.
        Resize(sun, false);
        Assert.True(music.clip == winter && music.isPlaying && Host.Get<GameObject>(p, "winterParticles").activeSelf);
        Assert.True(pillar.GetCantScale() && pillar.GetComponent<Rigidbody>().isKinematic);
        // Two Resize calls with true on the fire switch to night and set the asserted ambient
        // colour. The sun shrinks below 0.01 and is locked, while the moon keeps scale 1 and
        // height 12.
        Resize(fire, true);
        Resize(fire, true);
        Assert.True(Host.Get<GameObject>(p, "nightLight").activeSelf);
        Assert.False(Host.Get<GameObject>(p, "dayLight").activeSelf);
        Assert.Equal((Color)new Color32(114, 134, 255, 255), RenderSettings.ambientLight);
        Assert.True(sun.transform.localScale.x < 0.01f && sun.GetCantScale());
        Assert.Equal(1f, moon.transform.localScale.x, 2);
        Assert.Equal(12f, moon.transform.position.y, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_Pillar()
    {
        Level();
        GameObject impact = Trigger("ImpactPoint", new Vector3(0, 0, 5)), crater = Hidden("Crater");
        GameObject meteor = Obj("Meteor", new Vector3(0, 10, 0), typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
        // The meteor starts under Objects and kinematic, and one step must detach it and make it
        // dynamic.
        meteor.transform.SetParent(GameObject.Find("Objects").transform);
        meteor.GetComponent<Rigidbody>().isKinematic = true;
        AudioClip swoosh = Clip("swoosh");
        Add<Pillar>(meteor, "point", impact, "crater", crater, "meteorSwoosh", swoosh);
        Host.Step();
        Assert.Null(meteor.transform.parent);
        Assert.False(meteor.GetComponent<Rigidbody>().isKinematic);
        // Within 2 s the meteor has hit the impact trigger: it is hidden, the crater shows at
        // scale 1.2 and the swoosh has played once.
        Host.RunFor(2);
        Assert.False(meteor.activeSelf);
        Assert.True(crater.activeSelf);
        Assert.Equal(1.2f, crater.transform.localScale.x, 2);
        Assert.Single(meteor.GetComponent<AudioSource>().played, swoosh);
    }

    [Fact]
    public void Puzzle_Piramide()
    {
        Level();
        // The totems start at sizes 1, 2 and 1.
        ScaleObject t1 = Scalable("Totem1", 1, X(-3)), t2 = Scalable("Totem2", 2), t3 = Scalable("Totem3", 1, X(3));
        GameObject lights = Obj("Lights"), pyramid = Obj("Piramide", new Vector3(0, 5, 0));
        Add<Piramide>(pyramid, "totem1", t1, "totem2", t2, "totem3", t3, "completeLights", lights);
        Host.Step(2);
        Assert.False(lights.activeSelf);
        // A Resize with false on totem1 turns the lights on and raises the pyramid to local z 1
        // within 2 s. A Resize with true on totem3 reverses both.
        Resize(t1, false);
        Host.RunFor(2);
        Assert.True(lights.activeSelf);
        Assert.Equal(1f, pyramid.transform.localPosition.z, 1);
        Resize(t3, true);
        Host.RunFor(2);
        Assert.False(lights.activeSelf);
        Assert.Equal(0f, pyramid.transform.localPosition.z, 1);
    }

    [Fact]
    public void Puzzle_PullObject()
    {
        Level();
        GameObject hole = Obj("BlackHole", typeof(AudioSource), typeof(BlackHole)), first = Obj("FirstPoint", X(4));
        Trigger("Core", Vector3.zero).transform.SetParent(hole.transform);
        ScaleObject crow = Scalable("Crow", 1, X(8));
        AudioClip sucked = Clip("sucked");
        Add<PullObject>(crow.gameObject, "normalPoint", Obj("NormalPoint", X(8)), "firstPoint", first, "blackHole", hole, "suckedInSound", sucked);
        // Within 1.2 s the crow is pulled from x 8 to the first point at x 4.
        Host.RunFor(1.2f);
        Assert.Equal(4f, crow.transform.position.x, 2);
        // A Resize with false on the crow locks it. Within 1 s it is sucked in below 0.01 scale,
        // the sound has played, and the black hole's private counter reads 1.
        Resize(crow, false);
        Assert.True(crow.GetCantScale() && crow.IsObjectStatic() && crow.GetCantSelect());
        Host.RunFor(1);
        Assert.True(Played(crow.gameObject, sucked));
        Assert.True(crow.transform.localScale.x < 0.01f);
        Assert.Equal(1, Host.Get<int>(hole.GetComponent<BlackHole>(), "counter"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_PushCanoe()
    {
        Level();
        ScaleObject rock = Scalable("Rock", 1);
        Animator canoe = Obj("Canoe", X(5), typeof(Animator)).GetComponent<Animator>();
        Add<PushCanoe>(rock.gameObject, "canoe", canoe.gameObject);
        Host.Step(2);
        Assert.False(canoe.GetBool("Flip"));
        // A Resize with true on the rock flips the canoe straight away, with no step needed.
        Resize(rock, true);
        Assert.True(canoe.GetBool("Flip"));
    }

    [Fact]
    public void Puzzle_PushOutLoot()
    {
        GameObject prefab = Obj("Coin", typeof(Rigidbody));
        prefab.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        Add<PushOutLoot>(prefab, "size", 1.5f, "xPush", 100f, "yPush", 300f);
        // The coin is an instance of the registered prefab, so the component runs on the copy.
        GameObject coin = Object.Instantiate(Host.Prefab(prefab));
        Host.Step();
        // With xPush 100 and yPush 300, the first step gives a velocity that is positive in x,
        // larger in y and zero in z.
        Vector3 v = coin.GetComponent<Rigidbody>().velocity;
        Assert.True(v.x > 0 && v.y > v.x && v.z == 0);
        Host.RunFor(0.3f);
        // Within 0.3 s the coin grows from 0.1 to the size value 1.5.
        Assert.Equal(1.5f, coin.transform.localScale.x, 2);
    }

    [Fact]
    public void Puzzle_RapunzelHair()
    {
        Level();
        ScaleObject hair = Scalable("Hair", 1), axe = Scalable("Axe", 2, X(5));
        GameObject normal = Obj("NormalHair"), large = Hidden("LargeHair"), cut = Hidden("CutHair"), left = Hidden("HairLeft"), pillar = Hidden("Pillar");
        // ObjectChangeWithSize is added before RapunzelHair on the same object, and both reference
        // the normal and large hair forms.
        Add<ObjectChangeWithSize>(hair.gameObject, "form2", normal, "form3", large);
        AudioClip snip = Clip("cut"), scream = Clip("scream");
        Add<RapunzelHair>(hair.gameObject, "axe", axe, "pillar", pillar, "normalHair", normal, "largeHair", large,
            "cutHair", cut, "hairThatIsLeft", left, "cut", snip, "scream", scream);
        Host.Step(2);
        // Resizing the hair with true while the axe is at size 2 cuts it. Both clips play, the
        // cut, leftover and pillar objects show, both original forms hide, and the hair is locked.
        // The leftover shrinks below 0.01 while the cut piece stays above 0.5.
        Resize(hair, true);
        Assert.True(Played(hair.gameObject, snip) && Played(hair.gameObject, scream));
        Assert.True(cut.activeSelf && left.activeSelf && pillar.activeSelf);
        Assert.False(normal.activeSelf || large.activeSelf);
        Assert.True(hair.GetCantScale() && hair.GetCantSelect());
        Assert.True(left.transform.localScale.x < 0.01f && cut.transform.localScale.x > 0.5f);
    }

    [Fact]
    public void Puzzle_ResetActiveObj()
    {
        GameManagerWorld manager = Level();
        GameObject held = Obj("Held");
        manager.SetActiveObject(held);
        GameObject panel = Obj("Panel", typeof(ResetActiveObj));
        // The panel clears the active object on its first step.
        Host.Step();
        Assert.Null(manager.GetActiveObject());
        // An active object set later survives further steps, but disabling and re-enabling the
        // panel clears it again.
        manager.SetActiveObject(held);
        Host.Step();
        Assert.Equal(held, manager.GetActiveObject());
        panel.SetActive(false);
        Host.Step();
        panel.SetActive(true);
        Host.Step();
        Assert.Null(manager.GetActiveObject());
    }

    [Fact]
    public void Puzzle_ResetAmbience()
    {
        AudioSource music = Level().GetComponent<AudioSource>();
        GameObject door = Obj("DoorSound");
        AudioClip mine = Clip("mine");
        Add<ResetAmbience>(Obj("Mine"), "doorSound", door, "mineAmbience", mine);
        Host.Step(2);
        Assert.DoesNotContain(mine, music.played);
        // Hiding the door sound switches the music to the mine ambience and plays it.
        door.SetActive(false);
        Host.Step(2);
        Assert.True(music.clip == mine && music.isPlaying);
        // Showing and hiding the door again replays the ambience, so it appears twice in the
        // played list.
        door.SetActive(true);
        Host.Step();
        door.SetActive(false);
        Host.Step();
        Assert.Equal(2, music.played.FindAll(c => c == mine).Count);
    }

    [Fact]
    public void Puzzle_ResetGates()
    {
        Level();
        ScaleObject portal = Scalable("Portal", 1, X(5));
        GameObject ship = Obj("Ship", X(9)), gate = Obj("Gate", new Vector3(0, 0, -3));
        // The ship starts tiny at x 9, and two steps move it to the gate at unit scale.
        ship.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        Add<Spaceship>(ship, "portal0", portal, "transformPoint1", Obj("Exit", X(20)));
        Add<ResetGates>(gate, "portal", portal, "ship", ship);
        Host.Step(2);
        Assert.Equal(gate.transform.position, ship.transform.position);
        Assert.Equal(Vector3.one, ship.transform.localScale);
        // After a Resize with true on the portal, the Spaceship moves the ship past x 1 within 1
        // s.
        Resize(portal, true);
        Host.RunFor(1);
        Assert.True(ship.transform.position.x > 1f);
    }

    [Fact]
    public void Puzzle_ResizeButton()
    {
        GameObject go = Obj("LevelButton", typeof(AudioSource), typeof(BoxCollider), typeof(Button));
        AudioClip grow = Clip("grow"), shrink = Clip("shrink");
        ResizeButton rb = Add<ResizeButton>(go, "small", 1f, "med", 1.2f, "big", 1.5f, "but", go.GetComponent<Button>(), "grow", grow, "shrink", shrink);
        // Having the pointer over the button is ignored until SetActive is called.
        Host.Pointer = go;
        Host.RunFor(0.4f);
        Assert.False(Played(go, grow));
        // Once active, hovering scales the button to med, 1.2, with the grow clip. Leaving returns
        // it to small, 1.0, with the shrink clip.
        rb.SetActive();
        Host.RunFor(0.4f);
        Assert.Equal(1.2f, go.transform.localScale.x, 2);
        Assert.True(Played(go, grow));
        Host.Pointer = null;
        Host.RunFor(0.4f);
        Assert.Equal(1f, go.transform.localScale.x, 2);
        Assert.True(Played(go, shrink));
        // After a click, the button holds the big scale of 1.5 even once the pointer leaves.
        Host.Click(go);
        Host.Pointer = null;
        Host.RunFor(0.4f);
        Assert.Equal(1.5f, go.transform.localScale.x, 2);
        // Pressing mouse button 1 makes the button non-interactable within two steps.
        Host.SetMouseButton(1, true);
        Host.Step(2);
        Assert.False(go.GetComponent<Button>().interactable);
    }

    [Fact]
    public void Puzzle_Root()
    {
        Level();
        ScaleObject root = Scalable("Root", 1), part = Scalable("StonehengePart", 2, X(6));
        GameObject pillarCol = Trigger("PillarCol", new Vector3(0, 0, 1.2f)), parent = Obj("Stonehenge"), tablet = Hidden("Tablet"), fake = Obj("FakeTablet");
        GameObject pillar = Obj("Pillar", X(-6), typeof(AudioSource), typeof(Rigidbody), typeof(PickUpObject));
        Rigidbody body = pillar.GetComponent<Rigidbody>();
        // The pillar starts hidden and kinematic.
        body.isKinematic = true;
        pillar.SetActive(false);
        ParticleSystem dust = Particles("Dust");
        AudioClip stone = Clip("stone");
        Add<Root>(root.gameObject, "pillar", pillar, "stonehengePart", part, "stonehengeTablet", tablet, "stonehengeFakeTablet", fake,
            "parentObj", parent, "pillarCol", pillarCol, "stoneSound", stone, "breakingParticle", dust);
        Host.Step(2);
        // A Resize with true on the root keeps the pillar hidden. The Resize with false that
        // follows reveals it under the Stonehenge parent, plays the stone clip and dust, and
        // launches it with positive y velocity. It also swaps the fake tablet for the real one and
        // hides the pillar collider.
        Resize(root, true);
        Assert.False(pillar.activeSelf);
        Resize(root, false);
        Assert.True(pillar.activeSelf && Played(pillar, stone) && dust.isPlaying);
        Assert.Equal(parent.transform, pillar.transform.parent);
        Assert.True(!body.isKinematic && body.velocity.y > 0);
        Assert.True(tablet.activeSelf && !fake.activeSelf && !pillarCol.activeSelf);
        Assert.Equal(parent.transform, tablet.transform.parent);
    }

    [Fact]
    public void Puzzle_Sandstorm()
    {
        Level();
        ScaleObject clouds = Scalable("Clouds", 0, X(5));
        GameObject dust = Obj("Dust"), little = Obj("LittleDust"), storm = Obj("Sandstorm");
        Add<Sandstorm>(storm, "clouds", clouds, "dust", dust, "littleDust", little);
        Host.Step(2);
        Assert.False(dust.activeSelf || little.activeSelf);
        // The clouds start at size 0. The first Resize with true shows only the little dust, and
        // the second shows the full dust in its place and begins shrinking the storm.
        Resize(clouds, true);
        Assert.True(little.activeSelf && !dust.activeSelf);
        Resize(clouds, true);
        Assert.True(dust.activeSelf && !little.activeSelf);
        Assert.True(storm.transform.localScale.x < 1f);
        // The storm destroys itself within 19.5 s.
        Host.RunFor(19.5f);
        Assert.True(storm == null);
    }

    [Fact]
    public void Puzzle_ScarabCones()
    {
        Level();
        GameObject point = Trigger("ConePoint", Vector3.zero, typeof(AudioSource)), lid = Obj("Lid", new Vector3(0, 3, 0));
        AudioClip correct = Clip("correct");
        Add<ScarabCones>(point, "lid", lid, "correctSound", correct);
        ScaleObject cone = Scalable("ScarabCone", 1, X(4));
        // The Tip collider is a child of the cone, placed without keeping world position.
        Obj("Tip", typeof(BoxCollider)).transform.SetParent(cone.transform, false);
        Stray(new Vector3(0, 0.9f, 0));
        Host.Step(2);
        // Placing the cone 0.8 from the cone point snaps it onto the point at the origin within
        // three steps.
        cone.transform.position = new Vector3(0.8f, 0, 0);
        Host.Step(3);
        Assert.Equal(Vector3.zero, cone.transform.position);
        // A Resize with true lifts the lid to local z 3 within 1 s and plays the correct clip.
        // Moving the cone away to x 6 lowers the lid back to 0 within 1.1 s.
        Resize(cone, true);
        Host.RunFor(1);
        Assert.Equal(3f, lid.transform.localPosition.z, 2);
        Assert.True(Played(point, correct));
        cone.transform.position = X(6);
        Host.RunFor(1.1f);
        Assert.Equal(0f, lid.transform.localPosition.z, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_ScreenShake()
    {
        Level();
        ScaleObject horn = Scalable("Horn", 1, X(5));
        GameObject rig = Obj("CameraRig");
        Add<ScreenShake>(rig, "horn", horn);
        Host.Step(2);
        // A Resize with true on the horn offsets the rig right away, and within 2 s the rig is
        // back at zero.
        Resize(horn, true);
        Assert.NotEqual(Vector3.zero, rig.transform.localPosition);
        Host.RunFor(2);
        Assert.Equal(Vector3.zero, rig.transform.localPosition);
    }

    [Fact]
    public void Puzzle_SetObjectActiveOnPickUp()
    {
        Level();
        // A Camera tagged MainCamera is placed at height 10 before the key is held.
        Obj("Main Camera", new Vector3(0, 10, 0), typeof(Camera)).tag = "MainCamera";
        ScaleObject key = Scalable("Key", 1);
        GameObject door = Hidden("Door");
        Add<SetObjectActiveOnPickUp>(key.gameObject, "activateObject", door);
        Host.Step(2);
        Hold(key, true, 3);
        // Picking up the key shows the door.
        Assert.True(key.isPickedUp() && door.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_ShakeGlobe()
    {
        Level();
        ScaleObject globe = Scalable("Globe", 1), hammer = Scalable("Hammer", 1, X(5)), loose = Scalable("Loose", 1, X(-5));
        // The loose object is marked as unable to be picked up, and the pick object's private
        // activated flag is set to true.
        loose.CanNotPickUpSet();
        PickUpObject pick = Obj("Pick", typeof(PickUpObject)).GetComponent<PickUpObject>();
        Host.Set(pick, "activated", true);
        ParticleSystem snow = Particles("Snow"), burst = Particles("Burst");
        GameObject oldHeap = Obj("OldHeap"), newHeap = Hidden("NewHeap"), glass = Obj("Glass"), broken = Hidden("Broken");
        Add<ShakeGlobe>(Obj("SnowGlobe"), "snow", snow, "snowExplosion", burst, "shakeObj", globe, "snowHeaps", new[] { oldHeap },
            "newHeaps", new[] { newHeap }, "objects", new[] { loose.gameObject }, "pickupObjects", new[] { pick.gameObject }, "hammer", hammer,
            "brokenGlass", broken, "normalGlass", glass);
        Host.Step(2);
        // A Resize with true on the globe plays snow and burst within 0.4 s. The old heap flattens
        // to z 0.01 and the new heap grows to between 1.8 and 2.4, while the glass stays whole.
        Resize(globe, true);
        Host.RunFor(0.4f);
        Assert.True(snow.isPlaying && burst.isPlaying && newHeap.activeSelf);
        Assert.Equal(0.01f, oldHeap.transform.localScale.z, 3);
        Assert.InRange(newHeap.transform.localScale.z, 1.8f, 2.4f);
        Assert.False(broken.activeSelf);
        // A Resize with true on the hammer breaks the glass. It frees the loose object from being
        // static and deactivates the pick object.
        Resize(hammer, true);
        Assert.True(broken.activeSelf && !glass.activeSelf);
        Assert.False(loose.IsObjectStatic() || pick.GetActivated());
    }

    [Fact]
    public void Puzzle_ShintoShrine()
    {
        Level();
        // The gongs start at sizes 0, 1 and 2, matching gong1Size to gong3Size below.
        ScaleObject gong = Scalable("Gong", 1), g1 = Scalable("Gong1", 0, X(3)), g2 = Scalable("Gong2", 1, X(6)), g3 = Scalable("Gong3", 2, X(9)), pillar = Scalable("Pillar", 1, X(-4));
        pillar.gameObject.SetActive(false);
        GameObject door = Obj("Door", X(-8));
        AudioClip creak = Clip("door");
        Add<ShintoShrine>(gong.gameObject, "gong1", g1, "gong2", g2, "gong3", g3, "pillar", pillar, "door", door,
            "gong1Size", 0, "gong2Size", 1, "gong3Size", 2, "doorSound", creak);
        Host.Step(2);
        // With all sizes matching, a Resize with true on the main gong opens the door to 115
        // degrees on z, plays the creak and shows the pillar. A Resize with false closes the door
        // to within 1 degree and hides the pillar again.
        Resize(gong, true);
        Assert.True(Played(gong.gameObject, creak) && pillar.gameObject.activeSelf);
        Assert.Equal(115f, door.transform.localEulerAngles.z, 1);
        Resize(gong, false);
        Assert.False(pillar.gameObject.activeSelf);
        Assert.True(Quaternion.Angle(Quaternion.identity, door.transform.localRotation) < 1f);
    }

    [Fact]
    public void Puzzle_ShipLeave()
    {
        AudioSource music = Level().GetComponent<AudioSource>();
        GameObject ship = Obj("Ship", typeof(Animator), typeof(AudioSource)), tree1 = Obj("Tree1"), tree2 = Hidden("Tree2"), other = Hidden("OtherShip");
        ScaleObject st1 = Scalable("ShipTree1", 1, X(3)), st2 = Scalable("ShipTree2", 1, X(6));
        ParticleSystem oldP = Particles("OldP"), newP = Particles("NewP");
        oldP.Play();
        AudioClip sea = Clip("sea");
        ShipLeave leave = Add<ShipLeave>(ship, "shipTree1", st1, "shipTree2", st2, "tree1", tree1, "tree2", tree2,
            "newAmbience", sea, "oldP", oldP, "newP", newP, "otherShip", other);
        Host.Step(2);
        Assert.False(ship.GetComponent<Animator>().GetBool("leave"));
        // Showing tree2 triggers the departure within 1 s.
        tree2.SetActive(true);
        Host.RunFor(1);
        // The departure swaps the ambience and the particle systems, sets the leave bool, drops
        // both ship trees to size 0 at scale 0.5 and lowers the ship's volume.
        Assert.True(music.clip == sea && music.isPlaying && !oldP.isPlaying && newP.isPlaying);
        Assert.True(ship.GetComponent<Animator>().GetBool("leave"));
        Assert.True(st1.GetSize() == 0 && st2.GetSize() == 0);
        Assert.Equal(0.5f, st1.transform.localScale.x, 2);
        Assert.True(ship.GetComponent<AudioSource>().volume < 1f);
        // Both calls happen here without time passing, and together they show the other ship and
        // hide this one.
        leave.SetActiveOtherShip();
        leave.DisableShip();
        Assert.True(other.activeSelf && !ship.activeSelf);
    }

    [Fact]
    public void Puzzle_ShoeChest()
    {
        Level();
        ScaleObject fire = Scalable("Campfire", 2, X(8)), shoe1 = Scalable("Shoe1", 0, X(4)), shoe2 = Scalable("Shoe2", 1, X(-4));
        // A Sole collider is put on shoe1, which is at size 0.
        Obj("Sole", typeof(BoxCollider)).transform.SetParent(shoe1.transform, false);
        GameObject chest = Trigger("Chest", Vector3.zero, typeof(AudioSource)), open = Obj("OpenChest"), closed = Obj("ClosedChest");
        GameObject point = Obj("ShoePoint", new Vector3(0, 0, 0.2f)), pillar = Obj("Pillar", typeof(PickUpObject));
        pillar.SetActive(false);
        ParticleSystem magic = Particles("Magic");
        AudioClip correct = Clip("correct"), close = Clip("close"), spell = Clip("magic");
        Stray(new Vector3(0, 0.9f, 0));
        Add<ShoeChest>(chest, "shoe1", shoe1, "shoe2", shoe2, "pillar", pillar, "campfire", fire, "openChest", open, "closedChest", closed,
            "shoePoint", point, "correctSound", correct, "closeChestSound", close, "magicSound", spell, "magicParticle", magic);
        Host.Step(2);
        // The chest starts open, with shoe1 active.
        Assert.True(open.activeSelf && !closed.activeSelf && shoe1.gameObject.activeSelf);
        // Placing shoe1 0.5 from the chest closes it within three steps. Both clips play, both
        // shoes are hidden, and shoe1 is moved to the shoe point.
        shoe1.transform.position = new Vector3(0.5f, 0, 0);
        Host.Step(3);
        Assert.True(Played(chest, correct) && Played(chest, close) && closed.activeSelf && !open.activeSelf);
        Assert.False(shoe1.gameObject.activeSelf || shoe2.gameObject.activeSelf);
        Assert.Equal(point.transform.position, shoe1.transform.position);
        // At 0.6 s the magic clip and particles have started but the pillar is still hidden. A
        // further 1 s reopens the chest and shows the pillar.
        Host.RunFor(0.6f);
        Assert.True(Played(chest, spell) && magic.isPlaying && !pillar.activeSelf);
        Host.RunFor(1);
        Assert.True(open.activeSelf && !closed.activeSelf && pillar.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
