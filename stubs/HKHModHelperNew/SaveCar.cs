// Small working replacement of the helper library's car saving: one current INI file at a time, holding a car's
// model name and, in section "Configurations", its look.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;

namespace HKHModHelperNew
{
    public class SaveCar
    {
        const string Section = "Configurations";

        /// <summary>The look's keys that hold a mod kind's index.</summary>
        internal static readonly Dictionary<string, VehicleMod> ModKeys = new Dictionary<string, VehicleMod>
        {
            { "AerialsId", VehicleMod.Aerials }, { "AirfilterId", VehicleMod.AirFilter }, { "ArchCoverId", VehicleMod.ArchCover },
            { "ArmorId", VehicleMod.Armor }, { "BackWheelsId", VehicleMod.BackWheels }, { "BrakesId", VehicleMod.Brakes },
            { "ColumnShifterLeversId", VehicleMod.ColumnShifterLevers }, { "DashboardId", VehicleMod.Dashboard },
            { "DialDesignId", VehicleMod.DialDesign }, { "DoorSpeekersId", VehicleMod.DoorSpeakers }, { "EngineId", VehicleMod.Engine },
            { "EngineBlockId", VehicleMod.EngineBlock }, { "ExaustId", VehicleMod.Exhaust }, { "FenderId", VehicleMod.Fender },
            { "FrameId", VehicleMod.Frame }, { "FrontBumperId", VehicleMod.FrontBumper }, { "FrontWheelsId", VehicleMod.FrontWheels },
            { "GrilleId", VehicleMod.Grille }, { "HoodId", VehicleMod.Hood }, { "HornsId", VehicleMod.Horns },
            { "HydralicsId", VehicleMod.Hydraulics }, { "LiveryId", VehicleMod.Livery }, { "OrnamentsId", VehicleMod.Ornaments },
            { "PlaquesId", VehicleMod.Plaques }, { "Plateholder", VehicleMod.PlateHolder }, { "RearBumperId", VehicleMod.RearBumper },
            { "RightFenderId", VehicleMod.RightFender }, { "SeatsId", VehicleMod.Seats }, { "speakers", VehicleMod.Speakers },
            { "SpoilersId", VehicleMod.Spoilers }, { "SteeringWheelId", VehicleMod.SteeringWheels }, { "StrutId", VehicleMod.Struts },
            { "RoofId", VehicleMod.Roof }, { "SuspensionId", VehicleMod.Suspension }, { "TransmissionId", VehicleMod.Transmission },
            { "TrimDesignId", VehicleMod.TrimDesign }, { "TrunkId", VehicleMod.Trunk }, { "VanityPlatesId", VehicleMod.VanityPlates },
            { "WindowId", VehicleMod.Windows },
        };

        sealed class Entry
        {
            public Action<ScriptSettings, Vehicle> Save, Load;
            public Action<Vehicle, Vehicle> Copy;
        }

        static Entry Key<T>(string key, Func<Vehicle, T> get, Action<Vehicle, T> set) => new Entry
        {
            Save = (config, v) => config.SetValue(Section, key, get(v)),
            Load = (config, v) => set(v, config.GetValue(Section, key, get(v))),
            Copy = (from, to) => set(to, get(from)),
        };

        static readonly Entry[] Look = ModKeys.Select(m => Key(m.Key, v => v.GetMod(m.Value), (v, i) => v.SetMod(m.Value, i, false))).Concat(new[]
        {
            Key("Roof", v => v.RoofState, (v, x) => v.RoofState = x),
            Key("SecondaryVehicleLivery", v => v.Livery, (v, x) => v.Livery = x),
            Key("Blades", v => v.Blades, (v, x) => v.Blades = x),
            Key("LightColor", v => v.XenonLightsColor, (v, x) => v.XenonLightsColor = x),
            Key("WheelType", v => v.WheelType, (v, x) => v.WheelType = x),
            Key("TintId", v => v.WindowTint, (v, x) => v.WindowTint = x),
            Key("Wheelcolour", v => v.RimColor, (v, x) => v.RimColor = x),
            Key("DashBoardColour", v => v.DashboardColor, (v, x) => v.DashboardColor = x),
            Key("PearlCent", v => v.PearlescentColor, (v, x) => v.PearlescentColor = x),
            Key("TrimColor", v => v.TrimColor, (v, x) => v.TrimColor = x),
            Key("PrimaryColor", v => v.PrimaryColor, (v, x) => v.PrimaryColor = x),
            Key("SecondaryColor", v => v.SecondaryColor, (v, x) => v.SecondaryColor = x),
            Key("UseCustomPrimaryColor", v => v.IsPrimaryColorCustom, (v, x) => v.IsPrimaryColorCustom = x),
            Key("UseCustomSecondaryColor", v => v.IsSecondaryColorCustom, (v, x) => v.IsSecondaryColorCustom = x),
            Key("NeonColour", v => v.NeonLightsColor, (v, x) => v.NeonLightsColor = x),
            Key("NeonColor", v => v.NeonLightsColor, (v, x) => v.NeonLightsColor = x),
            Key("TireSmokeColor", v => v.TireSmokeColor, (v, x) => v.TireSmokeColor = x),
            Key("PlanteNo", v => v.NumberPlate, (v, x) => v.NumberPlate = x),
            Key("CustomTiresOn", v => v.CustomTires, (v, x) => v.CustomTires = x),
            Key("BulletProofTires", v => !v.CanTiresBurst, (v, x) => v.CanTiresBurst = !x),
            Key("HasXenonLights", v => v.IsToggleModOn(VehicleToggleMod.XenonHeadlights), (v, x) => v.ToggleMod(VehicleToggleMod.XenonHeadlights, x)),
            Key("TurboActive", v => v.IsToggleModOn(VehicleToggleMod.Turbo), (v, x) => v.ToggleMod(VehicleToggleMod.Turbo, x)),
            Key("TireSmoke", v => v.IsToggleModOn(VehicleToggleMod.TireSmoke), (v, x) => v.ToggleMod(VehicleToggleMod.TireSmoke, x)),
            Key("LeftNeonOn", v => v.IsNeonLightsOn(VehicleNeonLight.Left), (v, x) => v.SetNeonLightsOn(VehicleNeonLight.Left, x)),
            Key("RightNeonOn", v => v.IsNeonLightsOn(VehicleNeonLight.Right), (v, x) => v.SetNeonLightsOn(VehicleNeonLight.Right, x)),
            Key("FrontNeonOn", v => v.IsNeonLightsOn(VehicleNeonLight.Front), (v, x) => v.SetNeonLightsOn(VehicleNeonLight.Front, x)),
            Key("BackNeonOn", v => v.IsNeonLightsOn(VehicleNeonLight.Back), (v, x) => v.SetNeonLightsOn(VehicleNeonLight.Back, x)),
        }).ToArray();

        public ScriptSettings Config;

        public void LoadIniFile(string path) => Config = ScriptSettings.Load(path);

        /// <summary>The model saved in that file; the name "null" when it holds none.</summary>
        public Model CheckCar(string path) => new Model(ScriptSettings.Load(path).GetValue("Vehicle", "Name", "null"));

        /// <summary>Writes the player's current vehicle, its model name and its look, into the current file.</summary>
        public void SaveWithoutDelete()
        {
            Vehicle vehicle = Game.Player.Character.CurrentVehicle;
            if (vehicle != null)
            {
                Config.SetValue("Vehicle", "Name", vehicle.DisplayName);
                foreach (Entry entry in Look)
                {
                    entry.Save(Config, vehicle);
                }
                Config.Save();
            }
        }

        public void Save()
        {
            SaveWithoutDelete();
            Delete();
        }

        /// <summary>Deletes the player's current vehicle, if any.</summary>
        public void Delete() => Game.Player.Character.CurrentVehicle?.Delete();

        public void SaveName(string name)
        {
            Config.SetValue("Vehicle", "Name", name);
            Config.Save();
        }

        /// <summary>Puts the current file's look onto that vehicle.</summary>
        public void Load(Vehicle vehicle)
        {
            foreach (Entry entry in Look)
            {
                entry.Load(Config, vehicle);
            }
        }

        /// <summary>A new car of the same model and look at the same place.</summary>
        public Vehicle DuplicateCar(Vehicle vehicle)
        {
            Vehicle copy = World.CreateVehicle(vehicle.Model, vehicle.Position, vehicle.Heading);
            foreach (Entry entry in Look)
            {
                entry.Copy(vehicle, copy);
            }
            return copy;
        }
    }
}
