// Runs LuxuryAutosScript as the example joins it, in a game folder of its own with its own sale list.
using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using HKHModHelperNew;
using TheCriminalEnterpriseLuxuryAutos;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

sealed class TestGame : IDisposable
{
    // Two Super cars, a Compact, a boat (no category) and a line with too few fields.
    public const string SaleList = "adder = 1000000,Adder\nzentorno = 725000,Zentorno\nblista = 16000,Blista\njetmax = 299000,Jetmax\nbati = 15000\n";
    public static readonly Vector3 PreviewSpot = new Vector3(-790.66f, -236.03f, 37.2f);
    public static readonly Vector3 PickupSpot = new Vector3(-797.99f, -247.234f, 36.35f);

    readonly string home = Environment.CurrentDirectory;
    readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public readonly LuxuryAutosScript Script;

    public TestGame(string saleList = SaleList)
    {
        Directory.CreateDirectory(Path.Combine(folder, "scripts", "HKHModHelper"));
        File.WriteAllText(Path.Combine(folder, "scripts", "HKHModHelper", "AllVehicles.ini"), saleList);
        Environment.CurrentDirectory = folder;
        Host.Reset();
        Class1.Passed_Index = -1;
        SpecializationMenu.OpenMenu = false;
        SpecializationMenu.modLemonUIObjectPool.HideAll();
        Script = new LuxuryAutosScript();
        new SpecializationMenu();
        Host.RunFrame();
    }

    public static Ped Player => Game.Player.Character;

    /// <summary>Presses each control in a frame of its own; with none, runs one frame.</summary>
    public void Press(params Control[] controls)
    {
        foreach (Control control in controls)
        {
            Host.Press(control);
            Host.RunFrame();
        }
        if (controls.Length == 0)
        {
            Host.RunFrame();
        }
    }

    public void Down(int times) => Press(Enumerable.Repeat(Control.FrontendDown, times).ToArray());

    public bool Shows(string text) => Host.Shown.Texts.Any(t => t.Contains(text));

    public bool Notified(string text) => Host.Shown.Notifications.Any(n => n.Contains(text));

    /// <summary>Opens the showroom and highlights the Adder, the first car of the Super category.</summary>
    public void Browse()
    {
        Player.Position = Script.LuxuryAutosMarker;
        Press(Control.Context);
        Down(7);
        Press(Control.FrontendAccept, Control.FrontendDown);
    }

    /// <summary>Buys the Adder in the showroom with exactly its price.</summary>
    public Vehicle BuyAdder()
    {
        Browse();
        Game.Player.Money = 1000000;
        Press(Control.FrontendAccept);
        return Script.BoughtVehicle;
    }

    /// <summary>Enters the garage with an Adder in slot 1 and sits in it.</summary>
    public Vehicle SitInSlotCar()
    {
        FillSlot(1, "adder");
        EnterGarageOnFoot();
        Player.SetIntoVehicle(Script.Vehicle1, VehicleSeat.Driver);
        return Script.Vehicle1;
    }

    public void EnterGarageOnFoot()
    {
        Player.Position = Script.FootEnterance;
        Press(Control.Context);
    }

    public string SlotFile(int slot) => Script.path + "//Garage//Slot" + slot + ".ini";

    /// <summary>Saves a car of that model and look into a slot file through the helper, as the script does.</summary>
    public void FillSlot(int slot, string model, Action<Vehicle> look = null)
    {
        Vehicle car = World.CreateVehicle(model, Vector3.Zero, 0);
        look?.Invoke(car);
        Player.SetIntoVehicle(car, VehicleSeat.Driver);
        Script.SaveCarHelper.LoadIniFile(SlotFile(slot));
        Script.SaveCarHelper.Save();
    }

    public Model SavedModel(int slot) => Script.SaveCarHelper.CheckCar(SlotFile(slot));

    public T Saved<T>(int slot, string key) => ScriptSettings.Load(SlotFile(slot)).GetValue("Configurations", key, default(T));

    public void Dispose()
    {
        Host.AbortAll();
        Environment.CurrentDirectory = home;
        Directory.Delete(folder, true);
    }
}
