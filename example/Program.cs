// The start: does the script hook's part. It creates every script, reads the player's moves and key presses as
// typed commands, runs a frame of every script after each, and prints what that frame shows that is new.
using System;
using System.Globalization;
using System.Linq;
using GTA;
using GTA.Math;

static class Program
{
    /// <summary>
    /// Listed again whenever a line matches no case or fails its guard, such as "goto 1 2" with
    /// only two numbers.
    /// </summary>
    const string Usage = "commands: goto X Y Z | press CONTROL | enter | leave | money N | wait MS | status | notify MESSAGE | quit";

    /// <summary>
    /// lastHelp starts null while the other two start empty, so Frame prints a menu or scaleform
    /// text only once it differs from nothing, and never prints "menu closed" on the first frame.
    /// </summary>
    static string lastHelp, lastMenu = "", lastScaleforms = "";

    static void Main()
    {
        // Each concrete Script subclass in the assemblies of these two types is constructed once;
        // a constructor such as SpecializationMenu's hooks its Tick handler, so constructing is
        // all it takes to start a script.
        foreach (Type type in new[] { typeof(TheCriminalEnterpriseLuxuryAutos.LuxuryAutosScript), typeof(HKHModHelperNew.SpecializationMenu) }
            .SelectMany(t => t.Assembly.GetTypes()).Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
        {
            Activator.CreateInstance(type);
        }
        Console.WriteLine("Game started with Franklin at 0 0 0. " + Usage);
        string line;
        // Input ends at end of stream or at "quit"; after that every script is aborted and the
        // final status is printed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line);
            // Command returns true only when a frame should follow the change it made; "wait" runs
            // its own frames, and "status" and unknown input need none.
            if (Command(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
            {
                Frame();
            }
        }
        Host.AbortAll();
        Console.WriteLine("Scripts aborted.");
        Status();
    }

    static bool Command(string[] words)
    {
        Ped player = Game.Player.Character;
        // An empty line gives null here, which falls through to default and prints the usage.
        switch (words.FirstOrDefault())
        {
            case "goto" when words.Length == 4:
                var to = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                // Moving the car keeps the player seated, because setting the ped's own position
                // takes it out of its vehicle.
                if (player.CurrentVehicle != null)
                    player.CurrentVehicle.Position = to;
                else
                    player.Position = to;
                return true;
            // TryParse ignores case, so "press frontendaccept" works; a word that is no Control
            // name falls to default.
            case "press" when words.Length == 2 && Enum.TryParse(words[1], true, out Control control):
                Host.Press(control);
                return true;
            case "enter":
                // Sorting by distance makes the first car under 5 m the nearest one: with cars at
                // 3 m and 4 m the 3 m car is entered, and a lone car at 6 m gives the message.
                Vehicle nearest = Host.Entities.OfType<Vehicle>().OrderBy(v => World.GetDistance(v.Position, player.Position))
                    .FirstOrDefault(v => World.GetDistance(v.Position, player.Position) < 5);
                if (nearest != null)
                    player.SetIntoVehicle(nearest, VehicleSeat.Driver);
                else
                    Console.WriteLine("no car within 5 m");
                return true;
            case "leave":
                player.Task.LeaveVehicle();
                return true;
            case "money" when words.Length == 2 && int.TryParse(words[1], out int money):
                Game.Player.Money = money;
                return true;
            case "wait" when words.Length == 2 && int.TryParse(words[1], out int ms):
                // The end time is fixed once, so "wait 1000" at 2000 ms runs frames until GameTime
                // reaches 3000; zero or a negative number runs none.
                for (int until = Game.GameTime + ms; Game.GameTime < until;)
                    Frame();
                return false;
            case "notify" when words.Length > 1:
                // Calls the script's own notification helper directly, and the frame that follows
                // prints what it showed.
                TheCriminalEnterpriseLuxuryAutos.LuxuryAutosScript.TextNotification("CHAR_CARSITE", "Luxury Autos", "Notice", string.Join(" ", words.Skip(1)));
                return true;
            case "status":
                // A frame runs first so that anything the scripts show is printed before the
                // state.
                Frame();
                Status();
                return false;
            default:
                Console.WriteLine(Usage);
                return false;
        }
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same on any machine; a word that is not a number
    /// throws FormatException out of Command.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Frame()
    {
        // A script's exception is printed rather than thrown, so this frame's output is still
        // printed and later commands still run.
        try
        {
            Host.RunFrame();
        }
        catch (Exception e)
        {
            Console.WriteLine("script error: " + e);
        }
        GTA.Frame shown = Host.Shown;
        // Notifications print every frame they are present; help, menu and scaleforms print only
        // when they change.
        foreach (string note in shown.Notifications)
            Console.WriteLine("notification: " + note);
        // A null help prints nothing but still becomes lastHelp, so the same help shown again
        // later is printed again.
        if (shown.Help != lastHelp && shown.Help != null)
            Console.WriteLine("help: " + shown.Help.Replace("\n", " | "));
        lastHelp = shown.Help;
        string menu = string.Join("\n", shown.Texts);
        // Items "A" and "B" print as "menu:" followed by "  A" and "  B" on their own lines; an
        // empty join prints "menu closed".
        if (menu != lastMenu)
            Console.WriteLine(menu == "" ? "menu closed" : "menu:\n  " + menu.Replace("\n", "\n  "));
        lastMenu = menu;
        string scaleforms = string.Join("\n", shown.Scaleforms);
        // Empty scaleforms print nothing but reset lastScaleforms, so the same text shown again
        // later is printed again.
        if (scaleforms != lastScaleforms && scaleforms != "")
            Console.WriteLine("shown: " + scaleforms.Replace("\n", "\nshown: "));
        lastScaleforms = scaleforms;
    }

    static void Status()
    {
        Ped player = Game.Player.Character;
        // An Alpha of 0 marks the player as unseen.
        Console.WriteLine($"time {Game.GameTime} ms, money ${Game.Player.Money}, player at {player.Position}"
            + (player.CurrentVehicle != null ? " in " + player.CurrentVehicle.FriendlyName : " on foot") + (player.Alpha == 0 ? ", unseen" : ""));
        foreach (Vehicle v in Host.Entities.OfType<Vehicle>())
            Console.WriteLine($"  car {v.FriendlyName} at {v.Position} heading {v.Heading:0.##}" + (v.IsVisible ? "" : ", hidden")
                + (v.IsDriveable ? "" : ", parked") + (v.IsPersistent ? "" : ", released") + $", colours {v.PrimaryColor}/{v.SecondaryColor}");
        foreach (Blip b in Host.Blips)
            Console.WriteLine($"  blip {b.Name} at {b.Position}" + (b.Alpha == 0 ? ", hidden" : "") + (b.Colour != 0 ? $", colour #{b.Colour:X8}" : ""));
    }
}
