/*
 * Runs larger gameplay flows from start to finish. These cover placing and deleting items on a
 * diorama through its menus, plus the golf, windmill power, secret counter, note-block temple and
 * teleport cube puzzles. Tests wire components with Set and Host.Set, move objects into triggers
 * or call public methods, and check parenting, activation, positions and recorded clips. The two
 * power tests share the Windmill setup, and the city and the lamp each show the blades' charge
 * level through which of their objects are active.
 */
using UnityEngine;
using Xunit;

public class ProjectClassTests : GameTest
{
    [Fact]
    public void J25_Diorama()
    {
        Manager();
        MainCamera();
        GameObject diorama = Obj("Diorama", typeof(ItemPlacer), typeof(BoxCollider));
        // The collider spans 10 by 10 with its top face at y 0 (centre -0.5, height 1), which is
        // why the preview and the placed item sit at a y of about 0.
        diorama.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        diorama.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
        diorama.layer = 8;
        FakeObject holder = Obj("FakeObjectHolder", typeof(FakeObject)).GetComponent<FakeObject>();
        // The preview holder's ray sees only layer 8, the diorama's layer.
        Host.Set(holder, "hitLayers", (LayerMask)(1 << 8));
        // Item and preview are registered as prefabs, so showing and placing make clones, which
        // are found below by their (Clone) names.
        GameObject item = Host.Prefab(Obj("Tree", typeof(BoxCollider))), preview = Host.Prefab(Obj("TreePreview", typeof(BoxCollider)));
        item.layer = 8;
        GameObject panel = Hidden("TreePanel"), otherPanel = Obj("RockPanel");
        MenuSelection category = Menu("TreeButton", diorama), delete = Menu("DeleteButton", diorama), cameraTool = Menu("CameraTool", diorama);
        // Selecting the tree category shows its panel, hides the other panel and has the delete
        // button among the buttons it manages.
        Set(category, "selection", panel, "otherSelections", new[] { otherPanel }, "otherButtons", new[] { delete.gameObject });
        Host.Set(delete, "deleteTool", true);
        Set(diorama.GetComponent<ItemPlacer>(), "deleteTool", delete.gameObject, "hitLayers", (LayerMask)(1 << 8));
        ItemSelector selector = Obj("TreeSelector", typeof(ItemSelector), typeof(BoxCollider)).GetComponent<ItemSelector>();
        Set(selector, "categoryButton", category.gameObject, "itemPlaceObject", diorama, "item", item, "fakeItem", preview);
        Host.Step();
        category.Select();
        Assert.True(panel.activeSelf && !otherPanel.activeSelf);
        Host.MousePosition = Vector3.zero;
        // Clicking the selector and picking its item shows no preview while the pointer is off the
        // diorama.
        Host.Click(selector.gameObject);
        selector.NewCurrentItem();
        Host.Step(3);
        Assert.True(holder.GetCurrentFakeObject() == null);
        // With the pointer on the diorama, the preview clone appears at the hit point with its
        // collider disabled; the hit lies on the top face beyond x 0.5.
        Host.Pointer = diorama;
        Host.MousePosition = new Vector3(1100, 540, 0);
        Host.Step();
        Transform shown = holder.GetCurrentFakeObject().transform;
        Assert.Equal("TreePreview(Clone)", shown.name);
        Assert.False(shown.GetComponent<BoxCollider>().enabled);
        Vector3 hit = shown.position;
        Assert.True(hit.x > 0.5f && Mathf.Abs(hit.y) < 0.01f);
        // Clicking places a Tree clone under the diorama at the preview's point. The diorama then
        // has two transforms, itself and the tree, so the preview is not its child.
        Host.Click(diorama);
        GameObject placed = GameObject.Find("Tree(Clone)");
        Assert.Same(diorama.transform, placed.transform.parent);
        Near(hit, placed.transform.position);
        Assert.Equal(2, diorama.GetComponentsInChildren<Transform>().Length);
        // Moving the pointer onto the selector removes the preview. A new pick with no pointer
        // brings one back, and clicking the camera tool clears it again.
        Host.Pointer = selector.gameObject;
        Host.Step();
        Assert.True(holder.GetCurrentFakeObject() == null);
        Host.Pointer = null;
        selector.NewCurrentItem();
        Host.Step();
        Assert.True(holder.GetCurrentFakeObject() != null);
        Host.Click(cameraTool.gameObject);
        Assert.True(holder.GetCurrentFakeObject() == null);
        // With the delete tool active, clicking the diorama destroys the placed tree.
        delete.DeleteTool();
        Assert.True(delete.GetDeleting());
        Host.Click(diorama);
        Assert.True(placed == null);
        Assert.Null(GameObject.Find("Tree(Clone)"));
    }

    [Fact]
    public void Puzzle_Golf()
    {
        Level();
        // The scene ball and the prefab the spawner clones are built the same way; Ball gives each
        // the objectName GolfBall, and after three steps Find by that name returns the scene ball.
        GameObject sceneBall = Ball(), prefab = Host.Prefab(Ball()), island = Obj("Island");
        GameObject spawner = Obj("SpawnLocation", typeof(BallSpawner));
        Host.Set(spawner.GetComponent<BallSpawner>(), "golfBall", prefab);
        GameObject layer = Trigger("Layer1", Vector3.zero, typeof(StayOnLayer));
        Set(layer.GetComponent<StayOnLayer>(), "golfball", sceneBall, "parentObj", island);
        Obj("BottomLayer", new Vector3(0, -10, 0), typeof(BoxCollider));
        Host.Set(Trigger("Edge", new Vector3(10, 0, 0), typeof(LockBall)).GetComponent<LockBall>(), "respawn", true);
        GameObject pillar = Obj("Pillar", typeof(Rigidbody)), hole = Trigger("Hole", new Vector3(0, 0, 20), typeof(GolfHole), typeof(AudioSource));
        pillar.SetActive(false);
        GolfHole golfHole = hole.GetComponent<GolfHole>();
        Set(golfHole, "pillar", pillar, "flag", Obj("Flag"), "flagPole", Obj("Pole"), "spawner", spawner);
        ParticleSystem confetti = Particles("Confetti");
        AudioClip complete = Clip("complete");
        Set(golfHole, "confetti", confetti, "completeSound", complete);
        Host.Step(3);
        Assert.Same(sceneBall, GameObject.Find("GolfBall"));
        // Inside the layer trigger the ball is parented to parentObj, and to the trigger itself
        // once parentObj is null.
        Assert.Same(island.transform, sceneBall.transform.parent);
        Host.Set(layer.GetComponent<StayOnLayer>(), "parentObj", null);
        Host.Step();
        Assert.Same(layer.transform, sceneBall.transform.parent);
        // Dropping to the bottom layer moves the ball under the object named Objects. Within 0.6 s
        // that ball is destroyed and a new GolfBall appears at the normal size 0.5.
        sceneBall.transform.position = new Vector3(0, -10, 0);
        Host.Step();
        Assert.Same(GameObject.Find("Objects").transform, sceneBall.transform.parent);
        Host.RunFor(0.6f);
        Assert.True(sceneBall == null);
        GameObject ball = GameObject.Find("GolfBall");
        Assert.Equal(Vector3.one * 0.5f, ball.transform.localScale);
        // The edge trigger with respawn set does the same: it destroys the ball, and a new one
        // appears within 0.6 s.
        ball.transform.position = new Vector3(10, 0, 0);
        Host.RunFor(0.6f);
        Assert.True(ball == null);
        ball = GameObject.Find("GolfBall");
        // A ball in the hole shows the pillar and plays the complete clip and the confetti, and
        // five steps later no GolfBall is left.
        ball.transform.position = new Vector3(0, 0, 20);
        Host.Step(3);
        Assert.True(pillar.activeSelf);
        Assert.True(Played(hole, complete) && confetti.isPlaying);
        Host.Step(5);
        Assert.Null(GameObject.Find("GolfBall"));
    }

    [Fact]
    public void Puzzle_CityPower()
    {
        ScaleObject clouds;
        WindmillBlades blades = Windmill(out clouds);
        CityPower city = Obj("City", typeof(CityPower)).GetComponent<CityPower>();
        GameObject a = Obj("Charge1"), b = Obj("Charge2"), c = Obj("Charge3");
        Set(city, "windMill", blades.gameObject, "charge1", a, "charge2", b, "charge3", c);
        // Before the clouds grow, the blades give no charge, so all three charges stay off after 2
        // s.
        Host.RunFor(2f);
        Assert.Equal("000", On(a, b, c));
        // Growing the clouds to size 2 charges one level per second: 0.6 s gives level 1, and each
        // further second adds one, up to 3.
        Resize(clouds, true);
        Host.RunFor(0.6f);
        Assert.Equal("100", On(a, b, c));
        Host.RunFor(1f);
        Assert.Equal("110", On(a, b, c));
        Host.RunFor(1f);
        Assert.Equal("111", On(a, b, c));
        // Shrinking the clouds again does not drain the charge; level 3 and all three charges stay
        // on.
        Resize(clouds, false);
        Host.RunFor(2f);
        Assert.Equal(3, blades.GetPowerLvl());
        Assert.Equal("111", On(a, b, c));
    }

    [Fact]
    public void Puzzle_LightPower()
    {
        ScaleObject clouds;
        WindmillBlades blades = Windmill(out clouds);
        LightPower light = Obj("Lamp", typeof(LightPower)).GetComponent<LightPower>();
        GameObject a = Obj("Off"), b = Obj("Flickering"), c = Obj("On");
        Set(light, "windmill", blades.gameObject, "off", a, "flickering", b, "on", c);
        // The lamp maps the blades' level to one object: level 1 shows off, 2 shows flickering and
        // 3 shows on.
        Resize(clouds, true);
        Host.RunFor(0.6f);
        Assert.Equal(1, blades.GetPowerLvl());
        Assert.Equal("100", On(a, b, c));
        Host.RunFor(1f);
        Assert.Equal("010", On(a, b, c));
        Host.RunFor(1f);
        Assert.Equal("001", On(a, b, c));
    }

    [Fact]
    public void Puzzle_ActivateOtherObject()
    {
        Level();
        GameObject secret = Obj("Secret", typeof(SecretActivate)), block = Obj("Block", typeof(SecretActivate));
        // The scale of 2 is the one the secret must return to when it is revealed.
        secret.transform.localScale = Vector3.one * 2;
        Host.Set(block.GetComponent<SecretActivate>(), "startRevealed", true);
        ActivateOtherObject counter = Obj("Counter", typeof(ActivateOtherObject), typeof(AudioSource)).GetComponent<ActivateOtherObject>();
        Set(counter, "neededToActivate", 2, "gObject", secret, "unblockObject", block, "plusClip", Clip("plus"), "completeClip", Clip("complete"));
        // One step shrinks the unrevealed secret to zero scale; the block, set to start revealed,
        // is not checked until the end.
        Host.Step();
        Assert.Equal(Vector3.zero, secret.transform.localScale);
        // One increment is below the needed two, so nothing changes.
        counter.CounterPlus();
        Host.Step(5);
        Assert.Equal(Vector3.zero, secret.transform.localScale);
        // The second increment reaches the count. The secret grows back over time, part way after
        // five steps and at its full scale 2 after 0.5 s more, while the block shrinks to zero.
        counter.CounterPlus();
        Host.Step(5);
        Assert.InRange(secret.transform.localScale.x, 0.1f, 1.9f);
        Host.RunFor(0.5f);
        Assert.Equal(Vector3.one * 2, secret.transform.localScale);
        Assert.Equal(Vector3.zero, block.transform.localScale);
        Assert.True(secret.GetComponent<SecretActivate>().isRevealed() && !block.GetComponent<SecretActivate>().isRevealed());
        // Three clips are recorded in all for the two increments and the completion.
        Assert.Equal(3, counter.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void Puzzle_NotBlockPoint()
    {
        Level();
        GameObject temple = Obj("Temple", typeof(SmallMusicTemple), typeof(AudioSource)), pillar = Hidden("Pillar");
        Set(temple.GetComponent<SmallMusicTemple>(), "pillar", pillar, "neededCounter", 2, "templeTune", Clip("tune"));
        // Two note blocks sit at x 0 and 5, each with its point 2 units further along x; the
        // temple needs both points filled.
        for (int i = 0; i < 2; i++)
        {
            ScaleObject block = Scalable("Note" + i, 1, new Vector3(i * 5, 0, 0));
            Host.Set(block.gameObject.AddComponent<Noteblock>(), "note", Clip("note" + i));
            NotBlockPoint point = Trigger("Point" + i, new Vector3(i * 5 + 2, 0, 0), typeof(NotBlockPoint), typeof(AudioSource)).GetComponent<NotBlockPoint>();
            Set(point, "noteblock", block.gameObject, "noteBlockScript", block.gameObject, "temple", temple);
        }
        Host.Step();
        GameObject note0 = GameObject.Find("Note0");
        // Note0 dropped slightly above its point snaps down onto it, turns kinematic, stops
        // scaling and plays its note. One filled point is not enough for the pillar.
        note0.transform.position = new Vector3(2, 0.2f, 0);
        Host.Step(3);
        Assert.Equal(new Vector3(2, 0, 0), note0.transform.position);
        Assert.True(note0.GetComponent<Rigidbody>().isKinematic && note0.GetComponent<ScaleObject>().GetCantScale());
        Assert.Equal("note0", note0.GetComponent<AudioSource>().played[0].name);
        Assert.False(pillar.activeSelf);
        // The second block completes the count: the pillar appears and the tune plays exactly
        // once.
        GameObject.Find("Note1").transform.position = new Vector3(7, 0, 0);
        Host.Step(3);
        Assert.True(pillar.activeSelf);
        Assert.Equal("tune", temple.GetComponent<AudioSource>().played[0].name);
        Assert.Single(temple.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Puzzle_TransformOtherCube()
    {
        GameObject player = Obj("Hero", typeof(Player), typeof(Rigidbody), typeof(BoxCollider)), on = Hidden("CaveCam"), off = Obj("WorldCam");
        player.tag = "Player";
        TransformOtherCube cube = Trigger("Cube", new Vector3(5, 0, 0), typeof(TransformOtherCube)).GetComponent<TransformOtherCube>();
        Set(cube, "destination", Obj("Exit", new Vector3(0, 0, 50)), "activateCamera", on, "disableCamera", off);
        Host.Step();
        // An object tagged Player that touches the cube is moved to the exit, and the two cameras
        // swap.
        player.transform.position = new Vector3(5, 0, 0);
        Host.Step();
        Assert.Equal(new Vector3(0, 0, 50), player.transform.position);
        Assert.True(on.activeSelf && !off.activeSelf);
    }

    /// <summary>
    /// Each menu button gets MenuSelection, an AudioSource, a BoxCollider and a link to the diorama
    /// it works on.
    /// </summary>
    private static MenuSelection Menu(string name, GameObject diorama)
    {
        MenuSelection menu = Obj(name, typeof(MenuSelection), typeof(AudioSource), typeof(BoxCollider)).GetComponent<MenuSelection>();
        Host.Set(menu, "itemPlaceObject", diorama);
        return menu;
    }

    /// <summary>A golf ball as the scene or its prefab holds it.</summary>
    private static GameObject Ball()
    {
        GameObject ball = Obj("Ball", typeof(GolfBall), typeof(AudioSource), typeof(Rigidbody), typeof(SphereCollider));
        ball.layer = 20;
        Set(ball.GetComponent<GolfBall>(), "objectName", "GolfBall", "normalSize", 0.5f);
        return ball;
    }

    /// <summary>The level, the clouds (size 1) and the windmill blades charging one level a second in size 2 wind.</summary>
    private static WindmillBlades Windmill(out ScaleObject clouds)
    {
        Level();
        clouds = Scalable("Clouds", 1);
        WindmillBlades blades = Obj("Blades", new Vector3(5, 0, 0), typeof(WindmillBlades)).GetComponent<WindmillBlades>();
        Set(blades, "clouds", clouds.gameObject, "chargeTime", 1f);
        return blades;
    }
}
