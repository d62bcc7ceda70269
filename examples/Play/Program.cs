/*
 * Drives one scene without the engine's editor and prints what its screen shows, picking play,
 * menu or ads from the first argument ("play" when none is given). Play sets the mode, vehicle
 * type, car, control and random seed from positional arguments, turns Name@t tokens into timed
 * button actions, then steps the play scene a sixtieth of a second at a time. On each step it
 * applies the actions that are due, prints panel changes and the first-time tip, and prints a HUD
 * line once per game second. Menu and Ads run their scenes for set times with scripted drags,
 * clicks and backgrounding, then print what they read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: does the engine's part for one scene and prints what the screen shows.
//   play [One|Two|Timer|No] [Moto|Car] [car id] [Button|Gyro] [seconds] [seed] [Name@t | Name@t-u ...]
//   menu [seconds]
//   ads
string[] a = args.Length > 0 ? args : new[] { "play" };
// Runs before every branch, so each mode loads its scene into a world that already has the clips
// and prefabs Scenes.Setup registers.
Scenes.Setup(Path.Combine(Path.GetTempPath(), "traffic-racer-play"));
switch (a[0])
{
    // Skip(1) drops the command word, so index 0 inside Play is the game mode.
    case "play": Play(a.Skip(1).ToArray()); break;
    // With no second argument the menu runs for 5 seconds; a non-numeric value makes float.Parse
    // throw.
    case "menu": Menu(a.Length > 1 ? float.Parse(a[1]) : 5); break;
    case "ads": Ads(); break;
    default: Console.WriteLine("usage: play | menu | ads"); break;
}

static void Play(string[] a)
{
    // Missing positions take the fallback, so "play Two" runs mode Two on Moto, car 0, Button
    // control, 20 seconds, seed 1.
    string Arg(int i, string fallback) => a.Length > i ? a[i] : fallback;
    GamesLc game = GameMgrLc.Instance().game;
    game.gameMode = Enum.Parse<GameModeLc>(Arg(0, "One"));
    GameMgrLc.gameType = Enum.Parse<GameTypeLc>(Arg(1, "Moto"));
    int id = int.Parse(Arg(2, "0"));
    game.Control = Enum.Parse<ControlLc>(Arg(3, "Button"));
    float seconds = float.Parse(Arg(4, "20"));
    UnityEngine.Random.InitState(int.Parse(Arg(5, "1")));
    // The CurrentCar setter ignores locked cars, so the id check that follows is the only sign
    // that the request was refused; an id past the end of cars throws.
    CarManagerLc.Instance().CurrentCar = CarManagerLc.Instance().cars[id];
    if (CarManagerLc.Instance().CurrentCar.id != id) Console.WriteLine($"car {id} is locked: riding car {CarManagerLc.Instance().CurrentCar.id}");

    // Name@t clicks a button at t seconds; Name@t-u holds it from t to u (Tilt@t-u tilts right).
    var inputs = new List<(float at, string name, bool down)>();
    // Only tokens after the six fixed positions are inputs.
    foreach (string input in a.Skip(6))
    {
        // Splitting on both separators turns "Left@3-5" into Left, 3 and 5, which gives a press at
        // 3 s and a release at 5 s, while "Pause@4" gives a single down entry that becomes a
        // click.
        string[] p = input.Split('@', '-');
        inputs.Add((float.Parse(p[1]), p[0], true));
        if (p.Length > 2) inputs.Add((float.Parse(p[2]), p[0], false));
    }

    Scenes.Play();
    // One frame runs before the HUD texts are gathered, and the loop below starts counting at 2.
    Host.Frame();
    // Passing true includes inactive children, so the hidden LeftScore and RightScore texts are
    // keys too.
    Dictionary<string, Text> hud = BasePanel<PlayPanel>.Instance.panelObj.GetComponentsInChildren<Text>(true).ToDictionary(t => t.name);
    // Null differs from every state, so the first pass always prints the starting panel.
    GameState? panel = null;
    bool tip = false;
    int second = 0;
    const float step = 1 / 60f;
    // f times step is the time of the frame about to run, so 20 seconds gives frames 2 to 1200.
    for (int f = 2; f <= seconds / step; f++)
    {
        // The half-step window matches each action to exactly one frame; an action at 3 s fires
        // when f is 180.
        foreach (var input in inputs.Where(i => Math.Abs(i.at - f * step) < step / 2))
        {
            GameObject button = GameObject.Find(input.name);
            // Tilt needs no button on screen: its down entry tilts 0.2 to the right and its
            // release returns to 0.
            if (input.name == "Tilt") Host.Tilt(input.down ? 0.2f : 0);
            else if (button == null) Console.WriteLine($"{input.name} is not on screen");
            else if (inputs.Any(i => i.name == input.name && !i.down)) { if (input.down) Host.Press(button); else Host.Release(button); }
            else Host.Click(button);
        }
        Host.Frame(step);
        if (panel != GameMgrLc.GameState)
        {
            panel = GameMgrLc.GameState;
            // The throttle is held from the moment the play panel appears, so the run speeds up
            // without a token for it.
            if (panel == GameState.PLAY_PANEL) Host.Press(GameObject.Find("Throttle"));
            // GameObject.Find returns only active objects, so the label follows whichever
            // over-panel child is switched on.
            string view = GameObject.Find("Broken") != null ? " (crashed)" : GameObject.Find("ContinueView") != null ? " (time up: Continue?)" : "";
            Console.WriteLine($"[{Time.time:F1}s] panel {panel}{view}");
        }
        if (tip != (GameObject.Find("FristTs") != null))
        {
            tip = !tip;
            Console.WriteLine($"[{Time.time:F1}s] first-time tip {(tip ? "shows (Ok closes it)" : "closed")}");
        }
        // Casting Time.time to int prints at most one HUD line per whole second.
        if ((int)Time.time > second)
        {
            second = (int)Time.time;
            string time = game.gameMode == GameModeLc.Timer ? $"  time {hud["Time"].text}" : "";
            string pops = string.Concat(new[] { "LeftScore", "RightScore" }.Where(n => hud[n].gameObject.activeSelf).Select(n => $"  {n} {hud[n].text}"));
            Console.WriteLine($"[{second}s] speed {hud["Speed"].text}  score {hud["Score"].text}  distance {hud["Distance"].text}{time}{pops}");
        }
    }
    CarControllerLineLc car = PlayerCarsInPlayLc.Instance().playerCar;
    Console.WriteLine($"result: score {(int)car.score}, distance {(int)car.Distance} m, near misses {car.nearMiss}, " +
        $"high speed {car.highSpeedRunTime:F1}s, wrong side {car.errorRoadRunTime:F1}s, {(car.isDestroyed ? "crashed" : "not crashed")}");
}

static void Menu(float seconds)
{
    Scenes.Menu();
    for (int second = 1; second <= seconds; second++)
    {
        // At second 2 the turntable is dragged 60 pixels to the left, which should show up in the
        // podium angle printed from then on.
        if (second == 2) Host.Drag(GameObject.Find("Turntable"), new Vector2(400, 240), new Vector2(340, 240));
        Host.Run(1);
        CarControllerLineLc car = PlayerCarsInPlayLc.Instance().playerCar;
        Color paint = GameObject.Find("ShowCar").GetComponent<CarPaintMaterialLc>().initColor;
        Console.WriteLine($"[{second}s] intro ride z {car.transform.position.z:F0} at {car.speed:F0} km/h, traffic {AiCarsInPlayLc.Instance().aiCars.Count}; " +
            $"showroom car turned {GameObject.Find("ShowCar").transform.eulerAngles.y:F0}, podium {GameObject.Find("Podium").transform.eulerAngles.y:F0}, " +
            $"paint ({paint.r:F1}, {paint.g:F1}, {paint.b:F1}), passing car z {GameObject.Find("PassingCar").transform.position.z:F0}");
    }
}

static void Ads()
{
    Scenes.Ads();
    Host.Frame();
    Host.Click(GameObject.Find("FullAds"));
    Host.Run(0.5f);
    Host.Click(GameObject.Find("RewardAds"));
    Host.Run(0.5f);
    // Sends the app to the background twice, for 3 seconds each time, with half a second back in
    // front between.
    for (int away = 0; away < 2; away++)
    {
        Host.Background(true);
        Host.Run(3);
        Host.Background(false);
        Host.Run(0.5f);
    }
    AndroidJavaClass.calls.ForEach(c => Console.WriteLine("Java side " + c));
    Console.Write("logs:\n" + LogsLc.logstr);

    // AdsWL.url points at the local list before the promo scene loads, so image addresses in the
    // list resolve against that file.
    AdsWL.url = Scenes.PromoList();
    Scenes.Promo();
    Host.Run(1);
    // Host.quit chooses between the package-mismatch message and the GUI lines collected in
    // Host.gui.
    Console.WriteLine(Host.quit
        ? $"LcAds: the app's identifier {Application.identifier} is not the package {GameLc.packageName}: the app quits"
        : "LcAds: " + string.Join("; ", Host.gui));
}
