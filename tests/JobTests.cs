/*
 * Checks each app component by building it on an inactive object, waking it, stepping the engine's
 * frames and reading back what it wrote to meshes, materials, transforms, texts or static engine
 * settings. SceneTest gives every fact a reset engine and a 1920 × 1080 landscape screen, so a
 * fact that relies on other static state, such as the build scene list or the platform, sets it
 * itself. Expectations that vary with time are computed from the same Time.time or clock reading
 * the component sees. Clock checks run inside AtSameMinute, so a minute turning mid-check leads to
 * a retry rather than a failure.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, run through the frame loop as a scene runs it.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void AppUtilKeepsOneAppAndCyclesScenes()
    {
        // The build list is shared engine state, so it is set here; index 0 is Clock and index 1
        // is Calendar, which the scene asserts below rely on.
        SceneManager.buildScenes.Clear();
        SceneManager.buildScenes.AddRange(new[] { "Clock", "Calendar" });
        // Both values start away from the asserted 60 and -1, and no frame runs before those
        // asserts, so they pass only if adding AppUtil writes them.
        Application.targetFrameRate = -1;
        Screen.sleepTimeout = 0;
        var app = new GameObject("App").AddComponent<AppUtil>();
        // A second AppUtil on another object named App; the assert below expects it destroyed at
        // once, since a destroyed object converts to false, leaving a single App.
        var copy = new GameObject("App").AddComponent<AppUtil>();
        // Has no AppUtil, so it belongs to the scene being left and must be gone after the change,
        // while app survives it.
        var other = new GameObject("Other");
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.False(copy.gameObject);

        // The first change lands on index 1 and the second on Clock at index 0, so stepping past
        // the last scene in the list wraps to the first.
        app.SceneChange();
        Frames(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(app.gameObject);
        Assert.False(other);
        app.SceneChange();
        Frames(1);
        Assert.Equal("Clock", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DeviceCtrlKeepsTheScreenOn()
    {
        Screen.sleepTimeout = 0;
        // The assert runs before any frame, so DeviceCtrl must set the timeout to -1 as soon as it
        // is added and woken.
        new GameObject("Device").AddComponent<DeviceCtrl>();
        Assert.Equal(-1, Screen.sleepTimeout);
    }

    [Fact]
    public void CanvasGroupGUIFadesInAndOut()
    {
        var gui = Build(go =>
        {
            var g = go.AddComponent<CanvasGroupGUI>();
            // With idleTime -1 the group stays shown through the ten-frame wait after Show; the
            // explicit Hide, Toggle and HideImmediatly calls are what take it down.
            g.idleTime = -1;
            // With a 0.5 s duration and the default 0.1 s frame, one frame leaves a fade partway,
            // which the range check on alpha reads, while ten frames (1 s) let it finish.
            g.duration = 0.5f;
        }).GetComponent<CanvasGroupGUI>();
        var group = gui.GetComponent<CanvasGroup>();

        gui.Hide();
        Frames(1);
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        gui.Show();
        Frames(10);
        Assert.True(gui.gameObject.activeInHierarchy);
        Assert.Equal(1, group.alpha);
        // Toggle on a shown group fades it out and ends with the object inactive at alpha 0; on a
        // hidden group it fades back in to alpha 1.
        gui.Toggle();
        Frames(10);
        Assert.False(gui.gameObject.activeInHierarchy);
        Assert.Equal(0, group.alpha);
        gui.Toggle();
        Frames(10);
        Assert.Equal(1, group.alpha);
        // HideImmediatly deactivates without a frame, and the next Toggle reactivates before any
        // frame runs, so both take effect inside the calls.
        gui.HideImmediatly();
        Assert.False(gui.gameObject.activeInHierarchy);
        gui.Toggle();
        Assert.True(gui.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ColorSpaceConverts()
    {
        // Hue runs 0 to 1 rather than in degrees: 1/3 is green, and with saturation 1 and value
        // 0.5 only green is lit, at 0.5. Pure blue comes back as hue 2/3.
        ColorSpace.HSVtoRGB(1.0 / 3, 1, 0.5, out var r, out var g, out var b);
        Assert.Equal(new[] { 0, 0.5, 0 }, new[] { r, g, b });
        ColorSpace.RGBtoHSV(0, 0, 1, out var h, out var s, out var v);
        Assert.Equal(new[] { 2.0 / 3, 1, 1 }, new[] { h, s, v });
    }

    [Fact]
    public void UpdateVertsColoursEachTriangle()
    {
        // Three triangles and a tenth vertex outside them.
        var mesh = MeshOf(Enumerable.Range(0, 10).Select(i => new Vector3(i, 0, 0)).ToArray());
        // Starting from red, hue 0, with 0.4 s frames the hue moves 0.4 a frame and triangle t
        // sits 0.15 (t + 1) ahead of it; the first frame gives 0.55, 0.7 and 0.85.
        Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            var u = go.AddComponent<updateVerts>();
            u.newColor = new Color(1, 0, 0);
            u.step = 0.15f;
        });
        // The second frame's hues pass 1 and wrap: 0.95, 0.1, 0.25; the fifth frame's pass 2.
        for (int frame = 1; frame <= 5; frame++)
        {
            Frames(1, 0.4f);
            var colors = mesh.colors;
            for (int t = 0; t < 3; t++)
            {
                // All three corners of a triangle share one colour; the tenth vertex, outside
                // every triangle, is not checked.
                Assert.Equal((colors[3 * t], colors[3 * t]), (colors[3 * t + 1], colors[3 * t + 2]));
                // Hue is read back through RGBtoHSV and compared to four places.
                ColorSpace.RGBtoHSV(colors[3 * t].r, colors[3 * t].g, colors[3 * t].b, out var h, out _, out _);
                Assert.Equal((0.4 * frame + 0.15 * (t + 1)) % 1, h, 4);
            }
        }
    }

    [Fact]
    public void EdgeLineFollowsTheMeshThatScriptsMove()
    {
        var start = new[] { new Vector3(1.3f, 0.2f, 0.1f), new Vector3(-0.4f, 1.1f, 0.3f), new Vector3(0.2f, -0.5f, 1.2f) };
        var go = Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = MeshOf(start);
            go.AddComponent<EdgeLine>();
            go.AddComponent<PerlinMove>().speed = 3;
        });
        Frames(2, 0.4f);
        var moved = go.GetComponent<MeshFilter>().mesh.vertices;
        // The line updates before PerlinMove in a frame, so it shows the vertices of the frame before.
        Frames(1, 0.4f);
        var line = go.GetComponent<LineRenderer>();
        // Local-space positions let the line points be compared with the mesh vertices directly,
        // without going through the object's transform.
        Assert.False(line.useWorldSpace);
        // At least one vertex must have left its start, so the match below cannot pass on the
        // unmoved mesh alone.
        Assert.Contains(moved, v => Vector3.Distance(v, start[Array.IndexOf(moved, v)]) > 1e-3f);
        for (int i = 0; i < 3; i++)
        {
            Near(moved[i], line.GetPosition(i));
        }
    }

    [Fact]
    public void FlatShaderMeshSplitsSharedVertices()
    {
        // Two triangles share corners 0 and 2, so four vertices serve six corners.
        var quad = new Mesh
        {
            vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(1, 0, 0) },
            triangles = new[] { 0, 1, 2, 0, 2, 3 },
        };
        var filter = Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = quad;
            go.AddComponent<FlatShaderMesh>();
        }).GetComponent<MeshFilter>();
        var mesh = filter.mesh;
        // Each triangle corner gets its own vertex, numbered in triangle order, so the six
        // positions repeat the shared corners 0 and 2.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, mesh.triangles);
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }.Select(i => quad.vertices[i]), mesh.vertices);
    }

    [Fact]
    public void TriangleMeshGenBuildsTheGridOnEveryEnable()
    {
        var mesh = new Mesh();
        var go = Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            var gen = go.AddComponent<TriangleMeshGen>();
            gen.row = 2;
            gen.col = 3;
            gen.rect = new Rect(0, 0, 2, 3);
        });
        // Row 2 by col 3 gives six cells of two triangles each, and with no vertex shared that is
        // 6 × 6 = 36 vertices, indexed 0 to 35 in order.
        Assert.Equal(36, mesh.vertexCount);
        Assert.Equal(Enumerable.Range(0, 36), mesh.triangles);
        // Setting row to 4 and cycling the object off and on yields 4 × 3 × 6 = 72 vertices, so
        // the grid is built again from the current fields on enable.
        go.GetComponent<TriangleMeshGen>().row = 4;
        go.SetActive(false);
        go.SetActive(true);
        Assert.Equal(72, mesh.vertexCount);
    }

    [Fact]
    public void SetUvMapsTheGridAndScrolls()
    {
        var mesh = new Mesh();
        var go = Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<Renderer>().material.mainTextureOffset = new Vector2(0.15f, 0);
            var gen = go.AddComponent<TriangleMeshGen>();
            gen.row = 2;
            gen.col = 2;
            gen.rect = new Rect(1, 2, 4, 6);
            go.AddComponent<SetUv>().speed = 0.3f;
        });
        Frames(5, 1);
        var vertices = mesh.vertices;
        var uv = mesh.uv;
        var uv2 = mesh.uv2;
        for (int i = 0; i < vertices.Length; i++)
        {
            // uv2 maps the rect onto 0 to 1: the grid runs toward negative x from rect.x 1, so a
            // vertex at x = -3 gets u 1, and v runs from y = 2 over a height of 6.
            Assert.Equal((1 - vertices[i].x) / 4, uv2[i].x, 4);
            Assert.Equal((vertices[i].y - 2) / 6, uv2[i].y, 4);
            // t is the first vertex of i's triangle; every vertex's u is the mean of its
            // triangle's three uv2 u values, so a whole triangle samples one column of the
            // texture.
            int t = i - i % 3;
            Assert.Equal((uv2[t].x + uv2[t + 1].x + uv2[t + 2].x) / 3, uv[i].x, 4);
        }
        // The offset shown is the one before the frame's step: from 0.15 to 0.45, 0.75, then 1.05
        // wraps to 0.05, then 0.35.
        Assert.Equal(0.35f, go.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void UvAnimatorScrollsAlongX()
    {
        var material = Build(go =>
        {
            go.AddComponent<Renderer>();
            var animator = go.AddComponent<UvAnimator>();
            animator.offset = new Vector2(0.2f, 0.3f);
            animator.speed = 2;
        }).GetComponent<Renderer>().material;
        // Three 0.1 s frames; x is expected at 0.6 while y keeps the set 0.3, so only x scrolls.
        Frames(3);
        Assert.Equal(0.6f, material.mainTextureOffset.x, 4);
        Assert.Equal(0.3f, material.mainTextureOffset.y, 4);
    }

    [Fact]
    public void ViberateMovesTheMeshInEveryMode()
    {
        var start = new[] { new Vector3(0.3f, 0.4f, 0.5f), new Vector3(0.7f, 0.2f, 0.1f), new Vector3(0.6f, 0.9f, 0.3f) };
        // Each mode builds its own object with a new mesh made from start, so modes never share
        // moved vertices.
        foreach (Viberate.Mode mode in Enum.GetValues(typeof(Viberate.Mode)))
        {
            var filter = Build(go =>
            {
                go.AddComponent<MeshFilter>().sharedMesh = MeshOf(start);
                go.AddComponent<Viberate>().mode = mode;
            }).GetComponent<MeshFilter>();
            Frames(1);
            var first = filter.mesh.vertices;
            Frames(1);
            var second = filter.mesh.vertices;
            for (int i = 0; i < 3; i++)
            {
                // Every vertex must leave start in the first frame and move again in the second,
                // so the motion continues over time rather than being applied once.
                Assert.True(Vector3.Distance(start[i], first[i]) > 0 && Vector3.Distance(first[i], second[i]) > 0, $"{mode} vertex {i}");
            }
            // Each vertex has its own noise.
            Assert.NotEqual(first[0] - start[0], first[1] - start[1]);
        }
    }

    [Fact]
    public void PerlinMoveMovesVerticesAlongTheirRays()
    {
        var start = new[] { new Vector3(1.3f, 0.2f, 0.1f), new Vector3(-0.4f, 1.1f, 0.3f), new Vector3(0.2f, -0.5f, 1.2f) };
        var pivot = new GameObject("Pivot").transform;
        // With the pivot at (0.5, 0, 0), vertex 0's ray is (0.8, 0.2, 0.1); the vertex must stay
        // on that ray, with only its distance from the pivot changed.
        pivot.position = new Vector3(0.5f, 0, 0);
        var move = Build(go =>
        {
            go.AddComponent<MeshFilter>().sharedMesh = MeshOf(start);
            var m = go.AddComponent<PerlinMove>();
            m.pivot = pivot;
            m.amp = 0.5f;
            m.speed = 2;
            m.octave2 = 2;
        }).GetComponent<PerlinMove>();
        Frames(2);
        var moved = move.GetComponent<MeshFilter>().mesh.vertices;
        for (int i = 0; i < 3; i++)
        {
            var ray = start[i] - pivot.position;
            // The expected distance is the ray's length plus amp 0.5 times a noise value taken
            // from the ray and Time.time, placed back along the normalized ray.
            float radius = ray.magnitude + 0.5f * Perlin.Fbm(ray * 2 * Perlin.Fbm(Time.time, 1), 2);
            Near(pivot.position + ray.normalized * radius, moved[i]);
        }
    }

    [Fact]
    public void RotaterTurnsByNoiseOverTime()
    {
        var rotater = Build(go =>
        {
            var r = go.AddComponent<Rotater>();
            r.axis = new Vector3(0, 0, 1);
            r.amp = 10;
            r.speed = 3;
            r.init = 0.3f;
        }).GetComponent<Rotater>();
        double angle = 0;
        for (int i = 0; i < 10; i++)
        {
            Frames(1);
            // Sums each frame's expected turn in degrees: amp 10 times the noise at x = init 0.3
            // and y = Time.time × speed 3.
            angle += 10 * Perlin.Noise(new Vector2(0.3f, Time.time * 3));
        }
        var q = rotater.transform.rotation;
        // Turning about z leaves the quaternion's x part at 0, and 2 atan2(z, w) recovers the
        // total angle, compared in degrees to two places.
        Assert.Equal(0, q.x, 5);
        Assert.Equal(angle, 2 * Math.Atan2(q.z, q.w) * 180 / Math.PI, 2);
    }

    [Fact]
    public void MapShowsTheTimeAndBlinksTheColon()
    {
        AtSameMinute(now =>
        {
            var map = RuleTests.BuildMap();
            Frames(1);
            // Landscape digits start at 10 with six values per digit, so at 14:37 the hour tens
            // block starts at 10 + 6 × 1 = 16; columns 1, 3, 5, 7 and 9 hold hour tens, hour ones,
            // colon, minute tens and minute ones.
            RuleTests.AssertBlock(map, 1, 1, 10 + 6 * (now.Hour / 10));
            RuleTests.AssertBlock(map, 3, 1, 10 + 6 * (now.Hour % 10));
            RuleTests.AssertBlock(map, 5, 1, 200);
            RuleTests.AssertBlock(map, 7, 1, 10 + 6 * (now.Minute / 10));
            RuleTests.AssertBlock(map, 9, 1, 10 + 6 * (now.Minute % 10));
            // Row 0 is the bottom margin and holds 0 across all 12 columns.
            Assert.All(Enumerable.Range(0, 12), x => Assert.Equal(0, map.GetTgtMapPoint(x, 0)));
            // The lit colon 200 holds after one Tick, turns to the blank 240 after the next, and
            // is lit again after a third.
            map.Tick();
            RuleTests.AssertBlock(map, 5, 1, 200);
            map.Tick();
            RuleTests.AssertBlock(map, 5, 1, 240);
            map.Tick();
            RuleTests.AssertBlock(map, 5, 1, 200);
        });
    }

    [Fact]
    public void TextClockShowsItsDigit()
    {
        AtSameMinute(now =>
        {
            // One TextMesh per ClockType in enum order; the asserts treat the first two as the
            // hour's tens and ones and the last two as the minute's.
            var texts = Enum.GetValues<TextClock.ClockType>().Select(type => Build(go =>
            {
                go.AddComponent<TextMesh>();
                go.AddComponent<TextClock>().type = type;
            }).GetComponent<TextMesh>()).ToArray();
            Frames(1);
            // %H is the hour with no leading zero, so at 9:05 the two hour texts must join to 9
            // with one of them empty, while mm always gives two digits.
            Assert.Equal(now.ToString("%H"), texts[0].text + texts[1].text);
            Assert.Equal(now.ToString("mm"), texts[2].text + texts[3].text);
        });
    }

    [Fact]
    public void TextCalenderShowsMonthAndDay()
    {
        // Invariant culture fixes the English month abbreviations that the first format expects.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        AtSameMinute(now =>
        {
            var alphabet = Build(go => go.AddComponent<TextMesh>().gameObject.AddComponent<TextCalender>()).GetComponent<TextMesh>();
            var digit = Build(go => go.AddComponent<TextMesh>().gameObject.AddComponent<TextCalender>().monthType = TextCalender.MonthType.Digit).GetComponent<TextMesh>();
            Frames(1);
            // On 7 March the alphabet form reads Mar. 07 and the digit form 3/07, each with a
            // trailing space.
            Assert.Equal(now.ToString("MMM. dd "), alphabet.text);
            Assert.Equal(now.Month + "/" + now.ToString("dd "), digit.text);
            // Japanese month names run from "1月" to "12月", most shorter than three characters.
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
            Frames(1);
            Assert.Equal(now.ToString("MMMM. dd "), alphabet.text);
            // The invariant culture is put back for whatever runs after this check.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        });
    }

    [Fact]
    public void OrientationCheckerFlagsTheFlip()
    {
        new GameObject("Orientation").AddComponent<OrientationChecker>();
        Frames(1);
        // The flags are static; the 1920 × 1080 screen set for each test reads as landscape, and
        // with no flip yet isChanged is false.
        Assert.True(OrientationChecker.isLandscape);
        Assert.False(OrientationChecker.isChanged);
        Screen.SetResolution(1080, 1920, false);
        Frames(1);
        Assert.False(OrientationChecker.isLandscape);
        // isChanged is true on the frame that sees the flip to 1080 × 1920 and clears on the next.
        Assert.True(OrientationChecker.isChanged);
        Frames(1);
        Assert.False(OrientationChecker.isChanged);
    }

    [Fact]
    public void SetCameraSizesAnOrthographicCamera()
    {
        var camera = Build(go =>
        {
            go.AddComponent<Camera>().orthographic = true;
            var set = go.AddComponent<SetCamera>();
            set.landscapePos16_9 = new Vector3(1, 2, 3);
            set.landscapeFov16_9 = 7;
        }).GetComponent<Camera>();
        Frames(1);
        Near(new Vector3(1, 2, 3), camera.transform.position);
        // 1920 × 1080 takes the landscape 16:9 preset; with an orthographic camera the preset
        // value lands on orthographicSize while fieldOfView keeps 60.
        Assert.Equal(7, camera.orthographicSize);
        Assert.Equal(60, camera.fieldOfView);
    }

    [Fact]
    public void SetLayoutPlacesThroughTheCamera()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.fieldOfView = 90;
        var layout = Build(go =>
        {
            go.transform.localScale = new Vector3(2, 2, 2);
            var set = go.AddComponent<SetLayout>();
            set.layoutCamera = camera;
            set.landscapePos16_9 = new Vector3(1, 0.5f, 10);
            set.landscapeScale = new Vector3(5, 5, 5);
        }).transform;
        Frames(1);
        // The preset acts as a viewport point and depth: x 1 and y 0.5 at 10 in front of a camera
        // at z = -10 with a 90 degree field give a half-height of 10 × tan 45° = 10, so the right
        // edge is at x = 10 × 16/9 and z is 0.
        Near(new Vector3(10 * 16 / 9f, 0, 0), layout.position);
        Screen.SetResolution(1080, 1920, false);
        Frames(1);
        // scaleChange is left unset here, and after the switch to portrait the object keeps its
        // own scale of 2 rather than landscapeScale's 5.
        Near(new Vector3(2, 2, 2), layout.localScale);
    }

    [Fact]
    public void UIL10nPicksJapaneseOrEnglish()
    {
        var jp = new Sprite();
        var eng = new Sprite();
        foreach (var language in new[] { SystemLanguage.Japanese, SystemLanguage.English })
        {
            // systemLanguage is static, so each pass sets it before building a fresh object;
            // Assert.Same then checks the exact sprite instance picked.
            Application.systemLanguage = language;
            var go = Build(go =>
            {
                var text = go.AddComponent<Text>().gameObject.AddComponent<UIL10nText>();
                text.japanese = "時計";
                text.english = "Clock";
                var texture = go.AddComponent<Image>().gameObject.AddComponent<UIL10nTexture>();
                texture.spriteJp = jp;
                texture.spriteEng = eng;
            });
            Frames(1);
            bool japanese = language == SystemLanguage.Japanese;
            Assert.Equal(japanese ? "時計" : "Clock", go.GetComponent<Text>().text);
            Assert.Same(japanese ? jp : eng, go.GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void OnClickWakeUpFadesTgtAndATapBringsItBack()
    {
        var tgt = new GameObject("Target");
        tgt.AddComponent<Renderer>().material.color = new Color(1, 0.5f, 0);
        Build(go =>
        {
            go.AddComponent<Renderer>();
            var wake = go.AddComponent<OnClickWakeUp>();
            wake.tgt = tgt;
            // With idelTime 0.5 and 0.1 s frames, tgt is partway faded after 8 frames, and
            // transparent and inactive after 18.
            wake.idelTime = 0.5f;
        });
        var material = tgt.GetComponent<Renderer>().material;
        Frames(8);
        Assert.InRange(material.color.a, 0.01f, 0.99f);
        Frames(10);
        Assert.Equal(0, material.color.a);
        Assert.False(tgt.activeInHierarchy);
        // One frame with the button down brings tgt back active with its full original colour,
        // alpha 1 included.
        Input.SetMouseButton(0, true);
        Frames(1);
        Assert.True(tgt.activeInHierarchy);
        Assert.Equal(new Color(1, 0.5f, 0), material.color);
        // The idle time starts again from the tap, and the next fade hides tgt again.
        Frames(4);
        Assert.Equal(1, material.color.a);
        Frames(15);
        Assert.False(tgt.activeInHierarchy);
    }

    [Fact]
    public void PlatformDependentObjectStaysOnlyOnItsPlatform()
    {
        Application.platform = RuntimePlatform.Android;
        // platform is static and set to Android, so after a frame only the object whose platform
        // matches stays active.
        var android = Build(go => go.AddComponent<PlatformDependentObject>().platform = RuntimePlatform.Android);
        var iPhone = Build(go => go.AddComponent<PlatformDependentObject>().platform = RuntimePlatform.IPhonePlayer);
        Frames(1);
        Assert.True(android.activeInHierarchy);
        Assert.False(iPhone.activeInHierarchy);
    }

    [Fact]
    public void QuitCtrlQuitsOnHomeEscapeOrMenu()
    {
        foreach (var key in new[] { KeyCode.Home, KeyCode.Escape, KeyCode.Menu })
        {
            // A reset per key gives each key a fresh run; Engine.Frame returns true while running,
            // and the false after the key press is read as the quit.
            Engine.Reset();
            new GameObject("Quit").AddComponent<QuitCtrl>();
            Assert.True(Engine.Frame(0.1f));
            Input.SetKey(key, true);
            Assert.False(Engine.Frame(0.1f));
        }
    }

    [Fact]
    public void SceneFlipLoadsTheNamedScene()
    {
        SceneManager.buildScenes.Clear();
        SceneManager.buildScenes.AddRange(new[] { "Clock", "Calendar" });
        // An unknown scene name leaves the object in place; a known one loads at once, without a
        // frame, and removes the flip object along with the scene it was in.
        var missing = Build(go => go.AddComponent<SceneFlip>().sceneName = "Missing");
        missing.SendMessage("OnClick");
        Assert.True(missing);
        var flip = Build(go => go.AddComponent<SceneFlip>().sceneName = "Calendar");
        flip.SendMessage("OnClick");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(flip);
    }
}
