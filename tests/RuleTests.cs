/*
 * Pins down the rules and boundaries the job tests rest on: HSV conversion in every hue sector,
 * Map's textures, offset limits, signal map and wrapping cell grid, TriangleMeshGen's vertex
 * slots, the aspect-ratio cut points for camera and layout presets, PerlinCtrl's schedule over
 * each minute, Viberate's fixed border and CanvasGroupGUI's idle hide. Textures made by Set and
 * Texture number their pixels, so a value read back from a map cell tells which texture and pixel
 * it came from. BuildMap and AssertBlock are internal so that JobTests' clock test shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void ColorSpaceRoundTripsEverySectorAndGrey()
    {
        // One hue from each sixth of the circle, so every sector of the conversion runs there and
        // back; results are rounded to six places.
        foreach (var hue in new[] { 0.05, 0.2, 0.4, 0.55, 0.7, 0.9 })
        {
            ColorSpace.HSVtoRGB(hue, 0.8, 0.6, out var r, out var g, out var b);
            ColorSpace.RGBtoHSV(r, g, b, out var h, out var s, out var v);
            Assert.Equal(new[] { hue, 0.8, 0.6 }, new[] { h, s, v }.Select(x => Math.Round(x, 6)));
        }
        // Hue 1 is red again, as hue 0.
        ColorSpace.HSVtoRGB(1, 0.8, 0.6, out var rr, out var rg, out var rb);
        // Saturation 0.8 at value 0.6 puts the low channels at 0.6 × (1 - 0.8) = 0.12.
        Assert.Equal(new[] { 0.6, 0.12, 0.12 }, new[] { rr, rg, rb }.Select(x => Math.Round(x, 6)));
        ColorSpace.HSVtoRGB(0.3, 0, 0.4, out var gr, out var gg, out var gb);
        // Zero saturation gives grey at the value whatever the hue, and grey converts back to hue
        // 0 and saturation 0, both compared exactly.
        Assert.Equal(new[] { 0.4, 0.4, 0.4 }, new[] { gr, gg, gb });
        ColorSpace.RGBtoHSV(0.4, 0.4, 0.4, out var gh, out var gs, out var gv);
        Assert.Equal(new[] { 0, 0, 0.4 }, new[] { gh, gs, gv });
    }

    // Digit d of a set is a 2 x 3 texture whose pixel (x, y) holds first + 6 d + x + 2 y.
    static Texture2D[] Set(int first) => Enumerable.Range(0, 10).Select(d => Texture(2, 3, first + 6 * d)).ToArray();

    static Texture2D Texture(int width, int height, int first)
    {
        var texture = new Texture2D(width, height);
        // The largest value any texture here uses, 245 in the blank colon, still fits in the red
        // byte.
        texture.SetPixels32(Enumerable.Range(0, width * height).Select(i => new Color32((byte)(first + i), 0, 0, 255)).ToArray());
        return texture;
    }

    // A 12 x 5 map: margins of 1 around four digits and the colon, each 2 wide.
    internal static Map BuildMap() => Build(go =>
    {
        var map = go.AddComponent<Map>();
        // Separate bases keep the sets apart when read back: landscape digits 10 to 69, portrait
        // digits 100 to 159, colon 200, portrait colon 220, blank colon 240.
        map.texNumbers = Set(10);
        map.texNumbersP = Set(100);
        map.texCoron = Texture(2, 3, 200);
        map.texCoronP = Texture(2, 3, 220);
        map.texCoronBlank = Texture(2, 3, 240);
        // One 12 × 5 signal texture numbers every map cell 0 to 59, as x + 12 y.
        map.texSignals = new[] { Texture(12, 5, 0) };
        map.mapMarginX = map.mapMarginY = 1;
    }).GetComponent<Map>();

    internal static void AssertBlock(Map map, int left, int bottom, int first)
    {
        for (int i = 0; i < 6; i++)
        {
            // i % 2 is the column and i / 2 the row within the 2 × 3 block, matching Texture's
            // numbering.
            Assert.Equal(first + i, map.GetTgtMapPoint(left + i % 2, bottom + i / 2));
        }
    }

    [Fact]
    public void MapPortraitSignalOffsetAndNextCells()
    {
        AtSameMinute(now =>
        {
            // Portrait is set and flagged by OrientationChecker a frame before the map is built,
            // so the map takes the portrait digits from 100 and colon 220.
            Screen.SetResolution(1080, 1920, false);
            new GameObject("Orientation").AddComponent<OrientationChecker>();
            Frames(1);
            var map = BuildMap();
            Frames(1);
            AssertBlock(map, 1, 1, 100 + 6 * (now.Hour / 10));
            AssertBlock(map, 5, 1, 220);
            AssertBlock(map, 9, 1, 100 + 6 * (now.Minute % 10));
            // The offset shifts the picture one cell right and up, moving the hour tens block to
            // (2, 2) and leaving (1, 1) as margin 0.
            map.MapOffset(1, 1);
            AssertBlock(map, 2, 2, 100 + 6 * (now.Hour / 10));
            Assert.Equal(0, map.GetTgtMapPoint(1, 1));
            // The margins stay within the map's room round the digits: 2 in each direction here.
            map.MapOffset(1, 1);
            AssertBlock(map, 2, 2, 100 + 6 * (now.Hour / 10));
            // From offset (1, 1), -3 would reach -2; it stops at -1, so the block's corner rests
            // on (0, 0).
            map.MapOffset(-3, -3);
            AssertBlock(map, 0, 0, 100 + 6 * (now.Hour / 10));

            map.MakeSignalMap();
            // The signal map ignores the offset and copies the signal texture straight, cell (x,
            // y) reading x + 12 y.
            Assert.All(Enumerable.Range(0, 60), i => Assert.Equal(i, map.GetTgtMapPoint(i % 12, i / 12)));

            // Cells start empty; one step past each edge wraps to the cell one in from the other edge.
            Assert.False(map.GetNextMap(0, 0));
            short id = 0;
            // Each case uses a new id, so a cell left over from an earlier case cannot match; for
            // example (12, 2) wraps to (1, 2), whose signal value is 1 + 24 = 25.
            foreach (var (x, y, wrapX, wrapY) in new[] { (12, 2, 1, 2), (-1, 2, 10, 2), (5, 5, 5, 1), (5, -1, 5, 3) })
            {
                map.SetNextMap(5, 2, ++id);
                Assert.True(map.GetNextMap(5, 2));
                // The three-argument form marks cell (5, 2) with the id; this five-argument form
                // moves it to (x, y), clearing the source.
                map.SetNextMap(5, 2, x, y, id);
                Assert.False(map.GetNextMap(5, 2));
                Assert.True(map.GetNextMap(x, y));
                // The id reads the same through the out-of-range and the wrapped coordinates, and
                // so does the signal value.
                Assert.Equal((id, id), (map.GetNextMapCubeId(x, y), map.GetNextMapCubeId(wrapX, wrapY)));
                Assert.Equal(wrapX + 12 * wrapY, map.GetTgtMapPoint(x, y));
            }
        });
    }

    [Fact]
    public void TriangleMeshGenRegularAndEquilateralSlots()
    {
        foreach (var eq in new[] { false, true })
        {
            var mesh = new Mesh();
            Build(go =>
            {
                go.AddComponent<MeshFilter>().sharedMesh = mesh;
                var gen = go.AddComponent<TriangleMeshGen>();
                gen.row = 2;
                gen.col = 2;
                gen.rect = new Rect(1, 2, 4, 6);
                gen.eqTriangle = eq;
            });
            var v = mesh.vertices;
            // Cells are 4 / col 2 = 2 wide; equilateral rows are √3 high, the height of a triangle
            // with side 2, and odd rows shift half a side, 1, toward +x, while regular rows are 6
            // / row 2 = 3 high.
            float h = (float)Math.Sqrt(3);
            // Slot 12 starts cell (1, 0); cell (1, 1) holds slots 18 to 23.
            var expected = eq
                ? new[] { (-1, 2), (0, 2 + h), (-1, 2 + 2 * h), (-2, 2 + h), (-1, 2 + 2 * h), (-3, 2 + 2 * h), (-2, 2 + h) }
                : new[] { (-1, 2), (-1, 5), (-1, 8), (-3, 5), (-1, 8), (-3, 8), (-3, 5f) };
            for (int i = 0; i < 7; i++)
            {
                // Index 12 for the first expected point, then 18 to 23 for the rest.
                Near(new Vector3(expected[i].Item1, expected[i].Item2, 0), v[i == 0 ? 12 : 17 + i]);
            }
        }
    }

    // Each case: a screen and the preset (1 to 3 portrait 4:3, 3:2, 16:9; 4 to 6 landscape) that it takes.
    static readonly (int width, int height, int preset)[] Aspects =
    {
        (1380, 1000, 4), (1390, 1000, 5), (1540, 1000, 5), (1560, 1000, 6), (1820, 1000, 6), (1830, 1000, 6),
        (1000, 1380, 1), (1000, 1390, 2), (1000, 1560, 3), (1000, 1830, 3),
    };

    /// <summary>
    /// z carries the preset number so it reads back from position or scale; x and y 0.5 are the
    /// viewport centre for SetLayout.
    /// </summary>
    static Vector3 Preset(int k) => new Vector3(0.5f, 0.5f, k);

    /// <summary>
    /// The cases put the 4:3 to 3:2 cut between long-over-short ratios 1.38 and 1.39, and the 3:2
    /// to 16:9 cut between 1.54 and 1.56, in both orientations.
    /// </summary>
    [Fact]
    public void SetCameraAspectThresholds()
    {
        var camera = Build(go =>
        {
            go.AddComponent<Camera>();
            var set = go.AddComponent<SetCamera>();
            (set.portlaitPos4_3, set.portlaitPos3_2, set.portlaitPos16_9) = (Preset(1), Preset(2), Preset(3));
            (set.landscapePos4_3, set.landscapePos3_2, set.landscapePos16_9) = (Preset(4), Preset(5), Preset(6));
            (set.portlaitFov4_3, set.portlaitFov3_2, set.portlaitFov16_9) = (11, 12, 13);
            (set.landscapeFov4_3, set.landscapeFov3_2, set.landscapeFov16_9) = (14, 15, 16);
        }).GetComponent<Camera>();
        // A square screen takes SetCamera's landscape branch.
        foreach (var (width, height, preset) in Aspects.Append((1000, 1000, 4)))
        {
            Screen.SetResolution(width, height, false);
            Frames(1);
            // Preset k puts z at k and the field of view at 10 + k, so both read back as the
            // preset's number.
            Assert.Equal((preset, 10 + preset), ((int)camera.transform.position.z, (int)camera.fieldOfView));
        }
    }

    [Fact]
    public void SetLayoutAspectThresholds()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        // An orthographic camera left at the origin maps the viewport centre at depth k to (0, 0,
        // k), which the assert below expects for preset k.
        camera.orthographic = true;
        var layout = Build(go =>
        {
            var set = go.AddComponent<SetLayout>();
            set.layoutCamera = camera;
            // With scaleChange on, landscape screens take scale 2 and portrait ones, the square
            // included, take scale 1.
            set.scaleChange = true;
            (set.portlaitPos4_3, set.portlaitPos3_2, set.portlaitPos16_9) = (Preset(1), Preset(2), Preset(3));
            (set.landscapePos4_3, set.landscapePos3_2, set.landscapePos16_9) = (Preset(4), Preset(5), Preset(6));
            set.portlaitScale = new Vector3(1, 1, 1);
            set.landscapeScale = new Vector3(2, 2, 2);
        }).transform;
        // A square screen takes the portrait branch here.
        foreach (var (width, height, preset) in Aspects.Append((1000, 1000, 1)))
        {
            Screen.SetResolution(width, height, false);
            Frames(1);
            Near(Preset(preset) - new Vector3(0.5f, 0.5f, 0), layout.position);
            Assert.Equal(width > height ? 2 : 1, layout.localScale.x);
        }
    }

    [Fact]
    public void LayoutScaleAspectThresholds()
    {
        // LayoutScale runs with an OrientationChecker present, and the scale it sets is the preset
        // vector itself.
        new GameObject("Orientation").AddComponent<OrientationChecker>();
        var layout = Build(go =>
        {
            var scale = go.AddComponent<LayoutScale>();
            (scale.portlaitScale4_3, scale.portlaitScale3_2, scale.portlaitScale16_9) = (Preset(1), Preset(2), Preset(3));
            (scale.landscapeScale4_3, scale.landscapeScale3_2, scale.landscapeScale16_9) = (Preset(4), Preset(5), Preset(6));
        }).transform;
        // A square screen takes the portrait branch here.
        foreach (var (width, height, preset) in Aspects.Append((1000, 1000, 1)))
        {
            Screen.SetResolution(width, height, false);
            Frames(1);
            Near(Preset(preset), layout.localScale);
        }
    }

    [Fact]
    public void PerlinCtrlPhasesBySecond()
    {
        var go = Build(go =>
        {
            go.transform.localScale = new Vector3(2, 2, 2);
            go.AddComponent<MeshFilter>().sharedMesh = MeshOf(new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1));
            go.AddComponent<PerlinMove>().octave2 = 2;
            go.AddComponent<PerlinCtrl>().ampSpeed = 1;
        });
        var move = go.GetComponent<PerlinMove>();
        // Runs until it has seen the growth, the raised octave, the tween back at second 0 and the
        // reset, a minute at most.
        var seen = new HashSet<string>();
        // Wall-clock seconds drive the phases, so the loop may run up to 70 s to see every one.
        var end = DateTime.Now.AddSeconds(70);
        while (seen.Count < 4 && DateTime.Now < end)
        {
            float amp = move.amp;
            int second = DateTime.Now.Second;
            Engine.Frame(0.05f);
            Thread.Sleep(10);
            // A frame that crosses a second boundary is skipped, since the phase may have changed
            // within it.
            if (DateTime.Now.Second != second)
            {
                continue;
            }
            if (second > 30)
            {
                // After second 30 amp grows by ampSpeed 1 × 0.05 s each frame, and octave2 goes
                // from the set 2 to 3 after second 50.
                Assert.Equal(amp + 0.05f, move.amp, 4);
                Assert.Equal(second > 50 ? 3 : 2, move.octave2);
                seen.Add(second > 50 ? "octave" : "grow");
            }
            else if (second == 0)
            {
                // At second 0 amp eases back toward 1 and never rises; the tween counts as seen
                // only once amp actually drops.
                Assert.InRange(move.amp, 1, amp);
                if (move.amp < amp)
                {
                    seen.Add("tween");
                }
            }
            else if (second > 3)
            {
                // The tween of second 0 takes three seconds; after it every frame resets.
                Assert.Equal((1f, 2, 2f), (move.amp, move.octave2, go.transform.localScale.x));
                seen.Add("reset");
            }
        }
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void ViberateKeepsEdgesInModesThreeAndFour()
    {
        foreach (var mode in new[] { Viberate.Mode.three, Viberate.Mode.four })
        {
            var mesh = new Mesh();
            var filter = Build(go =>
            {
                go.AddComponent<MeshFilter>().sharedMesh = mesh;
                var gen = go.AddComponent<TriangleMeshGen>();
                gen.row = 2;
                gen.col = 2;
                // A 2 × 2 grid of unit cells from x = 1 toward -1 and y = 2 to 4 has a single
                // interior position, (0, 3).
                gen.rect = new Rect(1, 2, 2, 2);
                go.AddComponent<Viberate>().mode = mode;
            }).GetComponent<MeshFilter>();
            Frames(2);
            var moved = filter.mesh.vertices;
            var start = mesh.vertices;
            for (int i = 0; i < start.Length; i++)
            {
                // The grid runs toward negative x, so its sides are x = -1 and 1 and y = 2 and 4.
                bool edge = start[i].x == -1 || start[i].x == 1 || start[i].y == 2 || start[i].y == 4;
                // Border vertices must not move at all, and interior ones must move.
                Assert.Equal(edge, Vector3.Distance(start[i], moved[i]) == 0);
            }
        }
    }

    [Fact]
    public void CanvasGroupGUIHidesWhenIdleUnlessPressed()
    {
        var gui = Build(go =>
        {
            var g = go.AddComponent<CanvasGroupGUI>();
            g.idleTime = 1;
            g.duration = 0.5f;
            g.initShowDuration = 2;
        }).GetComponent<CanvasGroupGUI>();
        // initShowDuration adds to the first idle time.
        Frames(25);
        // 25 frames are 2.5 s, short of the 3 s first wait.
        Assert.True(gui.gameObject.activeInHierarchy);
        Input.SetMouseButton(0, true);
        Frames(30);
        // A held button keeps the group fully shown through 30 frames, well past the idle time.
        Assert.True(gui.gameObject.activeInHierarchy);
        Assert.Equal(1, gui.GetComponent<CanvasGroup>().alpha);
        Input.SetMouseButton(0, false);
        // After release, 9 frames (0.9 s) stay inside the 1 s idle time; 10 more pass it and the
        // 0.5 s fade, leaving the object inactive at alpha 0.
        Frames(9);
        Assert.Equal(1, gui.GetComponent<CanvasGroup>().alpha);
        Frames(10);
        Assert.False(gui.gameObject.activeInHierarchy);
        Assert.Equal(0, gui.GetComponent<CanvasGroup>().alpha);
        // Show starts the idle time again, less the fade's duration.
        gui.Show();
        Frames(14);
        // The group is still at full alpha 14 frames after Show and has begun fading by frame 17.
        Assert.Equal(1, gui.GetComponent<CanvasGroup>().alpha);
        Frames(3);
        Assert.True(gui.GetComponent<CanvasGroup>().alpha < 1);
    }
}
