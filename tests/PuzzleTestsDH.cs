/*
 * Scene-level tests for individual puzzle behaviours, one fact per puzzle component. Each test
 * builds a small scene from the GameTest helpers, attaches the component under test with Add<T>,
 * passing field names paired with values, and then drives it. It drives it either by resizing a
 * ScaleObject with Resize or by moving objects, and it advances time with Host.Step and
 * Host.RunFor. Assertions then check activation, audio played, physics flags, transforms and
 * ScaleObject lock states. Most facts start with Level(). The DrumStick and GrowPillar facts do
 * not, and only step their single component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact builds its own objects, so the facts share no scene data with one another.
/// </summary>
public class PuzzleTestsDH : GameTest
{
    [Fact]
    public void Puzzle_Dominoes()
    {
        Level();
        ScaleObject wood = Scalable("Wood");
        GameObject go = Obj("Dominoes", typeof(Animator), typeof(AudioSource));
        AudioClip error = Clip("error");
        Dominoes dominoes = Add<Dominoes>(go, "wood", wood.gameObject, "errorSound", error);
        // The first enlargement comes before any CounterPlus, so the size still reads 1 and the
        // error clip must play on the wood.
        Resize(wood, true);
        Assert.Equal(1, wood.GetSize());
        Assert.True(Played(wood.gameObject, error));
        // Two CounterPlus calls come before the second resize. The asserts show that the wood then
        // grows to 2 and the Animator's Fall bool is set.
        dominoes.CounterPlus();
        dominoes.CounterPlus();
        Resize(wood, true);
        Assert.Equal(2, wood.GetSize());
        Assert.True(go.GetComponent<Animator>().GetBool("Fall"));
    }

    [Fact]
    public void Puzzle_DragonGong()
    {
        Level();
        ScaleObject gong = Scalable("Gong");
        // The stick starts at x = 5, away from the gong. It is moved to the origin only after the
        // gong has been enlarged, so the hit happens at the larger size.
        GameObject stick = Trigger("DrumStick", new Vector3(5, 0, 0));
        GameObject awake = Hidden("DragonAwake"), asleep = Obj("DragonAsleep");
        AudioClip loud = Clip("loud");
        Add<DragonGong>(gong.gameObject, "loudGong", loud, "gong", Obj("GongModel"), "dragonAwake", awake,
            "dragonAsleep", asleep, "cam", Obj("Camera"), "drumStick", stick);
        Resize(gong, true);
        stick.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(Played(gong.gameObject, loud));
        // One step after the hit the loud clip has played but the sleeping dragon is still shown.
        // The swap to the awake dragon is checked only after 0.7 s more.
        Assert.True(asleep.activeSelf);
        Host.RunFor(0.7f);
        Assert.False(asleep.activeSelf);
        Assert.True(awake.activeSelf);
    }

    [Fact]
    public void Puzzle_DragonMountain()
    {
        Level();
        GameObject mountain = Obj("Mountain");
        GameObject target = Trigger("Target", new Vector3(3, 0, 0));
        Add<Dragontarget>(target, "mountain", Add<DragonMountain>(mountain));
        ScaleObject statue = Scalable("Dragonstatue");
        // The statue gets a child BoxCollider so it can register with the trigger at x = 3.
        Obj("Base", typeof(BoxCollider)).transform.SetParent(statue.transform);
        Host.Step();
        // The statue is placed 0.3 away from the target rather than on it. The asserts then
        // require it to end up exactly at the target's position after 2.1 s.
        statue.transform.position = new Vector3(3.3f, 0, 0);
        Host.RunFor(2.1f);
        Near(-1.171f, mountain.transform.localPosition.z);
        Assert.Equal(target.transform.position, statue.transform.position);
        // Once placed, the statue must be unscalable and static, and the target's collider must be
        // switched off.
        Assert.True(statue.GetCantScale());
        Assert.True(statue.IsObjectStatic());
        Assert.False(target.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Puzzle_DropSeed()
    {
        Level();
        ScaleObject tree = Scalable("Tree");
        GameObject seed = Obj("Seed", typeof(AudioSource), typeof(BoxCollider), typeof(ParticleSystem));
        // The seed is kinematic and parented to the tree at local height 1 until the tree is
        // enlarged.
        seed.AddComponent<Rigidbody>().isKinematic = true;
        seed.transform.SetParent(tree.transform);
        seed.transform.localPosition = new Vector3(0, 1, 0);
        GameObject point = Trigger("Point", new Vector3(0, -8, 0)), real = Hidden("RealSeed");
        AudioClip leaves = Clip("leaves");
        Add<DropSeed>(seed, "tree", tree.gameObject, "point", point, "realSeed", real, "leaves", leaves,
            "leavesFalling", seed.GetComponent<ParticleSystem>());
        Resize(tree, true);
        Host.RunFor(0.5f);
        // Half a second after the enlargement the seed has been unparented, has played the leaves
        // clip and has started its particles, while still being active.
        Assert.Null(seed.transform.parent);
        Assert.True(Played(seed, leaves));
        Assert.True(seed.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(seed.activeSelf);
        // After 2 s more, the falling seed is hidden and the separate RealSeed object is shown in
        // its place.
        Host.RunFor(2);
        Assert.False(seed.activeSelf);
        Assert.True(real.activeSelf);
    }

    [Fact]
    public void Puzzle_DrumStick()
    {
        GameObject stick = Obj("DrumStick", typeof(DrumStick));
        // 400 steps are sampled. At the 50 steps per second implied by the timing comment below,
        // that covers 8 s.
        float[] angles = new float[400];
        for (int i = 0; i < angles.Length; i++)
        {
            Host.Step();
            angles[i] = Quaternion.Angle(Quaternion.identity, stick.transform.rotation);
        }
        // A swing in the first second, rest until 5 s, the next swing in the sixth second.
        Assert.True(angles.Take(50).Max() > 10);
        // Steps 55 to 244 span about 1.1 s to 4.9 s. The gaps of 5 steps on each side leave room
        // for the end of the first swing and the start of the second.
        Assert.True(angles.Skip(55).Take(190).Max() < 0.01f);
        Assert.True(angles.Skip(250).Take(50).Max() > 10);
    }

    [Fact]
    public void Puzzle_EasterHead()
    {
        Level();
        ScaleObject head = Scalable("EasterHead");
        GameObject wind = Obj("Wind", typeof(ParticleSystem));
        AudioClip high = Clip("high"), mid = Clip("mid"), low = Clip("low");
        EasterHead easter = Add<EasterHead>(head.gameObject, "highNote", high, "midNote", mid, "lowNote", low,
            "wind", wind.GetComponent<ParticleSystem>());
        // Ten idle steps before the shrink check that nothing plays on its own first.
        Host.Step(10);
        Resize(head, false);
        var played = head.GetComponent<AudioSource>().played;
        // Shrinking must play the mid note and the high note once each, and start the wind
        // particles twice.
        Assert.Equal(1, played.Count(c => c == mid));
        Assert.Equal(1, played.Count(c => c == high));
        Assert.Equal(2, wind.GetComponent<ParticleSystem>().playCount);
        easter.SetCanBlow();
        Resize(head, true);
        // After SetCanBlow, enlarging must not play the mid note again. Only clips after the first
        // high note are searched, so the mid note from the earlier shrink is ignored.
        Assert.DoesNotContain(mid, played.Skip(played.IndexOf(high) + 1));
    }

    [Fact]
    public void Puzzle_ExplodingStar()
    {
        Level();
        ScaleObject star = Scalable("Star");
        GameObject hole = Hidden("BlackHole"), particles = Hidden("Particles"), ambient = Obj("Ambient");
        GameObject holeParticles = Obj("HoleParticles");
        // The hole particles start at zero scale so their growth toward 1 can be measured.
        holeParticles.transform.localScale = Vector3.zero;
        AudioClip boom = Clip("boom");
        Add<ExplodingStar>(star.gameObject, "blackHole", hole, "particles", particles, "cam", Obj("Camera"),
            "ambient", ambient, "explosion", star.gameObject.AddComponent<ParticleSystem>(), "explosionClip", boom,
            "blackHoleParticles", holeParticles, "blackHoleSize", 3f);
        // Shrinking the star triggers the explosion. In the same call the ambient object is
        // hidden, the hole and particles are shown, the boom plays and the star is locked from
        // scaling and selection.
        Resize(star, false);
        Assert.False(ambient.activeSelf);
        Assert.True(hole.activeSelf && particles.activeSelf);
        Assert.True(Played(star.gameObject, boom));
        Assert.True(star.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(star.GetCantScale() && star.GetCantSelect());
        Host.RunFor(8);
        // After 8 s the star has shrunk to about 0.01. The hole has grown to the blackHoleSize of
        // 3, and the hole particles have reached 1.
        Near(0.01f, star.transform.localScale.x);
        Near(3, hole.transform.localScale.x);
        Near(1, holeParticles.transform.localScale.x);
    }

    [Fact]
    public void Puzzle_FallingRocks()
    {
        Level();
        ScaleObject horn = Scalable("Horn");
        Rigidbody rocks = Obj("Rocks").AddComponent<Rigidbody>();
        rocks.isKinematic = true;
        rocks.constraints = RigidbodyConstraints.FreezeAll;
        Add<FallingRocks>(rocks.gameObject, "horn", horn.gameObject);
        // Five steps without a resize must leave the rocks kinematic, so nothing releases them on
        // start.
        Host.Step(5);
        Assert.True(rocks.isKinematic);
        Resize(horn, true);
        Assert.False(rocks.isKinematic);
        // Growing the horn releases the rocks fully: they are non-kinematic and every constraint
        // is cleared.
        Assert.Equal(RigidbodyConstraints.None, rocks.constraints);
    }

    [Fact]
    public void Puzzle_FallingTree()
    {
        Level();
        ScaleObject horn = Scalable("Horn");
        GameObject tree = Obj("Tree", new Vector3(10, 0, 0), typeof(AudioSource), typeof(BoxCollider));
        tree.transform.SetParent(Obj("Forest").transform);
        GameObject axe = Obj("Axe", new Vector3(20, 0, 0)), axeCollider = Obj("AxeBlade", typeof(BoxCollider));
        axeCollider.transform.SetParent(axe.transform);
        // The axe blade collider starts disabled so the test can check that the horn enables it.
        axeCollider.GetComponent<Collider>().enabled = false;
        GameObject stump = Obj("Stump", new Vector3(30, 0, 0), typeof(BoxCollider)), objects = Obj("Things");
        Rigidbody body = tree.AddComponent<Rigidbody>(), axeBody = axe.AddComponent<Rigidbody>();
        body.isKinematic = axeBody.isKinematic = true;
        AudioClip breaking = Clip("breaking"), ground = Clip("ground");
        Add<FallingTree>(tree, "horn", horn.gameObject, "axe", axe, "axeCollider", axeCollider, "stump", stump,
            "objectsParent", objects, "breaking", breaking, "hittingGround", ground);
        // Growing the horn must play the breaking clip and disable the stump collider. It must
        // also unparent the tree from the forest and move the axe under objectsParent.
        Resize(horn, true);
        Assert.True(Played(tree, breaking));
        Assert.False(stump.GetComponent<Collider>().enabled);
        Assert.True(axeCollider.GetComponent<Collider>().enabled);
        Assert.Null(tree.transform.parent);
        Assert.Equal(objects.transform, axe.transform.parent);
        // Both bodies become dynamic, and the tree is pushed toward negative z.
        Assert.False(body.isKinematic || axeBody.isKinematic);
        Assert.True(body.velocity.z < 0);
        // The ground is placed on layer 9 just under the tree, so the fall produces a ground hit.
        Obj("Ground", new Vector3(10, -0.5f, 0), typeof(BoxCollider)).layer = 9;
        Host.Step(5);
        // The ground clip must play exactly once across five steps of contact, not once per step.
        Assert.Equal(1, tree.GetComponent<AudioSource>().played.Count(c => c == ground));
    }

    [Fact]
    public void Puzzle_FarmWindmill()
    {
        Level();
        ScaleObject clouds = Scalable("Clouds");
        GameObject blades = Obj("Blades");
        Add<FarmWindmill>(Obj("Windmill"), "clouds", clouds.gameObject, "blades", blades,
            "bladesRotAmountWind_Mid", 20f, "bladesRotAmountWind_High", 90f);
        Host.Step();
        Quaternion start = blades.transform.rotation;
        Host.RunFor(1);
        Near(20, Quaternion.Angle(start, blades.transform.rotation));
        Resize(clouds, true);
        start = blades.transform.rotation;
        Host.RunFor(1);
        Near(90, Quaternion.Angle(start, blades.transform.rotation));
    }

    [Fact]
    public void Puzzle_Flag()
    {
        Level();
        ScaleObject horn = Scalable("Horn");
        GameObject flag = Obj("Flag");
        flag.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // With tweenValue 2 and tweenSpeed 1, one second after the horn grows the flag has moved
        // to local z = 2. Its scale has gone from 0.1 to 1.
        Add<Flag>(Obj("Pole"), "horn", horn.gameObject, "flag", flag, "tweenValue", 2f, "tweenSpeed", 1f);
        Host.Step(5);
        Near(0, flag.transform.localPosition.z);
        Resize(horn, true);
        Host.RunFor(1);
        Near(2, flag.transform.localPosition.z);
        Near(1, flag.transform.localScale.y);
    }

    [Fact]
    public void Puzzle_FlyingCan()
    {
        Level();
        ScaleObject can = Scalable("Can");
        GameObject label = Obj("Label");
        label.transform.SetParent(can.transform);
        AudioClip fizz = Clip("fizz");
        ParticleSystem spray = can.gameObject.AddComponent<ParticleSystem>();
        Add<FlyingCan>(can.gameObject, "sodaCanSound", fizz, "sodaSpray", spray);
        Resize(can, true);
        Rigidbody body = can.GetComponent<Rigidbody>();
        Assert.True(Played(can.gameObject, fizz));
        Assert.Equal(18, label.layer);
        Assert.True(can.GetCantScale() && can.GetCantSelect() && can.IsObjectStatic());
        // The spray is playing and the can is moving toward positive z while it is locked and
        // static.
        Assert.True(spray.isPlaying && body.velocity.z > 0);
        Host.RunFor(4);
        Assert.False(spray.isPlaying);
        // After 4 s the spray stops and all locks are released, leaving only rotation frozen.
        Assert.False(can.GetCantScale() || can.GetCantSelect() || can.IsObjectStatic());
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        float speed = body.velocity.z;
        Host.Step(5);
        // Exact equality over five steps checks that nothing slows the can's z velocity once it is
        // released.
        Assert.Equal(speed, body.velocity.z);
    }

    [Fact]
    public void Puzzle_GoalCollide()
    {
        Level();
        ScaleObject ball = Scalable("Ball", 1, new Vector3(5, 0, 0));
        ScaleObject shooter = Scalable("Shooter", 1, new Vector3(-5, 0, 0));
        shooter.gameObject.AddComponent<Animator>();
        Add<GoalCollide>(Trigger("Goal", new Vector3(0, 3, 0)), "goalObject", ball.gameObject, "scaleObject", shooter.gameObject);
        Host.Step(3);
        // The ball is moved into the goal trigger at (0, 3, 0) after the scene has settled for
        // three steps.
        ball.transform.position = new Vector3(0, 3, 0);
        Host.Step(2);
        // Entering the goal deactivates the ball, disables the shooter's ScaleObject component and
        // sets the collided bool.
        Assert.False(ball.gameObject.activeSelf);
        Assert.False(shooter.enabled);
        Assert.True(shooter.GetComponent<Animator>().GetBool("collided"));
    }

    [Fact]
    public void Puzzle_Gong()
    {
        Level();
        ScaleObject gong = Scalable("Gong");
        GameObject block = Obj("Block", typeof(AudioSource));
        AudioClip grind = Clip("grind"), noise = Clip("gong");
        Add<Gong>(gong.gameObject, "block", block, "grindingNoise", grind, "gongNoise", noise, "gong", Obj("GongModel"),
            "smallValue", -1f, "mediumValue", 0f, "bigValue", 1.5f, "med", true);
        Host.Step(3);
        // No grinding sound may play before any resize.
        Assert.False(Played(block, grind));
        Resize(gong, true);
        Host.RunFor(2);
        Near(1.5f, block.transform.localPosition.z);
        Assert.True(Played(block, grind) && Played(gong.gameObject, noise));
    }

    [Fact]
    public void Puzzle_GrowPillar()
    {
        GameObject pillar = Obj("Pillar", typeof(GrowPillar));
        float least = 1;
        for (int i = 0; i < 25; i++)
        {
            Host.Step();
            least = Mathf.Min(least, pillar.transform.localScale.x);
        }
        // The pillar's x scale must dip below 0.2 at some step within 25 steps and settle near 0.2
        // by the last step.
        Assert.True(least < 0.2f);
        Near(0.2f, pillar.transform.localScale.x);
    }

    [Fact]
    public void Puzzle_GrowTree()
    {
        Level();
        ScaleObject cloud = Scalable("Cloud");
        GameObject tree = Obj("Tree", typeof(AudioSource));
        tree.SetActive(false);
        ScaleObject root = Scalable("Root", 1, new Vector3(5, 0, 0));
        // The root starts hidden and locked, so the asserts below can check that growth unhides it
        // and later unlocks it.
        Host.Set(root, "cantScale", true);
        Host.Set(root, "cantSelect", true);
        root.gameObject.SetActive(false);
        Add<GrowTree>(Obj("Seed"), "roots", new[] { root.gameObject }, "tree", tree, "cloud", cloud.gameObject,
            "cloudSize", 2, "treeSize", 4f, "timerValue", 1f, "cam", Obj("Camera"));
        Resize(cloud, true);
        // The wait is capped at 100 steps, and the tree and root must both be active once the loop
        // ends.
        for (int i = 0; i < 100 && !tree.activeSelf; i++) { Host.Step(); }
        Assert.True(tree.activeSelf && root.gameObject.activeSelf);
        Host.RunFor(2.8f);
        // The root stays locked at 2.8 s and is unlocked by 3.1 s, when it has reached scale 3 and
        // the tree has reached the treeSize of 4.
        Assert.True(root.GetCantScale() && root.GetCantSelect());
        Host.RunFor(0.3f);
        Assert.False(root.GetCantScale() || root.GetCantSelect());
        Near(3, root.transform.localScale.x);
        Near(4, tree.transform.localScale.x);
    }

    [Fact]
    public void Puzzle_HotAirBalloon()
    {
        Level();
        ScaleObject clouds = Scalable("Clouds");
        GameObject balloon = Obj("Balloon");
        Add<HotAirBalloon>(balloon, "clouds", clouds.gameObject, "balloonPoint", Obj("Point", new Vector3(0, 10, 0)).transform);
        Host.Step(5);
        Assert.Equal(0, balloon.transform.position.y);
        Resize(clouds, true);
        Host.RunFor(2);
        // Shrinking the clouds after 2 s of rising must freeze the balloon. Its height, above 3,
        // must be unchanged one second later.
        Resize(clouds, false);
        float height = balloon.transform.position.y;
        Assert.True(height > 3);
        Host.RunFor(1);
        Assert.Equal(height, balloon.transform.position.y);
        Resize(clouds, true);
        // Growing the clouds again lets the balloon continue until it reaches balloonPoint at (0,
        // 10, 0) within 5.5 s.
        Host.RunFor(5.5f);
        Near(new Vector3(0, 10, 0), balloon.transform.position);
    }
}
