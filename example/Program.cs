// Plays Unity's part for the clock: builds the scene from the real scripts on the stand-in engine,
// runs its frame loop at 60 frames a second and prints the map once a second. Escape quits; the
// argument gives the seconds to run (default 3).
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
    // A 3 x 5 pixel font, top row first: the digits 0 to 9, then the colon.
    static readonly string[] Font =
    {
        "###|#.#|#.#|#.#|###", ".#.|##.|.#.|.#.|###", "###|..#|###|#..|###", "###|..#|###|..#|###",
        "#.#|#.#|###|..#|..#", "###|#..|###|..#|###", "###|#..|###|#.#|###", "###|..#|..#|..#|..#",
        "###|#.#|###|#.#|###", "###|#.#|###|..#|###", "...|.#.|...|.#.|...",
    };

    static void Main(string[] args)
    {
        int seconds = args.Length > 0 ? int.Parse(args[0]) : 3;
        Screen.SetResolution(1920, 1080, false);

        var app = new GameObject("App");
        app.AddComponent<AppUtil>();
        app.AddComponent<DeviceCtrl>();
        app.AddComponent<OrientationChecker>();
        app.AddComponent<QuitCtrl>();

        var camera = Inactive("Main Camera");
        camera.AddComponent<Camera>();
        var setCamera = camera.AddComponent<SetCamera>();
        setCamera.landscapePos4_3 = setCamera.landscapePos3_2 = setCamera.landscapePos16_9 = new Vector3(0, 0, -10);
        setCamera.portlaitPos4_3 = setCamera.portlaitPos3_2 = setCamera.portlaitPos16_9 = new Vector3(0, 0, -20);
        setCamera.landscapeFov4_3 = setCamera.landscapeFov3_2 = setCamera.landscapeFov16_9 = 60;
        setCamera.portlaitFov4_3 = setCamera.portlaitFov3_2 = setCamera.portlaitFov16_9 = 90;
        camera.SetActive(true);

        var digits = Font.Take(10).Select(Glyph).ToArray();
        var mapObject = Inactive("Map");
        var map = mapObject.AddComponent<Map>();
        map.texNumbers = map.texNumbersP = digits;
        map.texCoron = map.texCoronP = Glyph(Font[10]);
        map.texCoronBlank = Glyph("...|...|...|...|...");
        map.mapMarginX = map.mapMarginY = 1;
        // The signal texture covers the map: four digits and the colon, 4 wide, with a margin of 1.
        map.texSignals = new[] { Texture(22, 7, (x, y) => (x + y) % 2 == 0) };
        mapObject.SetActive(true);

        var clock = Enum.GetValues<TextClock.ClockType>().Select(type =>
        {
            var digit = Inactive(type.ToString());
            var text = digit.AddComponent<TextMesh>();
            digit.AddComponent<TextClock>().type = type;
            digit.SetActive(true);
            return text;
        }).ToArray();
        var calendar = new GameObject("Calendar");
        var calendarText = calendar.AddComponent<TextMesh>();
        calendar.AddComponent<TextCalender>();

        var watch = Stopwatch.StartNew();
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            if (!Console.IsInputRedirected && Console.KeyAvailable && Console.ReadKey(true).Key == ConsoleKey.Escape)
            {
                Input.SetKey(KeyCode.Escape, true);
            }
            if (!Engine.Frame(1f / 60))
            {
                break;
            }
            if (frame % 60 == 0)
            {
                map.Tick();
                for (int y = map.GetMapH() - 1; y >= 0; y--)
                {
                    Console.WriteLine(string.Concat(Enumerable.Range(0, map.GetMapW()).Select(x => map.GetTgtMapPoint(x, y) > 0 ? '#' : '.')));
                }
                Console.WriteLine(clock[0].text + clock[1].text + ":" + clock[2].text + clock[3].text + "  " + calendarText.text + "\n");
            }
            var wait = TimeSpan.FromSeconds((frame + 1) / 60.0) - watch.Elapsed;
            if (wait > TimeSpan.Zero)
            {
                Thread.Sleep(wait);
            }
        }
    }

    // An object whose fields are set before it wakes, as scene loading does.
    static GameObject Inactive(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    // A 4 x 5 texture, the glyph in its left three columns; texture row 0 is the glyph's bottom row.
    static Texture2D Glyph(string glyph) => Texture(4, 5, (x, y) => x < 3 && glyph.Split('|')[4 - y][x] == '#');

    static Texture2D Texture(int width, int height, Func<int, int, bool> on)
    {
        var texture = new Texture2D(width, height);
        texture.SetPixels32(Enumerable.Range(0, width * height)
            .Select(i => new Color32(on(i % width, i / width) ? (byte)255 : (byte)0, 0, 0, 255)).ToArray());
        return texture;
    }
}
