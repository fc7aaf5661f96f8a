/*
 * Exercises the player's handling behaviours: resizing a ScaleObject by hovering and scrolling or
 * by keys, picking up and dropping objects, rotating and zooming the world, the helper components
 * that react to a size, and the screenshot tool. Each test builds its own scene and drives input
 * through Host: pointer, scroll, keys, mouse buttons and named axes. It then advances time with
 * Step or RunFor and checks sizes, transforms, layers and the clips an AudioSource recorded. In
 * these tests sizes 0, 1 and 2 go with local scales 0.5, 1 and 2, so size and scale asserts come
 * in pairs. Sounds turns the recorded clips into one space-separated string, so a whole sequence
 * of sounds is checked at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class HandlingTests : GameTest
{
    [Fact]
    public void J20_HoverAndResize()
    {
        GameManagerWorld manager = Level();
        ScaleObject so = Sized("Box", 0);
        // Pointing at the box takes effect only after a step; the manager then reports the box as
        // its active object.
        Host.Pointer = so.gameObject;
        Host.Step();
        Assert.Same(so.gameObject, manager.GetActiveObject());
        // One scroll up starts a grow from size 0. Nine steps later the scale is still between 0.6
        // and 0.9, so the change is animated, and it reaches exactly one within a further 0.4 s.
        Host.Scroll(0.1f);
        Host.Step(9);
        Assert.InRange(so.transform.localScale.x, 0.6f, 0.9f);
        Host.RunFor(0.4f);
        Assert.Equal(Vector3.one, so.transform.localScale);
        // The first G grows the box to size 2 and gets 0.5 s to finish. The second G at the top
        // size is refused, so the asserts can read size 2 straight away and the sound list records
        // an error.
        Host.Press(KeyCode.G);
        Host.RunFor(0.5f);
        Host.Press(KeyCode.G);
        Assert.Equal(2, so.GetSize());
        Assert.Equal(Vector3.one * 2, so.transform.localScale);
        // S and a scroll down take the box back to size 0, and the second S at the bottom is
        // refused the same way, which mirrors the grow half.
        Host.Press(KeyCode.S);
        Host.RunFor(0.5f);
        Host.Scroll(-0.1f);
        Host.RunFor(0.5f);
        Host.Press(KeyCode.S);
        Assert.Equal(0, so.GetSize());
        Assert.Equal(Vector3.one * 0.5f, so.transform.localScale);
        // Six clips in order: scroll grow, G grow, refused G, S shrink, scroll shrink, refused S.
        Assert.Equal("grow grow error shrink shrink error", Sounds(so));
    }

    [Fact]
    public void J20_ResizeRules()
    {
        GameManagerWorld manager = Level();
        ScaleObject so = Sized("Box", 1);
        GameObject rock = Trigger("Rock", new Vector3(1.3f, 0, 0));
        rock.tag = "Object";
        // While the rock is the manager's active object, hovering the box and scrolling changes
        // neither its size nor its sounds. With nothing played, Sounds returns the empty string.
        manager.SetActiveObject(rock);
        Host.Pointer = so.gameObject;
        Host.Step();
        Host.Scroll(0.1f);
        Assert.Equal(1, so.GetSize());
        Assert.Equal("", Sounds(so));
        // After the reset the box takes input again. With the rock 1.3 units away on x, G is
        // expected to play grow then error and to leave the box at size 0, scale 0.5.
        manager.ResetActiveObject();
        Host.Press(KeyCode.G);
        Host.RunFor(1f);
        Assert.Equal(0, so.GetSize());
        Assert.Equal(Vector3.one * 0.5f, so.transform.localScale);
        Assert.Equal("grow error", Sounds(so));
        // With onlyScaleForward set, two more G presses leave x at 0.5 while y and z reach 1.
        Host.Set(so, "onlyScaleForward", true);
        Host.Press(KeyCode.G);
        Host.RunFor(1f);
        Host.Press(KeyCode.G);
        Host.RunFor(1f);
        Assert.Equal(new Vector3(0.5f, 1, 1), so.transform.localScale);
        // Moving the rock far off clears the space beside the box before the trackpad check.
        rock.transform.position = Vector3.one * 50;
        // In trackpad mode a scroll axis held at 0.1 keeps growing the box: one size within the
        // first 10 steps and another within 15 more, from 0 to 1 to 2.
        manager.SetTrackPadMode(true, 1);
        Host.SetAxis("Mouse ScrollWheel", 0.1f);
        Host.Step(10);
        Assert.Equal(1, so.GetSize());
        Host.Step(15);
        Assert.Equal(2, so.GetSize());
    }

    [Fact]
    public void J21_DragAndDrop()
    {
        Level();
        MainCamera();
        // The ground's top face is at y 0 (centre -0.5, height 1), and it is the only object on
        // layer 8, which is the one layer the box's hitLayers mask lets through.
        GameObject ground = Obj("Ground", new Vector3(0, -0.5f, 0), typeof(BoxCollider));
        ground.transform.localScale = new Vector3(20, 1, 20);
        ground.layer = 8;
        GameObject circle = Circle(new Vector3(5, 0, 5));
        ScaleObject so = Scalable("Box", 1, new Vector3(3, 0.5f, 0)), rock = Scalable("Rock", 1, new Vector3(-3, 0.5f, 0));
        so.hitLayers = 1 << 8;
        // The rock is made static so the last section can show that holding a static object
        // changes nothing.
        rock.SetObjectStatic(true);
        // The pick-up is configured for size 2 with rotation lock and rotation fix on.
        Add<PickUpObject>(so.gameObject, "size", 2f, "checkSize", 2, "needsRotLock", true, "needsRotFix", true);
        so.transform.rotation = Quaternion.Euler(0, 30, 0);
        Rigidbody body = so.GetComponent<Rigidbody>();
        // While held, the box is on layer 11, kinematic, at (0, 2, 0) and at size 2, with rotation
        // frozen. It is turned to within 10 degrees of (-90, 30, 0), which keeps the 30 degree yaw
        // set above, and the circle moves so that its x + z is about 0.
        Hold(so, true, 6);
        Assert.Equal(11, so.gameObject.layer);
        Assert.True(body.isKinematic);
        Assert.Equal(new Vector3(0, 2, 0), so.transform.position);
        Assert.Equal(0f, circle.transform.position.x + circle.transform.position.z, 3);
        Assert.Equal(2, so.GetSize());
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(-90, 30, 0), so.transform.rotation), 0f, 10f);
        // At this point the scale is part way between 1 and 2. Releasing must keep exactly this
        // value, neither finishing nor undoing the grow.
        float mid = so.transform.localScale.x;
        Assert.InRange(mid, 1.05f, 1.95f);
        // On release the box goes to layer 12, is no longer kinematic, and the circle returns to
        // its start.
        Host.SetMouseButton(0, false);
        Host.RunFor(0.5f);
        Assert.Equal(12, so.gameObject.layer);
        Assert.False(body.isKinematic);
        Assert.Equal(mid, so.transform.localScale.x);
        Assert.Equal(new Vector3(5, 0, 5), circle.transform.position);
        // Clearing the constraints and holding again shows that the rotation lock is not put back
        // on a second pick-up, and the scale still stays at mid.
        body.constraints = RigidbodyConstraints.None;
        Hold(so, true, 3);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Equal(mid, so.transform.localScale.x);
        Host.SetMouseButton(0, false);
        Host.Step();
        // The static rock stays on layer 0, not kinematic and where it was.
        Hold(rock, true, 3);
        Assert.Equal(0, rock.gameObject.layer);
        Assert.False(rock.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(-3, 0.5f, 0), rock.transform.position);
    }

    [Fact]
    public void J22_RotateWorld()
    {
        Level();
        Transform world = Obj("World", typeof(rotateWorld)).transform;
        Host.Step();
        // With the right button down and Mouse X at 1, one step turns the world by 200 * Deg2Rad,
        // about 3.491 on the y angle.
        Host.SetMouseButton(1, true);
        Host.SetAxis("Mouse X", 1f);
        Host.Step();
        Assert.Equal(200 * Mathf.Deg2Rad, world.eulerAngles.y, 3);
        Host.SetMouseButton(1, false);
        // Left arrow and nine steps add exactly 4 more to the y angle.
        Host.Press(KeyCode.LeftArrow);
        Host.Step(9);
        Assert.Equal(200 * Mathf.Deg2Rad + 4f, world.eulerAngles.y, 3);
        // After Escape the same held button and the same axis value (Mouse X is still 1) turn the
        // world by only 0.4 in one step.
        Host.Press(KeyCode.Escape);
        float y = world.eulerAngles.y;
        Host.SetMouseButton(1, true);
        Host.Step();
        Assert.Equal(y + 0.4f, world.eulerAngles.y, 3);
    }

    [Fact]
    public void J23_Zoom()
    {
        Level();
        WorldControlls world = Obj("World", typeof(WorldControlls), typeof(AudioSource), typeof(BoxCollider)).GetComponent<WorldControlls>();
        // Start size 1, with scale 0.5 for small and 1 for normal; no clip is given for a refused
        // zoom.
        Set(world, "size", 1, "objectSmallSize", 0.5f, "objectNormalSize", 1f, "growSound", Clip("grow"), "shrinkSound", Clip("shrink"));
        Host.Pointer = world.gameObject;
        Host.Step();
        Host.Scroll(-0.1f);
        Host.RunFor(0.5f);
        Assert.Equal(0, world.GetSize());
        Assert.Equal(Vector3.one * 0.5f, world.transform.localScale);
        // The second scroll down at size 0 is refused and adds nothing to the played list, so only
        // shrink and grow are expected.
        Host.Scroll(-0.1f);
        Host.Scroll(0.1f);
        Host.RunFor(0.5f);
        Assert.Equal(1, world.GetSize());
        Assert.Equal(Vector3.one, world.transform.localScale);
        Assert.Equal("shrink grow", Sounds(world));
    }

    [Fact]
    public void J24_ObjectActiveOnSize()
    {
        Level();
        ScaleObject so = Scalable("Bush", 1);
        ObjectActiveOnSize helper = so.gameObject.AddComponent<ObjectActiveOnSize>();
        GameObject a = Obj("Small"), b = Obj("Medium"), c = Obj("Big");
        helper.smallObjects = new[] { a };
        helper.mediumObjects = new[] { b };
        helper.bigObjects = new[] { c };
        // After two steps only the medium set is active for size 1; each expected string has one
        // digit each for a, b and c, in that order.
        Host.Step(2);
        Assert.Equal("010", On(a, b, c));
        // Size 2 leaves only the big objects on, and two shrinks down to size 0 leave only the
        // small ones on.
        Resize(so, true);
        Assert.Equal("001", On(a, b, c));
        Resize(so, false);
        Resize(so, false);
        Assert.Equal("100", On(a, b, c));
    }

    [Fact]
    public void J24_ObjectChangeWithSize()
    {
        Level();
        ScaleObject so = Scalable("Plant", 1);
        ObjectChangeWithSize helper = so.gameObject.AddComponent<ObjectChangeWithSize>();
        GameObject a = Obj("Seed"), b = Obj("Sprout"), c = Obj("Tree");
        // With lockOnBig set, reaching size 2 is final: the object can no longer scale or be
        // selected and turns static, so the later shrink leaves it at 2.
        Set(helper, "form1", a, "form2", b, "form3", c, "lockOnBig", true);
        Host.Step(2);
        Assert.Equal("010", On(a, b, c));
        Resize(so, false);
        Assert.Equal("100", On(a, b, c));
        Resize(so, true);
        Resize(so, true);
        Assert.Equal("001", On(a, b, c));
        Assert.True(so.GetCantScale() && so.GetCantSelect() && so.IsObjectStatic());
        Resize(so, false);
        Assert.Equal(2, so.GetSize());
    }

    [Fact]
    public void J24_ObjectChangeWithSeason()
    {
        Level();
        // The sun's size selects the season in this test and the next: size 1 is fall, 2 is summer
        // and 0 is winter.
        ScaleObject sun = Scalable("Sun", 1, default(Vector3), "Sun");
        GameObject tree = Obj("Tree", new Vector3(5, 0, 0), typeof(ObjectChangeWithSeason));
        GameObject a = Scenes.Child(tree, "Winter"), b = Scenes.Child(tree, "Fall"), c = Scenes.Child(tree, "Summer");
        ObjectChangeWithSeason helper = tree.GetComponent<ObjectChangeWithSeason>();
        // With needsTag set, the tree also carries the current season's name as its tag, Autumn at
        // the start.
        Set(helper, "winterVariant", a, "fallVariant", b, "summerVariant", c, "needsTag", true,
            "winterName", "Snowy", "fallName", "Autumn", "summerName", "Green");
        Host.Step(2);
        Assert.Equal("010", On(a, b, c));
        Assert.Equal("Autumn", tree.tag);
        Resize(sun, true);
        Assert.Equal("001", On(a, b, c));
        Resize(sun, false);
        Resize(sun, false);
        Assert.Equal("100", On(a, b, c));
        Assert.Equal("Snowy", c.tag);
    }

    [Fact]
    public void J24_ChangeMaterialWithSeason()
    {
        Level();
        ScaleObject sun = Scalable("Sun", 1, default(Vector3), "Sun");
        GameObject tree = Obj("Tree", typeof(MeshRenderer), typeof(ChangeMaterialWithSeason));
        foreach (string season in new[] { "summer", "fall", "winter" })
        {
            // Each material is named after its season, so the renderer's material name shows which
            // one was applied.
            Host.Set(tree.GetComponent<ChangeMaterialWithSeason>(), season + "Mat", new Material { name = season });
        }
        Host.Step(2);
        Assert.Equal("fall", tree.GetComponent<MeshRenderer>().material.name);
        Resize(sun, true);
        Assert.Equal("summer", tree.GetComponent<MeshRenderer>().material.name);
        Resize(sun, false);
        Resize(sun, false);
        Assert.Equal("winter", tree.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void J24_TwoObjectInteraction()
    {
        Level();
        ScaleObject lever = Scalable("Lever", 1), gate = Scalable("Gate", 1, new Vector3(5, 0, 0));
        // Resizing the lever resizes the gate with it, up to size 2 and back down to 0, scales
        // included.
        Host.Set(lever.gameObject.AddComponent<TwoObjectInteraction>(), "otherObject", gate.gameObject);
        Resize(lever, true);
        Assert.Equal(2, gate.GetSize());
        Assert.Equal(Vector3.one * 2, gate.transform.localScale);
        Resize(lever, false);
        Resize(lever, false);
        Assert.Equal(0, gate.GetSize());
        Assert.Equal(Vector3.one * 0.5f, gate.transform.localScale);
    }

    [Fact]
    public void J24_InsideObjectOnSize()
    {
        Level();
        ScaleObject so = Scalable("House", 1);
        so.gameObject.AddComponent<InsideObjectOnSize>();
        Resize(so, false);
        // The flag read is the ScaleObject's private insideObject. It is set at size 0 and cleared
        // again back at size 1.
        Assert.True(Host.Get<bool>(so, "insideObject"));
        Resize(so, true);
        Assert.False(Host.Get<bool>(so, "insideObject"));
    }

    [Fact]
    public void J24_HoldingItem()
    {
        Level();
        MainCamera(false);
        ScaleObject nest = Scalable("Nest", 1), egg = Scalable("Egg", 1, new Vector3(5, 0, 0));
        Add<HoldingItem>(nest.gameObject, "item", egg.gameObject, "size", 1.5f, "spawnSound", Clip("spawn"));
        // At the nest's start size the egg waits at scale 0.1. Growing the nest to 2 brings the
        // egg to the configured 1.5 and plays the spawn clip.
        Host.RunFor(0.5f);
        Assert.Equal(Vector3.one * 0.1f, egg.transform.localScale);
        Resize(nest, true);
        Assert.Equal(Vector3.one * 1.5f, egg.transform.localScale);
        Assert.Equal("spawn", Sounds(nest));
        // Once the egg is held, shrinking the nest no longer changes it.
        Hold(egg);
        nest.DoScaleSmall();
        Host.RunFor(0.5f);
        Assert.Equal(Vector3.one * 1.5f, egg.transform.localScale);
    }

    [Fact]
    public void J26_Screenshot()
    {
        // Each run gets a fresh temporary folder, and GAME_DATA points at its Data subfolder.
        // GetFiles below looks only at the top level of that folder, so exactly one picture is
        // expected there, outside Data.
        string dir = Path.Combine(Path.GetTempPath(), "shots-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(dir, "Data"));
        try
        {
            GameObject handler = Obj("ScreenHandler", typeof(ScreenshotHandler), typeof(AudioSource)), button = Obj("Trees");
            Host.Set(handler.GetComponent<ScreenshotHandler>(), "screenshotSound", Clip("shutter"));
            MenuSelection tool = Obj("CameraTool", typeof(MenuSelection)).GetComponent<MenuSelection>();
            Set(tool, "screenshotTool", true, "screenHandler", handler, "otherButtons", new[] { button });
            Host.Step();
            // The other buttons are hidden as soon as the tool runs and are shown again once the
            // capture has finished within 0.6 s.
            tool.ScreenshotTool();
            Assert.False(button.activeSelf);
            Host.RunFor(0.6f);
            // The file is checked as a PNG: the eight-byte signature, the IHDR chunk type at
            // offset 12, and the width and height at offsets 16 to 23, which follow IHDR as
            // big-endian 32-bit integers.
            byte[] png = File.ReadAllBytes(Assert.Single(Directory.GetFiles(dir, "*.png")));
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
            Assert.Equal("IHDR", Encoding.ASCII.GetString(png, 12, 4));
            Assert.Equal(new byte[] { 0, 0, 7, 128, 0, 0, 4, 56 }, png.Skip(16).Take(8));
            Assert.Equal("shutter", Sounds(handler.transform));
            Assert.True(button.activeSelf);
        }
        finally
        {
            // The variable is cleared and the folder is deleted with its contents even when an
            // assert fails.
            Environment.SetEnvironmentVariable("GAME_DATA", null);
            Directory.Delete(dir, true);
        }
    }

    /// <summary>A resizable object with its grow, shrink and error sounds.</summary>
    private static ScaleObject Sized(string name, int size)
    {
        ScaleObject so = Scalable(name, size);
        foreach (string s in new[] { "grow", "shrink", "errorMax" })
        {
            Host.Set(so, s + "Sound", Clip(s == "errorMax" ? "error" : s));
        }
        return so;
    }

    /// <summary>
    /// Joins the names of the clips recorded by the component's AudioSource and drops null entries;
    /// with nothing played, the result is the empty string.
    /// </summary>
    private static string Sounds(Component c)
    {
        return string.Join(" ", c.GetComponent<AudioSource>().played.Where(p => p != null).Select(p => p.name));
    }
}
