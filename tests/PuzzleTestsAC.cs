/*
 * Each test gives one puzzle component its fields through Add, which returns the component, and
 * then sets it off the way play would. That means moving an object from Away into a trigger at the
 * origin, growing or shrinking a ScaleObject with Resize, holding with Hold, clicking, waiting, or
 * calling the component's public methods. Asserts then check which objects are active, where
 * objects ended up, materials, animator flags, rigidbody settings and whether a given clip was
 * played. The setup steps come before the move, so each entry happens on a later step than the
 * component's setup.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level puzzles ActivateBirdnest .. Crocodile, each from its own start to its result.</summary>
public class PuzzleTestsAC : GameTest
{
    /// <summary>
    /// Shared start point clear of the origin, where most of the trigger puzzles sit; moving an
    /// object from here to Vector3.zero is how it enters.
    /// </summary>
    static readonly Vector3 Away = new Vector3(5, 0, 0);

    [Fact]
    public void Puzzle_ActivateBirdnest()
    {
        GameObject nest = Obj("Birdnest");
        Add<ActivateBirdnest>(Obj("Tree"), "birdnest", nest);
        Host.Step();
        // Disabling the nest after the first step is undone on the next step.
        nest.SetActive(false);
        Host.Step();
        Assert.True(nest.activeSelf);
    }

    [Fact]
    public void Puzzle_ActivateCampfire()
    {
        Level();
        ScaleObject tent = Scalable("Tent");
        GameObject fire = Hidden("Fire");
        AudioClip spawn = Clip("spawn");
        Add<ActivateCampfire>(tent.gameObject, "fire", fire, "spawnSound", spawn);
        // Before any resize the fire stays hidden.
        Host.Step();
        Assert.False(fire.activeSelf);
        // Growing the tent shows the fire at scale 1.5 and plays the spawn clip on the tent.
        Resize(tent, true);
        Assert.True(fire.activeSelf && Played(tent.gameObject, spawn));
        Assert.Equal(1.5f, fire.transform.localScale.x, 2);
    }

    [Fact]
    public void Puzzle_ActivateOnPickup()
    {
        Level();
        ScaleObject box = Scalable("Box");
        GameObject key = Hidden("Key");
        Add<ActivateOnPickup>(box.gameObject, "activateObject", key, "size", 0.5f);
        MainCamera(false);
        // Holding the box for 0.4 s shows the key at the configured size 0.5.
        Hold(box);
        Host.RunFor(0.4f);
        Assert.True(box.isPickedUp() && key.activeSelf);
        Assert.Equal(0.5f, key.transform.localScale.x, 2);
    }

    [Fact]
    public void Puzzle_ActivateOtherObjectOnCollision()
    {
        Level();
        GameObject door = Hidden("Door"), lockObj = Trigger("Lock", Vector3.zero, typeof(AudioSource));
        AudioClip open = Clip("open");
        Add<ActivateOtherObjectOnCollision>(lockObj, "objectName", "Key", "requiredSize", 2, "activateObject", door, "triggerClip", open);
        ScaleObject key = Scalable("Key", 1, Away);
        // At size 1 the key is below the required size 2, so entering does nothing. It has to
        // leave, grow to 2 and enter again to open the door.
        Host.Step(2);
        key.transform.position = Vector3.zero;
        Host.Step();
        Assert.False(door.activeSelf);
        key.transform.position = Away;
        Resize(key, true);
        key.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(door.activeSelf && Played(lockObj, open));
    }

    [Fact]
    public void Puzzle_Ambience()
    {
        Level();
        AudioClip wind = Clip("wind");
        GameObject amb = Obj("Ambience");
        Add<Ambience>(amb, "clip", wind, "changeOnEnable", true);
        Host.Step();
        AudioSource music = GameObject.Find("GameManager").GetComponent<AudioSource>();
        Assert.True(music.clip == wind && music.isPlaying);
        // The clip is cleared and the music stopped, then the ambience object is disabled and
        // enabled again; with changeOnEnable set, that sets and plays the clip once more.
        music.clip = null;
        music.Stop();
        amb.SetActive(false);
        Host.Step();
        amb.SetActive(true);
        Host.Step();
        Assert.True(music.clip == wind && music.isPlaying);
    }

    [Fact]
    public void Puzzle_Avalanche()
    {
        Level();
        ScaleObject fire = Scalable("Campfire", 1, Away);
        GameObject snow = Trigger("Snow", Vector3.zero);
        ParticleSystem melt = Particles("Melt");
        Add<Avalanche>(snow, "campfire", fire.gameObject, "otherObj", fire.gameObject, "meltingSnow", melt);
        Host.Step(2);
        // While the campfire sits in the snow, the melt particles play and the snow shrinks below
        // 0.9 within 2 s. Once it leaves, melting stops and the scale holds.
        fire.transform.position = Vector3.zero;
        Host.RunFor(2);
        float x = snow.transform.localScale.x;
        Assert.True(melt.isPlaying && x < 0.9f);
        fire.transform.position = Away;
        Host.RunFor(1);
        Assert.False(melt.isPlaying);
        Assert.Equal(x, snow.transform.localScale.x);
        // With meltWithSize set and the object from Stray entering and then leaving, the snow
        // keeps shrinking to about 0.01 over the next 10.5 s.
        Host.Set(snow.GetComponent<Avalanche>(), "meltWithSize", true);
        GameObject player = Stray(Vector3.zero);
        Host.Step(2);
        player.transform.position = Away;
        Host.RunFor(10.5f);
        Near(0.01f, snow.transform.localScale.x);
    }

    [Fact]
    public void Puzzle_BatRotation()
    {
        GameObject bat = Obj("Bat");
        BatRotation rot = Add<BatRotation>(bat, "rotAmount", 90f);
        // Here rotAmount works as degrees per second: 90 for 0.5 s gives 45. After SetCantRotate,
        // another 0.5 s leaves the angle at 45.
        Host.RunFor(0.5f);
        Assert.Equal(45f, bat.transform.eulerAngles.y, 1);
        rot.SetCantRotate();
        Host.RunFor(0.5f);
        Assert.Equal(45f, bat.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void Puzzle_Batcatcher()
    {
        GameObject bat = Hidden("CaughtBat"), pillar = Host.Prefab(Obj("Pillar")), spawn = Obj("Spawn", new Vector3(0, 3, 0));
        GameObject catcher = Trigger("Catcher", Vector3.zero);
        Add<Batcatcher>(catcher, "bat", bat, "pillar", pillar, "pillarSpawnLocation", spawn, "thorns", Obj("Thorns"));
        GameObject flying = Obj("Bat", Away, typeof(Rigidbody), typeof(BoxCollider));
        Host.Step();
        // The catcher is on layer 14 after its first step.
        Assert.Equal(14, catcher.layer);
        // A rigidbody named Bat that enters is destroyed, the caught bat shows, and a pillar clone
        // appears at the spawn point (0, 3, 0).
        flying.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(flying == null && bat.activeSelf);
        Assert.Equal(spawn.transform.position, GameObject.Find("Pillar(Clone)").transform.position);
    }

    [Fact]
    public void Puzzle_BirdAnimation()
    {
        GameObject start = Trigger("StartPoint", Vector3.zero);
        GameObject bird = Obj("Bird", new Vector3(3, 0, 0), typeof(Animator), typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
        AudioClip crow = Clip("crow");
        BirdAnimation ba = Add<BirdAnimation>(bird, "startPoint", start, "crow", crow);
        Animator anim = bird.GetComponent<Animator>();
        Host.Step();
        // Given a tree at x 10, within 1 s the bird crows, sets Fly and moves past x 4 from its
        // start at 3. With no tree, it is back at the start point with Fly cleared within 4 s.
        ba.SetCurrentTree(Obj("Tree", new Vector3(10, 0, 0)));
        Host.RunFor(1);
        Assert.True(anim.GetBool("Fly") && Played(bird, crow) && bird.transform.position.x > 4);
        ba.NoCurrentTree();
        Host.RunFor(4);
        Assert.False(anim.GetBool("Fly"));
        Assert.Equal(start.transform.position, bird.transform.position);
    }

    [Fact]
    public void Puzzle_BlackHole()
    {
        Level();
        ScaleObject hole = Scalable("BlackHole", 0);
        GameObject particles = Obj("Particles"), planet = Obj("Planet"), moon = Hidden("Moon"), star = Hidden("Star");
        AudioClip expand = Clip("expand");
        BlackHole bh = Add<BlackHole>(hole.gameObject, "list0", new[] { planet }, "list1", new[] { moon }, "list2", new[] { star },
            "particles", particles, "expandSound", expand);
        Host.Step();
        // Counts add up. Three calls take the hole from size 0 to 1, hide the planet, show the
        // moon and scale the particles to 1.5. Five more, 8 in all, reach size 2, show the star
        // and bring hole and particles to scale 2.
        for (int i = 0; i < 3; i++) { bh.PlusCounter(); }
        Host.RunFor(0.5f);
        Assert.True(hole.GetSize() == 1 && !planet.activeSelf && moon.activeSelf && Played(hole.gameObject, expand));
        Assert.Equal(1.5f, particles.transform.localScale.x, 2);
        for (int i = 0; i < 5; i++) { bh.PlusCounter(); }
        Host.RunFor(0.5f);
        Assert.True(hole.GetSize() == 2 && !moon.activeSelf && star.activeSelf);
        Assert.Equal(2f, hole.transform.localScale.x, 2);
        Assert.Equal(2f, particles.transform.localScale.x, 2);
    }

    [Fact]
    public void Puzzle_BlockDoor()
    {
        Level();
        ScaleObject battery = Scalable("Battery", 1, Away);
        GameObject door = Obj("Door"), room = Hidden("Room"), other = Obj("OtherRoom"), lift = Hidden("LiftSound");
        Renderer lamp = Obj("Light").AddComponent<Renderer>();
        Material lit = new Material(), unlit = new Material();
        Add<BlockDoor>(Trigger("Slot", Vector3.zero), "door", door, "battery", battery.gameObject, "room", room, "otherRooms", new[] { other },
            "light", lamp.gameObject, "unlit", unlit, "lit", lit, "liftSoundObj", lift, "neededSize", 1);
        Host.Step(2);
        // A size 1 battery at x 0.3 inside the slot is pulled to the centre within 3.1 s and turns
        // kinematic. It also shows the room and the lift sound, hides the other room, lights the
        // lamp and lowers the door to y -2.2.
        battery.transform.position = new Vector3(0.3f, 0, 0);
        Host.RunFor(3.1f);
        Assert.Equal(Vector3.zero, battery.transform.position);
        Assert.True(battery.GetComponent<Rigidbody>().isKinematic && room.activeSelf && lift.activeSelf && !other.activeSelf);
        Assert.Same(lit, lamp.material);
        Assert.Equal(-2.2f, door.transform.localPosition.y, 2);
        // Shrinking the battery below neededSize undoes this: not kinematic, lift sound off, unlit
        // lamp and the door back at y 0.
        Resize(battery, false);
        Assert.True(!battery.GetComponent<Rigidbody>().isKinematic && !lift.activeSelf);
        Assert.Same(unlit, lamp.material);
        Assert.Equal(0f, door.transform.localPosition.y, 2);
    }

    [Fact]
    public void Puzzle_BreakCup()
    {
        GameObject cup = Obj("Cup", typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
        GameObject whole = Obj("Whole"), broken = Hidden("Broken"), coin = Hidden("Coin");
        AudioClip crack = Clip("break");
        Add<BreakCup>(cup, "wholeCup", whole, "brokenCup", broken, "insideObject", coin, "breakSound", crack, "hasObject", true);
        GameObject rock = Obj("Rock", Away, typeof(BoxCollider));
        rock.layer = 12;
        Host.Step();
        // A collider on layer 12 reaching the cup swaps the whole cup for the broken one, shows
        // the coin (hasObject is set) and plays the break clip.
        rock.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(!whole.activeSelf && broken.activeSelf && coin.activeSelf && Played(cup, crack));
    }

    [Fact]
    public void Puzzle_BreakDoor()
    {
        Level();
        ScaleObject axe = Scalable("Axe");
        GameObject normal = Obj("Door"), broken = Hidden("BrokenDoor"), padlock = Obj("Padlock", typeof(Rigidbody));
        padlock.GetComponent<Rigidbody>().isKinematic = true;
        Add<BreakDoor>(Obj("BreakDoor"), "brokenDoor", broken, "normalDoor", normal, "padlock", padlock, "axe", axe.gameObject);
        // Growing the axe swaps the door for its broken version and turns off the padlock's
        // kinematic flag.
        Resize(axe, true);
        Assert.True(!normal.activeSelf && broken.activeSelf && !padlock.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Puzzle_Bridges()
    {
        Level();
        ScaleObject bridge = Scalable("Bridge", 1, Away);
        GameObject plank = Obj("Plank", typeof(BoxCollider)), icon = Obj("Icon");
        plank.transform.SetParent(bridge.transform, false);
        GameObject point = Trigger("BridgePoint", Vector3.zero, typeof(AudioSource));
        AudioClip ok = Clip("correct");
        Bridges b = Add<Bridges>(point, "bridge", bridge.gameObject, "neededSize", 1, "icon", icon, "correctSound", ok);
        Host.Step(2);
        // The bridge at x 0.4 counts as placed. It snaps to the point and is locked in every way:
        // no scaling, no selection, static and FreezeAll. Its plank child moves to layer 21, the
        // icon hides and the correct clip plays.
        bridge.transform.position = new Vector3(0.4f, 0, 0);
        Host.Step(2);
        Assert.True(b.GetActivated() && bridge.GetCantScale() && bridge.GetCantSelect() && bridge.IsObjectStatic());
        Assert.Equal(Vector3.zero, bridge.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, bridge.GetComponent<Rigidbody>().constraints);
        Assert.True(plank.layer == 21 && !icon.activeSelf && Played(point, ok));
    }

    [Fact]
    public void Puzzle_Building()
    {
        Level();
        ScaleObject house = Scalable("Building", 1, Away);
        GameObject rover = Obj("Rover"), point = Obj("RoverPoint", new Vector3(0, 0, 10)), particles = Hidden("Particles");
        AudioClip ok = Clip("correct");
        Add<Building>(house.gameObject, "rover", rover, "roverPoint", point, "particles", particles, "correctSound", ok, "sender", true);
        GameObject target = Trigger("BuildingTarget", Vector3.zero);
        Host.Step(2);
        // Placing the building snaps it to the target, makes it static and kinematic, plays its
        // clip and disables the target's collider.
        house.transform.position = new Vector3(0.4f, 0, 0);
        Host.Step();
        Assert.Equal(Vector3.zero, house.transform.position);
        Assert.True(house.IsObjectStatic() && house.GetComponent<Rigidbody>().isKinematic && Played(house.gameObject, ok));
        Assert.False(target.GetComponent<BoxCollider>().enabled);
        // At size 2 the particles show and the rover moves toward its point at z 10, past z 1
        // after 1 s. Shrinking hides the particles, and the rover stays where it stopped.
        Resize(house, true);
        Host.RunFor(1);
        Assert.True(particles.activeSelf && rover.transform.position.z > 1);
        Resize(house, false);
        float z = rover.transform.position.z;
        Host.RunFor(1);
        Assert.True(!particles.activeSelf && rover.transform.position.z == z);
    }

    [Fact]
    public void Puzzle_CRTTV()
    {
        Level();
        ScaleObject tv = Scalable("TV"), couch = Scalable("Couch", 1, Away);
        GameObject pillar = Hidden("Pillar"), noise = Hidden("Static");
        pillar.AddComponent<PickUpObject>();
        Renderer screen = Obj("Screen").AddComponent<Renderer>();
        Material on = new Material(), off = new Material();
        AudioClip ok = Clip("correct");
        Add<CRTTV>(tv.gameObject, "pillar", pillar, "on", on, "off", off, "TvScreen", screen.gameObject, "staticSound", noise,
            "couch", couch.gameObject, "correctSound", ok);
        // Growing the TV turns the screen material on, shows the static object and shows the
        // pillar at scale 0.2.
        Resize(tv, true);
        Assert.True(noise.activeSelf && pillar.activeSelf && Played(tv.gameObject, ok));
        Assert.Same(on, screen.material);
        Assert.Equal(0.2f, pillar.transform.localScale.x, 2);
        // Growing the couch forces the TV back to size 0 and turns the screen, static and pillar
        // off again.
        Resize(couch, true);
        Assert.True(tv.GetSize() == 0 && !noise.activeSelf && !pillar.activeSelf);
        Assert.Same(off, screen.material);
    }

    [Fact]
    public void Puzzle_Campfire()
    {
        Level();
        ScaleObject fire = Scalable("Campfire");
        AudioClip day = Clip("day"), night = Clip("night");
        Add<Campfire>(fire.gameObject, "dayClip", day, "nightClip", night);
        Host.Step();
        AudioSource music = GameObject.Find("GameManager").GetComponent<AudioSource>();
        // At start the campfire sets the day clip on the GameManager object's AudioSource; after
        // it grows, the night clip is set and playing.
        Assert.Same(day, music.clip);
        Resize(fire, true);
        Assert.Same(night, music.clip);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void Puzzle_CampfireCinderella()
    {
        Level();
        ScaleObject fire = Scalable("Campfire");
        GameObject day = Obj("Day"), dusk = Hidden("Dusk"), night = Hidden("Night"), pumpkin = Obj("Pumpkin"), cart = Hidden("Cart");
        Add<CampfireCinderella>(fire.gameObject, "lightDay", day, "lightDusk", dusk, "lightNight", night, "pumpkin", pumpkin, "cart", cart);
        // At the start size only dusk is lit.
        Host.Step();
        Assert.True(dusk.activeSelf && !day.activeSelf);
        // Growing to night shows the cart instead of the pumpkin and sets a fixed ambient light
        // colour.
        Resize(fire, true);
        Assert.True(night.activeSelf && !dusk.activeSelf && cart.activeSelf && !pumpkin.activeSelf);
        Assert.Equal((Color)new Color32(114, 143, 255, 255), RenderSettings.ambientLight);
    }

    [Fact]
    public void Puzzle_Canoe()
    {
        GameObject canoe = Obj("Canoe", typeof(AudioSource));
        AudioClip flip = Clip("flip");
        Canoe c = Add<Canoe>(canoe, "canoeFlipSound", flip);
        Host.Step();
        // CanoeSound plays the flip clip on the canoe's own AudioSource.
        c.CanoeSound();
        Assert.True(Played(canoe, flip));
    }

    [Fact]
    public void Puzzle_Castle()
    {
        GameObject rot = Obj("CatapultRot", typeof(Animator), typeof(AudioSource));
        // The rotation object carries a Catapult whose catapult field refers to itself, and Castle
        // is given that object as catapultRot.
        Add<Catapult>(rot, "catapult", rot);
        GameObject castle = Obj("Castle", typeof(BoxCollider)), fractured = Hidden("Fractured");
        Add<Castle>(castle, "fracturedObject", fractured, "catapultRot", rot);
        GameObject ammo = Obj("CatapultAmmo", Away, typeof(Rigidbody), typeof(BoxCollider));
        Host.Step();
        // Ammo that reaches the castle is destroyed, and the castle is replaced by its fractured
        // version.
        ammo.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(ammo == null && !castle.activeSelf && fractured.activeSelf);
    }

    [Fact]
    public void Puzzle_Cat()
    {
        Level();
        GameObject cat = Obj("Cat", typeof(AudioSource), typeof(BoxCollider));
        ParticleSystem smoke = Particles("Smoke");
        AudioClip laugh = Clip("laugh"), poof = Clip("smoke");
        Add<Cat>(cat, "laughSound", laugh, "smokeSound", poof, "smoke", smoke);
        // A click plays the laugh and smoke clips and the smoke particles, shrinks the cat to
        // almost nothing within 0.3 s, and stores the ACH_CAT achievement.
        Host.Click(cat);
        Host.RunFor(0.3f);
        Assert.True(Played(cat, laugh) && Played(cat, poof) && smoke.isPlaying && cat.transform.localScale.x < 0.001f);
        Assert.True(Steamworks.SteamUserStats.IsStored("ACH_CAT"));
    }

    [Fact]
    public void Puzzle_Catapult()
    {
        GameObject rot = Obj("CatapultRot", typeof(Animator)), body = Obj("Catapult", typeof(AudioSource));
        GameObject spawn = Obj("SpawnPoint", new Vector3(0, 2, 0)), ammo = Obj("Ammo");
        ammo.tag = "CatapultAmmo";
        AudioClip whoosh = Clip("spawn");
        Catapult cat = Add<Catapult>(rot, "launchRock", Host.Prefab(Obj("LaunchRock")), "catapult", body, "spawnSound", whoosh, "spawnPoint", spawn);
        Animator anim = rot.GetComponent<Animator>();
        // The firing flag turns on between 1.9 and 2.1 s, so the launch timer is about 2 s; it
        // turns on again within 2.1 s after SetFiringFalse.
        Host.RunFor(1.9f);
        Assert.False(anim.GetBool("firing"));
        Host.RunFor(0.2f);
        Assert.True(anim.GetBool("firing"));
        // FakeRockSpawn and LaunchRock together remove the object tagged CatapultAmmo, play the
        // spawn clip on the catapult body and place a LaunchRock clone at the spawn point (0, 2,
        // 0).
        cat.FakeRockSpawn();
        cat.LaunchRock();
        Host.Step(5);
        Assert.True(ammo == null && Played(body, whoosh));
        Assert.Equal(spawn.transform.position, GameObject.Find("LaunchRock(Clone)").transform.position);
        cat.SetFiringFalse();
        Host.Step();
        Assert.False(anim.GetBool("firing"));
        Host.RunFor(2.1f);
        Assert.True(anim.GetBool("firing"));
    }

    [Fact]
    public void Puzzle_ChangeSecretButton()
    {
        GameObject go = Obj("SecretButton", typeof(Image), typeof(Button));
        go.GetComponent<Button>().interactable = false;
        Sprite play = new Sprite();
        Add<ChangeSecretButton>(go, "playSprite", play);
        // The play sprite is set only once the button becomes interactable, not while it stays
        // locked.
        Host.Step();
        Assert.Null(go.GetComponent<Image>().sprite);
        go.GetComponent<Button>().interactable = true;
        Host.Step();
        Assert.Same(play, go.GetComponent<Image>().sprite);
    }

    [Fact]
    public void Puzzle_Chimney()
    {
        Level();
        ScaleObject cork = Scalable("Cork", 2, Away);
        Obj("Plug", typeof(BoxCollider)).transform.SetParent(cork.transform, false);
        GameObject point = Obj("CorkPoint", new Vector3(0, 1, 0)), door = Obj("Door"), smoke1 = Obj("Smoke"), pillar = Hidden("Pillar");
        ParticleSystem smoke2 = Particles("Smoke2");
        AudioClip creak = Clip("creak"), pop = Clip("cork");
        Add<Chimney>(Trigger("Chimney", Vector3.zero), "cork", cork.gameObject, "corkPoint", point, "door", door, "smoke1", smoke1,
            "smoke2", smoke2, "pillar", pillar, "doorCreak", creak, "corkSound", pop);
        // The object from Stray is placed inside the chimney trigger before the cork arrives.
        Stray(new Vector3(0, 0.5f, 0));
        Host.Step(2);
        // The size 2 cork entering snaps to corkPoint, stops scaling and turns kinematic. It hides
        // smoke1, starts the smoke2 particles and plays the cork clip, while the pillar stays
        // hidden.
        cork.transform.position = Vector3.zero;
        Host.Step(2);
        Assert.Equal(point.transform.position, cork.transform.position);
        Assert.True(cork.GetCantScale() && cork.GetComponent<Rigidbody>().isKinematic && !smoke1.activeSelf && smoke2.isPlaying);
        Assert.True(Played(cork.gameObject, pop) && !pillar.activeSelf);
        // After 1.5 s the door has opened to 60 degrees with a creak and the pillar shows at 0.2.
        // The whole sequence leaves Host.Errors empty.
        Host.RunFor(1.5f);
        Assert.True(pillar.activeSelf && Played(cork.gameObject, creak));
        Assert.Equal(60f, door.transform.localEulerAngles.y, 1);
        Assert.Equal(0.2f, pillar.transform.localScale.x, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Puzzle_CityClouds()
    {
        Level();
        ScaleObject wind = Scalable("Wind");
        GameObject cloud = Obj("Cloud", typeof(AudioSource)), low = Obj("Low"), med = Hidden("Medium"), strong = Obj("Strong");
        Add<CityClouds>(wind.gameObject, "lowWind", low, "mediumWind", med, "strongWind", strong, "cloud", cloud);
        Host.Step();
        // At the start size the cloud volume is 0.5 with medium wind; growing gives volume 1 and
        // strong wind.
        Assert.True(cloud.GetComponent<AudioSource>().volume == 0.5f && med.activeSelf && !low.activeSelf && !strong.activeSelf);
        Resize(wind, true);
        Assert.True(cloud.GetComponent<AudioSource>().volume == 1f && strong.activeSelf && !med.activeSelf);
    }

    [Fact]
    public void Puzzle_Clouds()
    {
        Level();
        ScaleObject wind = Scalable("Wind");
        GameObject clouds = Obj("Clouds", typeof(AudioSource)), low = Hidden("Low"), med = Obj("Medium"), strong = Obj("Strong");
        Add<Clouds>(wind.gameObject, "lowWind", low, "mediumWind", med, "strongWind", strong, "clouds", clouds);
        // Size 0 gives volume 0.2 and leaves only low wind on.
        Resize(wind, false);
        Assert.True(clouds.GetComponent<AudioSource>().volume == 0.2f && low.activeSelf && !med.activeSelf && !strong.activeSelf);
    }

    [Fact]
    public void Puzzle_CookingPot()
    {
        Level();
        ScaleObject fire = Scalable("Fire", 1, new Vector3(0, 0, 10)), pot = Scalable("Pot", 2, Away);
        GameObject point = Trigger("FirePoint", Vector3.zero), water = Obj("Water"), pillar = Obj("Pillar"), open = Obj("OpenPot", typeof(AudioSource));
        ParticleSystem steam = Particles("Steam");
        AudioClip ok = Clip("correct"), boil = Clip("boil");
        Add<CookingPot>(pot.gameObject, "water", water, "openPot", open, "pillar", pillar, "firePoint", point, "fire", fire.gameObject,
            "correctSound", ok, "waterBoiling", boil, "boilingSmoke", steam);
        Host.Step(2);
        // The size 2 pot at x 0.5 settles onto the fire point within 4.1 s. It turns kinematic,
        // starts the steam, plays the correct clip and the boil clip on the open pot, scales the
        // pillar to 0.2 and the water to z 0.3.
        pot.transform.position = new Vector3(0.5f, 0, 0);
        Host.RunFor(4.1f);
        Assert.Equal(Vector3.zero, pot.transform.position);
        Assert.True(pot.GetComponent<Rigidbody>().isKinematic && steam.isPlaying && Played(pot.gameObject, ok) && Played(open, boil));
        Assert.Equal(0.2f, pillar.transform.localScale.x, 2);
        Assert.Equal(0.3f, water.transform.localScale.z, 2);
        // Leaving and entering again plays the boil clip a second time.
        pot.transform.position = Away;
        Host.Step(2);
        pot.transform.position = new Vector3(0.5f, 0, 0);
        Host.Step(2);
        Assert.Equal(2, open.GetComponent<AudioSource>().played.FindAll(c => c == boil).Count);
    }

    [Fact]
    public void Puzzle_Cow()
    {
        Level();
        ScaleObject ufo = Scalable("UFO", 2, new Vector3(10, 0, 0));
        GameObject beam = Trigger("Beam", new Vector3(0, 3, 0)), top = Obj("TransformPoint", new Vector3(0, 5, 0));
        beam.transform.localScale = new Vector3(1, 10, 1);
        Trigger("CowPoint", new Vector3(0, 5, 0));
        GameObject cow = Obj("Cow", typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
        AudioClip moo = Clip("moo");
        Add<Cow>(cow, "beam", beam, "ufo", ufo.gameObject, "transformPoint", top, "pillar", Host.Prefab(Obj("Pillar")),
            "groundPoint", Obj("GroundPoint"), "cowSound", moo);
        // Holding the size 2 UFO makes the cow moo, rise above y 1 and shrink within 1 s. Within 3
        // s more the cow is gone and a pillar clone stands at the UFO's position.
        MainCamera(false);
        Hold(ufo);
        Host.RunFor(1);
        Assert.True(Played(cow, moo) && cow.transform.position.y > 1 && cow.transform.localScale.x < 1);
        Host.RunFor(3);
        Assert.True(cow == null);
        Assert.Equal(ufo.transform.position, GameObject.Find("Pillar(Clone)").transform.position);
    }

    [Fact]
    public void Puzzle_Crocodile()
    {
        Level();
        ScaleObject line = Scalable("FishingLine", 1, new Vector3(0, 0, 10)), pillar = Scalable("Pillar", 1, new Vector3(0, 0, -10));
        GameObject croc = Obj("Crocodile", typeof(Animator)), boat = Obj("Boat", Away, typeof(Rigidbody), typeof(BoxCollider));
        GameObject water = Trigger("CrocWater", Vector3.zero, typeof(AudioSource));
        AudioClip snap = Clip("croc");
        Add<Crocodile>(water, "crocodile", croc, "boat", boat, "fishingLine", line.gameObject, "pillar", pillar.gameObject, "crocodileSound", snap);
        Host.Step(2);
        // Once the boat is in the water the pillar is hidden. Growing the fishing line then opens
        // the crocodile, plays its clip and shows the pillar, whose scale is checked to two
        // decimals.
        boat.transform.position = Vector3.zero;
        Host.Step();
        Assert.False(pillar.gameObject.activeSelf);
        Resize(line, true);
        Host.RunFor(0.3f);
        Assert.True(croc.GetComponent<Animator>().GetBool("Open") && pillar.gameObject.activeSelf && Played(water, snap));
        Assert.Equal(0.2856118f, pillar.transform.localScale.x, 2);
    }
}
